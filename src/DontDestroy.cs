/*
 * Keeps this game object alive across scene loads once its Start runs.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{

	public DontDestroy()
	{
	}

	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
}
