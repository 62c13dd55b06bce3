// Stand-in for Vectrosity (VectorLine, LineType: line points and segment colours; drawing is a no-op): own small code, not the plugin.
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous, Discrete }

	public class VectorLine
	{
		public Vector3[] points3;
		public bool active = true;
		public Color[] segmentColors;
		public float textureScale = 1f;
		Color lineColor;

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width, LineType lineType)
		{
			points3 = points;
			segmentColors = new Color[System.Math.Max(0, lineType == LineType.Continuous ? points.Length - 1 : points.Length / 2)];
			SetColor(color);
		}

		public Color color { get { return lineColor; } }

		public void SetColor(Color c)
		{
			lineColor = c;
			for (int i = 0; i < segmentColors.Length; i++) segmentColors[i] = c;
		}

		// Segments startIndex..endIndex inclusive, clamped to the line.
		public void SetColor(Color c, int startIndex, int endIndex)
		{
			for (int i = System.Math.Max(0, startIndex); i <= System.Math.Min(segmentColors.Length - 1, endIndex); i++) segmentColors[i] = c;
		}

		public void SetTextureScale(float scale) { textureScale = scale; }
		public void Draw3D() { }	// nothing is drawn: the points and colours are the line
	}
}
