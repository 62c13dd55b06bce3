/*
 * Fades a gradient overlay over the play field and back out, calling a target back once it is
 * fully covered. Start tints each vertex between the first two overColors by UV x and hides the
 * overlay. fadeInThenOut, through the static instance, starts the fade; Update raises alpha until
 * vertex 1 is opaque, sends the message, then lowers it until vertex 1 is clear and hides the
 * renderer.
 */
using UnityEngine;

public class GamefieldObscurer : MonoBehaviour
{
    public Color[] overColors;

    private Mesh mesh;
    private Vector2[] uv;
    private Color[] colors;
    private static GamefieldObscurer instance;
    private bool fadeIn;
    private GameObject target;
    private string message;
    private bool doNothing = true;

    // Use this for initialization
    void Awake()
    {
        // fadeInThenOut reads this instance, so it needs this component to have woken first.
        instance = this;
    }

    void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        uv = mesh.uv;

        colors = new Color[uv.Length];
        for (int i = 0; i < uv.Length; i++)
        {
            colors[i] = Color.Lerp(overColors[0], overColors[1], uv[i].x);
        }

        mesh.colors = colors;
        changeAlphaInstant(0f);

        this.renderer.enabled = false;
    }

    private void changeAlphaUpdate(float alpha)
    {
        for (int i = 0; i < colors.Length; i++)
        {
            Color c = colors[i];

            // Vertex 0 changes ten times faster: at rate 10, vertex 0 gains 10 alpha per second
            // and the others 1, so they take about a second to cover.
            colors[i] = new Color(c.r, c.g, c.b, c.a + (alpha * Time.deltaTime * (i > 0 ? .1f : 1f)));
        }
        mesh.colors = colors;
    }

    private void changeAlphaInstant(float alpha)
    {
        for (int i = 0; i < colors.Length; i++)
        {
            Color c = colors[i];
            colors[i] = new Color(c.r, c.g, c.b, alpha);
        }
        mesh.colors = colors;
    }

    private float getAlpha(int i)
    {
        return colors[i].a;
    }
    void Update()
    {
        float alpha = 10f;
        if (!doNothing)
        {
            if (fadeIn)
            {
                this.renderer.enabled = true;
                changeAlphaUpdate(alpha);

                // Only vertex 1 is checked, so the switch follows the slower vertices.
                if(getAlpha(1) >= 1f)
                {
                    if (target != null)
                    {    
                        target.SendMessage(message);
                    }
                    fadeIn = false;
                }
            }
            else
            {
                changeAlphaUpdate(-alpha);

                if (getAlpha(1) <= 0)
                {
                    this.renderer.enabled = false;
                    doNothing = true;
                }
            }
        }
    }

    public static void fadeInThenOut(GameObject target, string message)
    {
        instance.fadeIn = true;
        instance.doNothing = false;

        instance.target = target;
        instance.message = message;
    }
}
