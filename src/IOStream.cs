/*
 * Static helpers that store shop and progress data in PlayerPrefs. Ownership uses the content
 * type's name plus the index as key, and the stored value is the index itself. Selection uses
 * "Selected Item " plus the type; stock counts use the type name; coins use the currency name. The
 * getters default to 10000 coins, 0 bullets and 5 medic kits.
 */
using UnityEngine;
//This Script is Responisble for the Data Flow backnd forth between the game and player
public class IOStream : MonoBehaviour 
{
	private const string _selectedItemKey="Selected Item ";
	private const string _equippedKey="Equip ";
	private const int _armorIndex=0;

	/// <summary>
	/// Example: the key "WEAPONS2" holding 2 means owned. The default of -1 never equals a valid
	/// index, so unsaved items read as not owned.
	/// </summary>
	public static bool isItemPurchased(StoreContentType _contentType,int _itemIndex)
	{
		//Returns if the player already purchased an item
		return PlayerPrefs.GetInt(_contentType.ToString()+_itemIndex,-1) == _itemIndex?true:false;
	}

	public static int getAvailableGoldCoins()
	{
		return PlayerPrefs.GetInt(Currency.COINS.ToString(),10000);
	}

	public static int getAvailableBullets()
	{
		return PlayerPrefs.GetInt(StoreContentType.BULLETS.ToString(),0);
	}

	public static int getAvailableMedicKits()
	{
		return PlayerPrefs.GetInt(StoreContentType.HEALTH_KIT.ToString(),5);
	}

	public static bool isEnoughCoinsAvailable(int _requiredCoins)
	{
		return PlayerPrefs.GetInt(Currency.COINS.ToString(),10000)>=_requiredCoins?true:false;
	}

	public static void defaultPurchaseItem(StoreContentType _contentType,int _itemIndex)
	{
		//Purchase the Default item 1st index item
		PlayerPrefs.SetInt(_contentType.ToString()+_itemIndex,_itemIndex);
	}
	
	public static void purchaseItem(StoreContentType _contentType,int _itemIndex,int _itemPrice)
	{
		//Purchase Item and deduce the player coins
		PlayerPrefs.SetInt(_contentType.ToString()+_itemIndex,_itemIndex);
		// The price is subtracted without checking the balance, so coins go below zero unless
		// isEnoughCoinsAvailable was checked first.
		deduceCoins(_itemPrice);
	}

	public static void deduceCoins(int _itemPrice)
	{
		PlayerPrefs.SetInt(Currency.COINS.ToString(),getAvailableGoldCoins() - _itemPrice);
	}

	public static bool isItemSelected(StoreContentType _contentType,int _itemIndex)
	{
		//If item is equiped
		return PlayerPrefs.GetInt(_selectedItemKey+_contentType,-1)==_itemIndex?true:false;
	}
	public static void selectedItem(StoreContentType _contentType,int _itemIndex)
	{
		//If item is selected
		 PlayerPrefs.SetInt(_selectedItemKey+_contentType,_itemIndex);
	}

	public static void addCoins(int _ammount)
	{
		PlayerPrefs.SetInt(Currency.COINS.ToString(),PlayerPrefs.GetInt(Currency.COINS.ToString(),10000) + _ammount);
	}

	public static void addItem(StoreContentType _contentType,int _itemCount)
	{
		PlayerPrefs.SetInt(_contentType.ToString(),PlayerPrefs.GetInt(_contentType.ToString(),0) + _itemCount);
	}
	public static bool isArmorAvailable()
	{
		// Armor counts as available only when index 0 is the selected ARMOR item.
		return isItemSelected(StoreContentType.ARMOR,_armorIndex);
	}

	public static void useMedicalKit()
	{
		// Decrements by one with no lower bound.
		PlayerPrefs.SetInt(StoreContentType.HEALTH_KIT.ToString(),getAvailableMedicKits() - 1);
	}

	public static void availableBulletUsed()
	{
		// Bullets stop at 0 instead of going negative.
		PlayerPrefs.SetInt(StoreContentType.BULLETS.ToString(),getAvailableBullets()>0? getAvailableBullets()-1:0);
	}

	public static int getGunSelected()
	{
		// Weapon index 0 is selected when nothing was saved.
		return PlayerPrefs.GetInt(_selectedItemKey+StoreContentType.WEAPONS,0);
	}
}
