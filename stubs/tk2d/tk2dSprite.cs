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

	public bool IsValidSpriteId(int id) { return id >= 0 && id < spriteDefinitions.Length; }
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public int _spriteId;
	public Color _color = Color.white;
	public Vector3 _scale = Vector3.one;

	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public tk2dSpriteDefinition CurrentSprite
	{
		get { return collection && collection.IsValidSpriteId(_spriteId) ? collection.spriteDefinitions[_spriteId] : null; }
	}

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

	public override Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(Mathf.Abs(dimensions.x * _scale.x), Mathf.Abs(dimensions.y * _scale.y), 0f));
	}
}
