using UnityEngine;

/// <summary>
/// Stages a coin pack earned by a reward video and grants it when MainMenuManager sees the reward flag.
/// </summary>
public class InappPurchases : MonoBehaviour
{
	private int _coinsAmount;
	private RemoteItem _remoteItem;

	public void setVariables(int _amount, RemoteItem _item)
	{
		_coinsAmount = _amount;
		_remoteItem = _item;
	}

	public void Purchase(string _productKey)
	{
		IOStream.addCoins(_coinsAmount);
		_remoteItem.updateBaseClassPurchased();
		Debug.Log(_productKey + " granted " + _coinsAmount + " coins");
	}
}
