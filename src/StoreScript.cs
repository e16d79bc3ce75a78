using UnityEngine;
using Billing;

/// <summary>
/// The store screen: lists the coin packs and buys the selected one through the billing service.
/// Coins are only added when the billing service answers paid.
/// </summary>
public class StoreScript : MonoBehaviour {

	// The coin packs on sale: name, coins, price, and the product id the billing service knows.
	public static string[] packNames = { "Bag of Coins", "Pile of Coins", "Chest of Coins", "Vault of Coins" };
	public static long[] packCoins = { 1000, 5000, 12000, 30000 };
	public static string[] packPrices = { "$0.99", "$3.99", "$7.99", "$14.99" };
	public static string[] packProductIDs = { "coins_1000", "coins_5000", "coins_12000", "coins_30000" };

	/// <summary>
	/// One label per pack, in the order of the packs above.
	/// </summary>
	public UILabel[] packLabels = new UILabel[4];
	public GameObject okButton;

	/// <summary>
	/// True until the billing service is connected, and again after a failed purchase, so that
	/// MainMenu.showTheStoreScreen starts the store again.
	/// </summary>
	public bool isError = true;

	int selectedPackIndex = -1;
	bool isPurchasing;

	public void startTheStore()
	{
		isError = false;
		for (int i = 0; i < packNames.Length; i++) 
		{
			packLabels[i].text = packNames[i] + "  " + packCoins[i] + " coins  " + packPrices[i];
		}
		InAppBilling.Connect (onStoreConnected);
	}

	void onStoreConnected(bool isConnected, string errorMessage)
	{
		if (!isConnected) 
		{
			isError = true;
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("The store is not available now. " + errorMessage);
		}
	}

	public void disableTheOkButton()
	{
		selectedPackIndex = -1;
		okButton.SetActive (false);
	}

	// Pack buttons: the button's tag is the pack index.
	public void actionToPackButtons()
	{
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
		selectedPackIndex = int.Parse (UICamera.selectedObject.tag);
		okButton.SetActive (true);
	}

	public void actionToOkButton()
	{
		if (selectedPackIndex < 0 || isPurchasing) 
		{
			return;
		}
		if (SoundController.instance != null) 
		{
			SoundController.instance.playButtonSnd ();
		}
		if (MainMenu.instance.checkTheInternet ()) 
		{
			isPurchasing = true;
			InAppBilling.Purchase (packProductIDs[selectedPackIndex], onPurchaseFinished);
			Analytics.gua.sendEventHit ("Click", "Buy " + packProductIDs[selectedPackIndex]);
		}
	}

	void onPurchaseFinished(bool isPaid, string errorMessage)
	{
		isPurchasing = false;
		int packIndex = selectedPackIndex;
		disableTheOkButton ();

		if (!isPaid) 
		{
			isError = true;
			MainMenu.instance.obj_PopupScript.showThePopupByLabel ("Purchase failed: " + errorMessage);
			return;
		}

		CONTROLLER.coinsValue = string.Empty + (long.Parse (CONTROLLER.coinsValue) + packCoins[packIndex]);
		PlayerPrefs.SetString ("coinsValue", CONTROLLER.coinsValue);
		if (MainMenu.instance.uiLabelPlayerCoinsValueInLandPage != null) 
		{
			MainMenu.instance.uiLabelPlayerCoinsValueInLandPage.text = CONTROLLER.coinsValue;
		}
		MainMenu.instance.googlePlayScript.updateTheCurrentCoinsAndXp ();
		MainMenu.instance.obj_PopupScript.showThePopupByLabel ("You bought " + packCoins[packIndex] + " coins!");
	}
}
