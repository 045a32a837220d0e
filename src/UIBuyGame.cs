/*
 * Drives the buy-game screen. ShowBuyScreen pauses the game and opens the screen with its buttons
 * locked until BuyGame.instance reports the store ready. Update polls for that and then unlocks
 * the buttons. Buy and restore set buying and lock the buttons until OnPurchaseComplete or
 * OnPurchaseFailed swaps in the thanks or retry panel, and ShowPurchases returns to the menu.
 * Closing unpauses the game and runs the stored delegate when asked to, or when the game was
 * bought.
 */
using UnityEngine;

public class UIBuyGame : MonoBehaviour
{
	/// <summary>
	/// Holds the level passed to the last ShowBuyScreen; -1 until then. A value of -10 also hides
	/// the ad buttons.
	/// </summary>
	public static int currentLevel = -1;
    private static UIBuyGame _instance;
    public static UIBuyGame instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UIBuyGame>();
            }
            return _instance;
        }
    }

	public UIButton buyButton;
	public UIButton restorePurchase;

	public UIPlayTween buyScreen;
	public UIPlayTween purchaseMenu;
	public UIPlayTween thanksForBuying;
	public UIPlayTween errorTryAgain;
	public UIPlayTween buttons;

	public GameObject adButtonHolder;

	bool showing;
	bool buying;
	EventDelegate currentDelegate;

    private void Awake()
    {
        // The component registers itself before deactivating because FindObjectOfType in the
        // getter skips inactive objects. Disabling it also stops Update from polling until
        // ShowLoading runs.
        _instance = this;
        enabled = false;
        gameObject.SetActive(false);
        
    }

    public void ShowBuyScreen(int level, EventDelegate ed = null)
    {
		// A second call while the screen is open is ignored and keeps the first delegate and
		// level.
		if (showing)
			return;

		currentDelegate = ed;
		currentLevel = level;

		if (level == -10)
		{
			adButtonHolder.SetActive(false);
		}

		CancelInvoke();

		GlobalConfig.paused = true;
		showing = true;
		buyScreen.Play(true);

		// If the store is already initialized the buttons unlock at once; otherwise the loading
		// state polls until it is.
		if(BuyGame.instance.IsInitialized())
			HideLoading();
		else
			ShowLoading();

	}

	public void HideShowScreen(bool executeDelegate = false)
	{
		// The screen cannot be closed while a buy or restore is in progress.
		if (!showing || buying)
			return;

		GlobalConfig.paused = false;
		showing = false;
		buyScreen.Play(false);

		buyButton.isEnabled = false;

		// After a successful purchase the delegate runs even when executeDelegate is false. A null
		// delegate is skipped.
		if (executeDelegate || BuyGame.instance.WasPurchased())
		{
			if (currentDelegate != null)
				currentDelegate.Execute();
		}
	}

	void ShowLoading()
	{
		// Enabling the component turns on Update, which calls HideLoading once the store is ready.
		enabled = true;

		buyButton.isEnabled = false;
		restorePurchase.isEnabled = false;
		buyButton.isEnabled = false;

	}

	void HideLoading()
	{
		enabled = false;

		buyButton.isEnabled = true;
		restorePurchase.isEnabled = true;
		buyButton.isEnabled = true;

		string price = BuyGame.instance.GetPrice();
	}

	public void BuyCompleteGame()
	{
		// buying blocks repeat presses and closing until one of the purchase result callbacks
		// clears it.
		if (!showing || buying)
			return;
		buying = true;
		buyButton.isEnabled = false;
		restorePurchase.isEnabled = false;

		BuyGame.instance.BuyCompleteGame();
		buttons.Play(false);
		buyButton.isEnabled = false;
	}

	public void RestorePurchases()
	{
		if (!showing || buying)
			return;
		buying = true;
		buyButton.isEnabled = false;
		restorePurchase.isEnabled = false;

		BuyGame.instance.RestorePurchases();
		buttons.Play(false);
		buyButton.isEnabled = false;
	}

	void Update()
	{
		// Update runs only while the component is enabled. HideLoading disables it, so this check
		// unlocks the buttons once and then stops.
		if (!buying && BuyGame.instance.IsInitialized())
		{
			HideLoading();
		}
	}

	public void OnPurchaseComplete()
	{
		// Results are ignored unless a buy or restore started from this open screen.
		if (!showing || !buying)
			return;
		buying = false;
		thanksForBuying.Play(true);
		purchaseMenu.Play(false);
	}

	public void OnPurchaseFailed()
	{
		if (!showing || !buying)
			return;
		buying = false;
		errorTryAgain.Play(true);
		purchaseMenu.Play(false);
	}

	public void ShowPurchases()
	{
		// Brings the menu and buttons back after a failure so the player can try again.
		errorTryAgain.Play(false);
		purchaseMenu.Play(true);
		buttons.Play(true);
		buyButton.isEnabled = true;
		buyButton.isEnabled = true;
		restorePurchase.isEnabled = true;

	}
 

}
