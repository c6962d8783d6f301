using UnityEngine;

/// <summary>
/// A set of named sprites and textures kept on a prefab (the icon packs under OfflineData), so
/// icons can be looked up by name at run time.
/// </summary>
public class SpritePack : MonoBehaviour
{
	public Sprite[] sprites;
	public Texture2D[] textures;

	/// <summary>
	/// The sprite with exactly this name, or null when the pack has none.
	/// </summary>
	public Sprite GetSprite(string name)
	{
		if (sprites == null)
			return null;
		foreach (Sprite sprite in sprites)
		{
			if (sprite != null && sprite.name == name)
				return sprite;
		}
		return null;
	}

	/// <summary>
	/// The texture with exactly this name, or null when the pack has none.
	/// </summary>
	public Texture2D GetTexture(string name)
	{
		if (textures == null)
			return null;
		foreach (Texture2D texture in textures)
		{
			if (texture != null && texture.name == name)
				return texture;
		}
		return null;
	}

	/// <summary>
	/// Any one sprite of the pack, picked at random (null for an empty pack); callers show it
	/// when the icon they asked for is missing.
	/// </summary>
	public Sprite RandomSpriteName()
	{
		if (sprites == null || sprites.Length == 0)
			return null;
		return sprites[Random.Range(0, sprites.Length)];
	}
}
