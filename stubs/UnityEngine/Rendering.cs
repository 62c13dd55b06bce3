// Stand-in for the Unity 4 engine (UnityEngine): Renderer, MeshRenderer, Material, Shader, Mesh and MeshFilter, state only, nothing drawn. Not the real engine.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { colors["_Color"] = Color.white; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader;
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
		public Material[] sharedMaterials = new Material[0];
		[System.NonSerialized] bool instanced;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; else sharedMaterials = (Material[])sharedMaterials.Clone(); sharedMaterials[0] = value; instanced = false; }
		}

		// Like Unity, reading material(s) gives this renderer its own copies of the shared materials.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					Material[] m = new Material[sharedMaterials.Length];
					for (int i = 0; i < m.Length; i++) m[i] = sharedMaterials[i] != null ? new Material(sharedMaterials[i]) { name = sharedMaterials[i].name + " (Instance)" } : null;
					sharedMaterials = m; instanced = true;
				}
				return (Material[])sharedMaterials.Clone();
			}
			set { sharedMaterials = value == null ? new Material[0] : (Material[])value.Clone(); instanced = true; }
		}
		public Material material
		{
			get { if (sharedMaterials.Length == 0) { sharedMaterials = new[] { new Material() }; instanced = true; } return materials[0]; }
			set { sharedMaterial = value; instanced = true; }
		}

		// World box of the local bounds: the MeshFilter's mesh, else a component's GetBounds() (sprites), else a point.
		public Bounds bounds
		{
			get
			{
				Bounds local = new Bounds(Vector3.zero, Vector3.zero);
				MeshFilter mf = GetComponent<MeshFilter>();
				if (mf != null && mf.sharedMesh != null && mf.sharedMesh.vertexCount > 0) local = mf.sharedMesh.bounds;
				else
				{
					foreach (Component c in GetComponents<Component>())
					{
						MethodInfo m = c.GetType().GetMethod("GetBounds", BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
						if (m != null && m.ReturnType == typeof(Bounds)) { local = (Bounds)m.Invoke(c, null); break; }
					}
				}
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
		Vector3[] verts = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		Color[] cols = new Color[0];
		Bounds box;

		public Mesh() { }
		internal Mesh(Mesh m)
		{
			name = m.name + " Instance"; verts = m.verts; uvs = m.uvs; cols = m.cols; box = m.box;
		}

		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])cols.Clone(); } set { cols = value == null ? new Color[0] : (Color[])value.Clone(); } }
		public int vertexCount { get { return verts.Length; } }
		public Bounds bounds { get { return box; } set { box = value; } }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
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
