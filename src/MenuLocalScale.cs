/*
 * Click handler that broadcasts its Key through the hub's LocalScale event.
 */
using UnityEngine;

public class MenuLocalScale : MonoBehaviour
{
	public string Key;

    void OnClick()
	{
		MenuAgregator.LocalScale(Key);
	}
}
