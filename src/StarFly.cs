/*
 * Places this object YOffSet above a Parent that has CharacterStats and keeps it turned the same
 * way as the MainCamera-tagged camera.
 */
using UnityEngine;

public class StarFly : MonoBehaviour {

	public GameObject Parent = null;
	private Transform mainCamera;
	public float yOffset = 4;
	
	// Use this for initialization
	void Start () {
		
		mainCamera = GameObject.FindWithTag("MainCamera").transform;
		// Without such a Parent the object keeps its position and only copies the camera rotation.
		if (Parent && Parent.GetComponent<CharacterStats>()){
			yOffset = Parent.GetComponent<CharacterStats>().YOffSet;
			transform.position = Parent.transform.position + new Vector3(0,yOffset,0);
			transform.rotation = mainCamera.rotation;
		}
	}
	
	void Update () {
		// Copied every frame, so the object keeps facing the way the camera looks as the camera
		// moves.
		transform.rotation = mainCamera.rotation;
	}
}
