using UnityEngine;

/// <summary>
/// Colors the mesh once with a horizontal blend: each vertex mixes colorA and colorB by its UV x,
/// so x 0 is colorA and x 1 is colorB.
/// </summary>
public class Gradient : MonoBehaviour
{

    public Color colorA;
    public Color colorB;

    void Start()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector2[] uv = mesh.uv;
        Color[] colors = new Color[uv.Length];

        for(int i = 0; i < uv.Length; i++) 
        {
            colors[i] = Color.Lerp(colorA, colorB, uv[i].x);
        }

        mesh.colors = colors;
    }
}
