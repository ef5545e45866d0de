/*
 * On enable, places the camera along local z by screen shape. An aspect below 1.5, such as 4:3
 * (1.33), uses square; wider screens, such as 16:9 (1.78), use rect.
 */
using UnityEngine;

public class CameraCorrector : MonoBehaviour {
    public float rect = -4.29f, square = -4.59f;
    void OnEnable()
    {
        int width = Screen.width;
        int height = Screen.height;

        float aspect = (float)width / (float)height;



        if (aspect < 1.5f)
        {
            transform.localPosition = Vector3.forward * square;
        }
        else
            transform.localPosition = Vector3.forward * rect;
    }

}
