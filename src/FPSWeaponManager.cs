using UnityEngine;

/// <summary>
///		This script manages the weapon manager, inventory and current selected weapon on the player.
/// 	It is the control for switching weapons.
/// </summary>
public class FPSWeaponManager : MonoBehaviour
{
	[Header("Inventory"), SerializeField]
	FPSWeapon[] _weaponsInventory;
	public bool _ready;
	int _currentSelectedWeapon;

	/// <summary>
	/// 	Called when switching the weapon
	/// </summary>
	public void OnSwitchWeapon()
	{  
		if (!_ready)
			return;

		_ready = false;
		// Cycles through slots 0 to 4 and wraps to 0 after 4, so the inventory must hold at least
		// five weapons. Clearing _ready blocks another switch until it is set again.
		_currentSelectedWeapon = _currentSelectedWeapon + 1 > 4 ? 0 : _currentSelectedWeapon + 1;
	}

	public void EnableWeapon()
	{
		// The slot index comes from saved selection data and is used without a range check.
		_currentSelectedWeapon = IOStream.getGunSelected();
		_weaponsInventory[_currentSelectedWeapon].gameObject.SetActive(true);
		_weaponsInventory[_currentSelectedWeapon].Select();
	}
}
