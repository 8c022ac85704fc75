/*
 * Handles store items bought with in-game coins. purchaseItem checks the coin balance through
 * IOStream, plays the particle effect that matches the item type, records the purchase and the
 * granted count, and then updates the store buttons through the base class helpers. When there are
 * too few coins it switches the store to the coins tab instead.
 */
using UnityEngine;
using System;

[Serializable]
public class LocalItem : StoreItems
{
    public LocalItem() : base() { }

    public override void setupItem()
    {
        base.setupItem();
    }

    public override void purchaseItem()
    {
        MainMenuManager _localMainMenuInstance = MainMenuManager._mainMenuInstance;
        if (IOStream.isEnoughCoinsAvailable(_itemPrice))
        {
            // Bullets and health kits get their own effects; every other type falls through to the
            // coin effect.
            if (_itemType == StoreContentType.BULLETS)
                _localMainMenuInstance._bulletEffect.Play();
            else if (_itemType == StoreContentType.HEALTH_KIT)
                _localMainMenuInstance._medicEffect.Play();
            else
                _localMainMenuInstance._coinEffect.Play();

            _localMainMenuInstance.PlayAudioShot(MainMenuManager.ButtonClick.Coin_Purchase);

            IOStream.purchaseItem(_itemType, _itemIndex, _itemPrice);
            IOStream.addItem(_itemType, _purchaseResultCount);

            // In-game-only items are marked selected at once and show the Selected button; other
            // items only show as purchased.
            if (_itemUseType == ItemType.IN_GAME_ONLY)
            {
                IOStream.selectedItem(_itemType, _itemIndex);
                displaySelected();
            }
            else
            {
                displayPurchased();
            }
            Debug.Log("Inapp item purchased");
        }
        else
        {
            // The coins tab entry is looked up by enum index, and its GameObject name, "Coins",
            // picks the branch in NavigationManager.
            _localMainMenuInstance.NavigationManager(_localMainMenuInstance._navigationIndexes[(int)StoreContentType.COINS]);
            Debug.Log("Not Enough Coins");
        }
    }

    public override void unsetItem()
    {
        Debug.Log("Un-Setting item");
    }
}
