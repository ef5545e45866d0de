/*
 * When delete is set, Start wipes every saved PlayerPrefs entry and clears the asset cache.
 */
using UnityEngine;

public class PlayerPrefsdelete : MonoBehaviour {
    public bool delete = false;
	void Start () {
        if (delete)
        {
            PlayerPrefs.DeleteAll();
            Caching.CleanCache();
        }
	}
}
