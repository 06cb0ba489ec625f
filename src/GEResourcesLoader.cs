/*
 * Loads assets with Resources.Load by putting a fixed folder under "Art/" in front of a caller
 * path. The typed loaders drop one leading slash and the last extension first, since Resources
 * paths are relative and extension-free. LoadPrefabByName and LoadTextAsset use the path
 * unchanged. Results are cast with 'as', so a missing asset, or one of another type, comes back as
 * null.
 */
using UnityEngine;

public class GEResourcesLoader {
	private const string PACKAGE_ROOT = "Art/";
	private const string PACKAGE_ROOT_UI = "Art/UI/package_UI/";
	private const string PACKAGE_ROOT_GENERAL = "Art/Model/General/";
	private const string PACKAGE_ROOT_ITEM = "Art/Model/Item/";
	private const string PACKAGE_ROOT_EFFECT = "Art/Effect/";
	private const string PACKAGE_ROOT_DATA = "Art/Data/";
	private const string PACKAGE_ROOT_SOUND = "Art/Sound/";
	private const string PACKAGE_ROOT_EDITOR = "Art/Editor/Prefab/";

	

	public static GameObject LoadPrefabByName(string path)
	{
		// Uses the path exactly as given, with no slash or extension trimming.
		return Resources.Load(PACKAGE_ROOT+path) as GameObject;
	}


	public static GameObject LoadPrefabMapData(string prefabPath)
	{
		// Map data prefabs are read from the editor prefab folder.
		return LoadPrefab(PACKAGE_ROOT_EDITOR,prefabPath);
	}

	
	public static GameObject LoadPrefabUI(string prefabPath)
	{		
		return LoadPrefab(PACKAGE_ROOT_UI,prefabPath);
	}


	public static GameObject LoadPrefabGeneral(string prefabPath)
	{		
		return LoadPrefab(PACKAGE_ROOT_GENERAL,prefabPath);
	}

	public static GameObject LoadPrefabItem(string prefabPath)
	{		
		return LoadPrefab(PACKAGE_ROOT_ITEM,prefabPath);
	}
	
	public static GameObject LoadPrefabEffect(string prefabPath)
	{		
		return LoadPrefab(PACKAGE_ROOT_EFFECT,prefabPath);
	}
	
	public static AudioClip LoadPrefabSound(string packagePath)
	{
		// Example: "/bgm/main.mp3" becomes "bgm/main" and loads "Art/Sound/bgm/main" as an
		// AudioClip.
		if (packagePath.StartsWith("/"))
			packagePath = packagePath.Substring(1, packagePath.Length-1);
		packagePath = TKMathTools.TrimExtension(packagePath);
		return Resources.Load(PACKAGE_ROOT_SOUND+packagePath) as AudioClip;
	}

	public static GameObject LoadPrefabSoundObejct(string packagePath)
	{
		if (packagePath.StartsWith("/"))
			packagePath = packagePath.Substring(1, packagePath.Length-1);
		packagePath = TKMathTools.TrimExtension(packagePath);
		// Trims the path the same way as LoadPrefabSound but casts the asset to GameObject.
		return Resources.Load(PACKAGE_ROOT_SOUND+packagePath) as GameObject;
	}

	public static TextAsset LoadTextAsset(string fileName)
	{
		// No trimming happens here, so fileName must already lack its extension.
		return Resources.Load(PACKAGE_ROOT_DATA + fileName) as TextAsset;
	}

	private static GameObject LoadPrefab(string rootPath,string packagePath)
	{
		// Only one leading slash is removed: "//a" becomes "/a". A null path throws at StartsWith.
		if (packagePath.StartsWith("/"))
			packagePath = packagePath.Substring(1, packagePath.Length-1);
		// TrimExtension cuts at the last dot anywhere in the path, so "fx/v1.2/boom" becomes
		// "fx/v1".
		packagePath = TKMathTools.TrimExtension(packagePath);
		return Resources.Load(rootPath+packagePath) as GameObject;
	}
}
