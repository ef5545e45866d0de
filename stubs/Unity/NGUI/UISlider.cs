// Stand-in for NGUI's UISlider: not the real NGUI. It holds its value from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public float value;
}
