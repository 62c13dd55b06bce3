// Stand-in for the Unity 4 engine (UnityEngine): Renderer, MeshRenderer, Material, Mesh and MeshFilter, state only, nothing drawn. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { colors["_Color"] = Color.white; }
		public Material(Material source)
		{
			name = source.name;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color c) { colors[propertyName] = c; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f); }
		public bool HasProperty(string propertyName) { return colors.ContainsKey(propertyName); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		[System.NonSerialized] bool instanced;

		// Like Unity, reading material(s) gives this renderer its own copies of the materials it was cloned with.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					Material[] m = new Material[mats.Length];
					for (int i = 0; i < m.Length; i++) m[i] = mats[i] != null ? new Material(mats[i]) { name = mats[i].name + " (Instance)" } : null;
					mats = m; instanced = true;
				}
				return (Material[])mats.Clone();
			}
		}
		public Material material
		{
			get { if (mats.Length == 0) { mats = new[] { new Material() }; instanced = true; } return materials[0]; }
		}

		// World box of the local bounds: the 2D Toolkit sprite's, else a point.
		public Bounds bounds
		{
			get
			{
				tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
				Bounds local = sprite != null ? sprite.GetBounds() : new Bounds(Vector3.zero, Vector3.zero);
				Vector3 mn = local.min, mx = local.max;
				Bounds world = new Bounds(transform.TransformPoint(mn), Vector3.zero);
				for (int i = 1; i < 8; i++)
					world.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
				return world;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		Vector2[] uvs = new Vector2[0];
		Color[] cols = new Color[0];

		public Mesh() { }
		internal Mesh(Mesh m)
		{
			name = m.name + " Instance"; uvs = m.uvs; cols = m.cols;
		}

		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])cols.Clone(); } set { cols = value == null ? new Color[0] : (Color[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		Mesh sharedMesh;
		[System.NonSerialized] Mesh own;

		// Like Unity, reading mesh gives this filter its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (own == null || !ReferenceEquals(own, sharedMesh)) { own = sharedMesh != null ? new Mesh(sharedMesh) : new Mesh(); sharedMesh = own; }
				return own;
			}
			set { sharedMesh = value; own = value; }
		}
	}
}
