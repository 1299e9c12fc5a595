/*
 * Loads a texture from Resources on first access and can unload it again. At quality level 0 it
 * first tries the path with "-sd" appended; if that asset exists, SizeMultiplier becomes 2,
 * otherwise the plain path is loaded and SizeMultiplier is 1. A static counter tracks loads minus
 * unloads across all instances.
 */
using UnityEngine;
[System.Serializable]
public class SmartTexture2D
{
	public string m_TexturePath;
	public float SizeMultiplier = 1.0f;
	
	private const string SDSuffix = "-sd";
	private static int m_LoadedTextures;
	private Texture2D m_BaseTex;
	

	public SmartTexture2D() { }
	
	public SmartTexture2D(string texturePath)
	{
		m_TexturePath = texturePath;
	}
	
	public Texture2D Texture
	{
		get
		{
			if (m_BaseTex == null)
			{
				LoadTexture();
			}
			return m_BaseTex;
		}
	}
	
	public void LoadTexture()
	{
		Texture2D texture = null;
		if (QualitySettings.GetQualityLevel() == 0)
		{
			string sdPath = m_TexturePath + SDSuffix;
			texture = (Texture2D)Resources.Load(sdPath, typeof(Texture2D));
		}
		if (texture == null)
		{
			texture = (Texture2D)Resources.Load(m_TexturePath, typeof(Texture2D));
			SizeMultiplier = 1f;
		}
		else
		{
			// Assumes that SD textures are always half as wide, half as high
			SizeMultiplier = 2f;
		}

		m_BaseTex = texture;
		m_LoadedTextures++;
	}
	
	public void Unload()
	{
		if (m_BaseTex != null)
		{
			m_LoadedTextures--;
			Resources.UnloadAsset(m_BaseTex);
			m_BaseTex = null;
		}
	}
	
}
