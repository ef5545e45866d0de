using UnityEngine;

/// <summary>
/// The asset bundles count as cached once this version has been loaded on an earlier visit.
/// </summary>
public class LoadAssetBundles : MonoBehaviour
{
	public int Version = 1;
	bool cached;

	void Awake()
	{
		cached = PlayerPrefs.GetInt("AssetBundles") == Version;
		PlayerPrefs.SetInt("AssetBundles", Version);
	}

	public bool GetIsCached()
	{
		return cached;
	}
}
