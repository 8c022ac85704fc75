/*
 * Shared data and display logic for one store entry, serialized so item lists can be filled in the
 * inspector. setupItem writes the name, price, currency icon and description to the store panel
 * through MainMenuManager's static instance and activates the item model. It then picks the buy,
 * selected or equip button from IOStream's purchase and selection records. Subclasses supply
 * purchaseItem and reuse the protected display helpers.
 */
using UnityEngine;
using System;

[Serializable]
public abstract class StoreItems
{
    public string _itemDisplayName;
    public GameObject _modelReference;

    public StoreContentType _itemType;
    public Currency _itemPurchaseCurrency;
    public PurchaseType _itemPurchaseType;
    public ItemType _itemUseType;

    public int _itemIndex;
    public int _itemPrice;
    public int _purchaseResultCount;

    public string _itemDescription;
    public string _itemInappKey;

    /// <summary>
    /// Decide whether setupItem shows the store's next and previous arrows for this item.
    /// </summary>
    public bool isNextAvailable;
    public bool isPrevAvailable;

    public abstract void purchaseItem();

    public virtual void setupItem()
    {
        MainMenuManager _localMainMenuInstance = MainMenuManager._mainMenuInstance;
        _localMainMenuInstance.nextNavigationEnabled = isNextAvailable;
        _localMainMenuInstance.previousNavigationEnabled = isPrevAvailable;

        _localMainMenuInstance._inAppStoreReferences._topLabel.text = _itemDisplayName;

        UISpriteData _localData = _localMainMenuInstance._inAppStoreReferences._purchaseTypeIcon.GetAtlasSprite();

        _localMainMenuInstance._inAppStoreReferences._purchaseTypeIcon
                                .spriteName = (_itemPurchaseCurrency == Currency.COINS) ? MainMenuManager.COINS_SPRITE : MainMenuManager.DOLLARS_SPRITE;

        // Dollar prices get a trailing "$", so 2 becomes "2$"; coin prices show the number alone.
        _localMainMenuInstance._inAppStoreReferences._currentItemPrice.text = _itemPrice.ToString() + ((_itemPurchaseCurrency == Currency.DOLLARS) ? "$" : string.Empty);
        _localMainMenuInstance._inAppStoreReferences._productDescriptionLabel.text = _itemDescription;

        _modelReference.SetActive(true);
        checkItemLocalPurchseStatus(_localMainMenuInstance);
    }

    /// <summary>
    /// These helpers change only the purchased or selected button and the buy button, then refresh
    /// the header counts.
    /// </summary>
    protected void displayPurchased()
    {
        MainMenuManager._mainMenuInstance._purchasedButton.gameObject.SetActive(true);
        MainMenuManager._mainMenuInstance._buyButton.gameObject.SetActive(false);
        MainMenuManager._mainMenuInstance.UpdateStoreHeader();
    }

    protected void displaySelected()
    {
        MainMenuManager._mainMenuInstance._selectedButton.gameObject.SetActive(true);
        MainMenuManager._mainMenuInstance._buyButton.gameObject.SetActive(false);
        MainMenuManager._mainMenuInstance.UpdateStoreHeader();
    }

    public virtual void unsetItem()
    {
    }

    public virtual void OnSelectItem()
    {
    }

    private void checkItemLocalPurchseStatus(MainMenuManager _localInstance)
    {
        // INFINITE items can be bought repeatedly, so this branch shows Buy without checking
        // purchase records.
        if (_itemPurchaseType == PurchaseType.INFINITE)
        {
            _localInstance._buyButton.SetActive(true);
            _localInstance._selectedButton.SetActive(false);
            _localInstance._purchasedButton.SetActive(false);
        }
        else
        {
            // For one-time items, purchased and selected shows Selected, purchased only shows
            // Equip, and anything else shows Buy.
            if (IOStream.isItemPurchased(_itemType, _itemIndex))
            {
                if (IOStream.isItemSelected(_itemType, _itemIndex))
                {
                    _localInstance._selectedButton.SetActive(true);
                    _localInstance._buyButton.SetActive(false);
                    _localInstance._equipButton.SetActive(false);
                }
                else
                {
                    _localInstance._equipButton.SetActive(true);
                    _localInstance._buyButton.SetActive(false);
                    _localInstance._selectedButton.SetActive(false);
                }
            }
            else
            {
                _localInstance._buyButton.SetActive(true);
                _localInstance._selectedButton.SetActive(false);
                _localInstance._equipButton.SetActive(false);
            }
        }
    }

    public void selectItem()
    {
        IOStream.selectedItem(_itemType, _itemIndex);
        checkItemLocalPurchseStatus(MainMenuManager._mainMenuInstance);
    }

    public void equipItem()
    {
        MainMenuManager _localMainMenuInstance = MainMenuManager._mainMenuInstance;

        // Records the selection and swaps to the Selected button directly, without rechecking
        // purchase state as selectItem does.
        IOStream.selectedItem(_itemType, _itemIndex);

        _localMainMenuInstance._equipButton.SetActive(false);
        _localMainMenuInstance._selectedButton.SetActive(true);
        _localMainMenuInstance._purchasedButton.SetActive(false);
    }
}
