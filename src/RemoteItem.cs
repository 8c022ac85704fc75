/*
 * A store item bought through a rewarded video: purchaseItem hands its count and itself to
 * InappPurchases and shows the watch-video panel, and updateBaseClassPurchased lets that code
 * switch the buttons to purchased.
 */
using UnityEngine;
using System;

[Serializable]
public class RemoteItem : StoreItems
{

    public RemoteItem() : base() { }

	public override void setupItem()
    {
        base.setupItem();
    }

    public override void purchaseItem()
    {
        MainMenuManager._mainMenuInstance.gameObject.GetComponent<InappPurchases>().setVariables(_purchaseResultCount,this);
        MainMenuManager._mainMenuInstance.showWatchVideoPanel();
    }

    public void updateBaseClassPurchased()
    {
        displayPurchased();
    }

    public override void unsetItem()
    {
        Debug.Log("Un-Setting item");
    }

    public override void OnSelectItem()
    {
        base.OnSelectItem();
        Debug.Log("Item Selected");
    }
}
