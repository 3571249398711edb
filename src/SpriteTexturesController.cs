/*
 * Swaps small placeholder textures on renderers for images decoded at runtime from byte TextAssets
 * under Resources. Decoded textures are kept in a static list keyed by name, so a repeat request
 * reuses the first Texture2D until removeAllTextures clears the list. The GameObject overloads
 * read the placeholder's texture name and build a path under a folder, Images by default. On
 * screens taller than 768 pixels they try an @2x variant first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteTexturesController : MonoBehaviour
{
	private static List<TexturesContainer> texturesContainer = new List<TexturesContainer>();
	private static bool isChangeTexture = false;

	public static void GetLoadTextureCount()
	{
		foreach(TexturesContainer texture in texturesContainer)
		{
		}
		
	}
	
	public static void removeAllTextures()
	{
		foreach(TexturesContainer texture in texturesContainer)
		{
			texture.texture = null;
		}
		
		texturesContainer.Clear();
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Returns null when no TextAsset has this name. Such misses are not cached, so each later call
	/// looks again.
	/// </summary>
	public static Texture2D LoadTexture(string atlasName)
	{
		//проверка наличия уже загруженной текстуры
		Texture2D texture2Ds = GetLoadedTexture(atlasName);
		if (texture2Ds != null)
		{
			return texture2Ds;
		}

		TextAsset textFile = Resources.Load(atlasName, typeof(TextAsset)) as TextAsset;
		
		if(textFile == null)
		{
			return null;
		}
		
		// LoadImage replaces this 4x4 size and format with those of the decoded image.
		Texture2D sourceTexture = new Texture2D(4, 4, TextureFormat.ARGB32, false); 
		
		if(sourceTexture == null)
		{
			Debug.LogError("Create Error texture");
			return null;
		}
		
		sourceTexture.LoadImage(textFile.bytes);
		// Uploads to the GPU with makeNoLongerReadable, so the pixels can no longer be read back
		// from script.
		sourceTexture.Apply(true, true); //завершаем операцию
		
		//создаем контейнер и запоминаем
		TexturesContainer container = new TexturesContainer();
		container.name = atlasName;
		container.texture = sourceTexture;
		texturesContainer.Add(container);
		
		return container.texture;
	}
	
	public static void LoadAllTexturesInScene()
	{
	}
	
	public static Texture2D LoadTexture(string imageName, string imagePath)
	{
		string imageFullName = imagePath + "/" + imageName;
		
		Texture2D ret = null;
		int height = Screen.height;
		
		//загрузка высокого разрешения
		if(height > 768)
		{
			
			// Example: at height 1536 with folder Images, foo first loads Images/foo@2x and falls
			// back to Images/foo if that asset is missing; each name is cached separately.
			ret = LoadTexture(imageFullName + "@2x");
		}
		
		//была ли загрузка успешной, грузим обычную
		if(height <= 768 || ret == null)
		{
			ret = LoadTexture(imageFullName);
		}
		
		return ret;
	}
	
	public static Texture2D LoadTexture(GameObject curObject, string imagePath)
	{
		if(curObject == null)
		{
			return null;
		}

		if(curObject.renderer == null)
		{
			return null;
		}
		
		if(curObject.renderer.material == null)
		{
			return null;
		}

		if(curObject.renderer.material.mainTexture == null)
		{
			return null;
		}
		
		//меняются только текстуры-заглушки не больше 32 пикселей по одной из сторон
		if(curObject.renderer.material.mainTexture.width > 32 &&
			curObject.renderer.material.mainTexture.height > 32)
		{
			// Only placeholders with a side of 32 pixels or less are swapped: 64x16 passes, 64x64
			// is skipped.
			return null;
		}

		return LoadTexture(curObject.renderer.material.mainTexture.name, imagePath);
	}
	
	public static Texture2D LoadTexture(GameObject curObject)
	{
		return LoadTexture(curObject, "Images");
	}
	
	static private Texture2D GetLoadedTexture(string name)
	{
		if(texturesContainer.Count == 0)
		{
			return null;
		}

		foreach(TexturesContainer container in texturesContainer)
		{
			if(container.name == name)
			{
				return container.texture;
			}
		}

		return null;
	}
	
	public static void ChangeAllTexturesInScene()
	{
		GameObject[] gameObjects = FindSceneObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach(GameObject go in gameObjects)
		{
			ChangeTextures(go);
		}
	}
	
	public static void ChangeTexturesAllChild(GameObject parent)
	{
		//меняем текстуры
		Transform[] child = parent.GetComponentsInChildren<Transform>();

		foreach(Transform ch in child)
		{
			ChangeTextures(ch.gameObject);
		}
	}
	
	public static void ChangeTextures(GameObject obj)
	{
		Texture2D texture = LoadTexture(obj);
		//меняем текстуру
		if(texture == null)
		{
			return;
		}
		
		// Keeps the placeholder's filter mode on the new texture.
		texture.filterMode = obj.renderer.material.mainTexture.filterMode;

		obj.renderer.material.mainTexture = texture;
	}

	public void ChangeTextures()
	{
		ChangeTextures(gameObject);
	}

	void Start ()
	{
		ChangeTextures();
	}
	
	void Update ()
	{
	    
	}
}
