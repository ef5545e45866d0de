/*
 * On Start, logs the mask's bit value, this object's layer index and the mask's ToString text.
 */
using UnityEngine;

public class TestLayer : MonoBehaviour {
	public LayerMask _layer;
	public int _Layers;                                

	void Start () {
		Debug.Log(_layer.value);
		Debug.Log(gameObject.layer);
		Debug.Log(_layer.ToString());
	}

}
