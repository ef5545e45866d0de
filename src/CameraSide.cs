/*
 * At start, places the camera at one end of the field for the chosen side and sets matching pan
 * bounds and follow offset.
 */
using UnityEngine;

public class CameraSide : MonoBehaviour
{
	public Transform MyTrans;
	public RootForBounds MyCameraRoot;
	public SelfManagment MySelfManagment;
	void Start ()
	{
		if(GameStats.GetSide() == "Light")
		{
			MyTrans.localPosition = new Vector3(0f,40f,-85f);
			MyTrans.localRotation = Quaternion.Euler(new Vector3(60f,0f,0f));
			MyCameraRoot.Left  = -85f;
			MyCameraRoot.Right = 50f;
			MyCameraRoot.Up    = 3f;
			MyCameraRoot.Down  = -3f;
			MyCameraRoot.Scale = 0.05f;
			MySelfManagment.Deviation = new Vector3(0,0,-30f);

		}
		else
		{
			// The non-Light side mirrors Light: the camera sits at z 85 turned 180 degrees, the
			// left and right bounds are swapped and negated, and Scale and Deviation change sign.
			MyTrans.localPosition = new Vector3(0f,40f,85f);
			MyTrans.localRotation = Quaternion.Euler(new Vector3(60f,-180f,0f));
			MyCameraRoot.Left  =-50f;
			MyCameraRoot.Right = 85f;
			MyCameraRoot.Up    = 3f;
			MyCameraRoot.Down  = -3f;
			MyCameraRoot.Scale =-0.05f;
			MySelfManagment.Deviation = new Vector3(0,0,30f);
		}
	}

}
