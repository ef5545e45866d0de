/*
 * Adds TO and FROM vectors and a one-second default time.
 */
using UnityEngine;

public class SelectTutorialScaleClass : TutorialSelect
{
    public Vector3 TO;
    public Vector3 FROM;
    public float time = 1f;
}
