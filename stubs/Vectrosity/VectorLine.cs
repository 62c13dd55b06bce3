// Stand-in for Vectrosity (VectorLine, LineType: line points, width and segment colours; drawing is a no-op): own small code, not the plugin.
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous, Discrete }

	public class VectorLine
	{
		public string name;
		public Vector3[] points3;
		public Material material;
		public float lineWidth;
		public LineType lineType;
		public bool active = true;
		public Color[] segmentColors;
		public float textureScale;
		public int drawCount;	// how many times Draw/Draw3D ran
		Color lineColor;

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width, LineType lineType)
		{
			this.name = name; points3 = points; this.material = material; lineWidth = width; this.lineType = lineType;
			segmentColors = new Color[Mathf.Max(0, lineType == LineType.Continuous ? points.Length - 1 : points.Length / 2)];
			SetColor(color);
		}

		public Color color { get { return lineColor; } set { SetColor(value); } }

		public void SetColor(Color c)
		{
			lineColor = c;
			for (int i = 0; i < segmentColors.Length; i++) segmentColors[i] = c;
		}

		// Segments startIndex..endIndex inclusive, clamped to the line.
		public void SetColor(Color c, int startIndex, int endIndex)
		{
			int a = Mathf.Max(0, startIndex), b = Mathf.Min(segmentColors.Length - 1, endIndex);
			for (int i = a; i <= b; i++) segmentColors[i] = c;
		}

		public void SetTextureScale(float scale) { textureScale = scale; }
		public void Draw() { drawCount++; }
		public void Draw3D() { drawCount++; }
	}
}
