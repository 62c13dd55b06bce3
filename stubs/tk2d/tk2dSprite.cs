// Stand-in for 2D Toolkit (tk2dBaseSprite, tk2dSprite, tk2dSlicedSprite, sprite collections: ids, names, colours, scale): own small code, not the plugin.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name = "";
	public Vector3 size = new Vector3(64f, 64f, 0f);	// placeholder art size in pixels
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public int GetSpriteIdByName(string name) { return GetSpriteIdByName(name, 0); }
	public int GetSpriteIdByName(string name, int defaultValue)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name) return i;
		return defaultValue;
	}
	public bool IsValidSpriteId(int id) { return id >= 0 && id < spriteDefinitions.Length; }
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public int _spriteId;
	public Color _color = Color.white;
	public Vector3 _scale = Vector3.one;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; } }
	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public tk2dSpriteDefinition CurrentSprite
	{
		get { return collection && collection.IsValidSpriteId(_spriteId) ? collection.spriteDefinitions[_spriteId] : null; }
	}
	public string spriteName { get { tk2dSpriteDefinition d = CurrentSprite; return d != null ? d.name : ""; } }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public void SetSprite(string spriteName) { spriteId = GetSpriteIdByName(spriteName); }
	public int GetSpriteIdByName(string name) { return collection ? collection.GetSpriteIdByName(name) : 0; }
	public bool FlipX { get { return _scale.x < 0; } set { if (value != FlipX) _scale.x = -_scale.x; } }
	public bool FlipY { get { return _scale.y < 0; } set { if (value != FlipY) _scale.y = -_scale.y; } }

	// Local bounds of the placeholder art: the definition's size times the sprite scale, centred.
	public virtual Bounds GetBounds()
	{
		tk2dSpriteDefinition d = CurrentSprite;
		Vector3 size = d != null ? d.size : new Vector3(64f, 64f, 0f);
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(size.x * _scale.x), Mathf.Abs(size.y * _scale.y), Mathf.Abs(size.z * _scale.z)));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50f, 50f);
	public float borderLeft = 0.2f, borderRight = 0.2f, borderTop = 0.2f, borderBottom = 0.2f;

	public override Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(dimensions.x * _scale.x), Mathf.Abs(dimensions.y * _scale.y), 0f));
	}
}
