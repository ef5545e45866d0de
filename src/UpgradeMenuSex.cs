using UnityEngine;

/// <summary>
/// Has no state or behaviour.
/// </summary>
public class UpgradeMenuSex : MonoBehaviour
{
}
