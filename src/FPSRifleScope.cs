using UnityEngine;

/// <summary>
/// Marks a weapon's rifle scope; the scope objects themselves are switched by FPSWeapon.
/// </summary>
public class FPSRifleScope : MonoBehaviour
{
}
