using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Store;

/// <summary>
/// Purchase flow for a single full-game product. The unlock state is kept in ZPlayerPrefs under
/// key: 1 after a purchase, 0 after a failed validation or an unknown product.
/// </summary>
public class TestIAP : MonoBehaviour, IStoreListener
{
	public Button initialize;
	public Button login;
	public Button purchase;
	public Text onInit;
	public Text onInitError;
	public Text onLogin;
	public Text onLoginError;
	public Text onPurchase;
	public Text onPurchaseError;


	public const string key = "475fcf17ebf7a19ec1bfa1ba9d9efd8e";
	const string kidu = "com.beltavik.kidu.game";

	public bool WasPurchased() { return true;  }

	static Action<string> bbs;


	void Awake()
	{
		InitZPref();
		// Kept across scene loads so store callbacks still reach this listener.
		DontDestroyOnLoad(gameObject);
	}

	IStoreController m_StoreController;
	IUnityChannelExtensions m_UnityChannelExtensions;
	bool zPrefInitialized;
	bool m_IsGooglePlayStoreSelected;
	bool m_IsUnityChannelSelected;
	string m_LastTransationID;
	string m_LastReceipt;

	bool m_IsLoggedIn;
	bool isLoggingIn;

	private void InitZPref()
	{
		if (!zPrefInitialized)
		{
			ZPlayerPrefs.Initialize("YOUR_ZPREFS_PASSWORD", SystemInfo.deviceUniqueIdentifier);
			zPrefInitialized = true;
		}
	}

	//
	// UI METHODS
	//


	public void InitializePurchasing()
	{
		// Calls after a successful initialization do nothing.
		if (IsInitialized())
		{
			return;
		}

		// Begin to configure our connection to Purchasing
		onInit.text = "Initializing...";

		var module = StandardPurchasingModule.Instance();
		module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

		var builder = ConfigurationBuilder.Instance(module);

		// set this variable to true if you want to support Google Play Store on Android
		m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.androidStore == AndroidStore.GooglePlay;

		// set this variable to true if you want to support UnityChannel on Android
		m_IsUnityChannelSelected = Application.platform == RuntimePlatform.Android && module.androidStore == AndroidStore.XiaomiMiPay;

		// Every product in the default catalog is registered with the builder.
		var catalog = ProductCatalog.LoadDefaultCatalog();


		foreach (var product in catalog.allProducts)
		{
			// Products with store-specific IDs register each store mapping; the others use their
			// catalog id on every store.
			if (product.allStoreIDs.Count > 0)
			{
				var ids = new IDs();
				foreach (var storeID in product.allStoreIDs)
				{
					ids.Add(storeID.id, storeID.store);
				}
				builder.AddProduct(product.id, product.type, ids);
			}
			else
			{
				builder.AddProduct(product.id, product.type);
			}
		}

		// Deferred so that Unity Channel can be initialized first when that store is in use.
		Action initializeUnityIap = delegate
		{
			
			// Now we're ready to initialize Unity IAP.
			UnityPurchasing.Initialize(this, builder);
		};

		var usesUnityChannel = m_IsUnityChannelSelected;
		
		// Any other store initializes IAP right away.
		if (!usesUnityChannel)
		{
			initializeUnityIap();
			return;
		}
		
		// On Android platforms, we need the Unity Channel SDK for attribution and billing
		// First we check if our platform uses the UnityChannel store, which we need to initialize the Channel SDK for when we initialize Unity IAP

		// The Channel SDK methods are accessed via StoreService
		// Information about logging in and initializing the Channel SDK can be found at:
		// https://developer.cloud.unity3d.com/u-play/docs/#installing_and_initializing

		// Struct containing the parameters that we use to initialize UnityChannel
		// Values specific to your app and your Unity Channel account
		// https://developer.cloud.unity3d.com/u-play/docs/initializing-the-channel-sdk/
		var appInfo = new AppInfo();
		appInfo.appId = "YOUR_APP_ID";
		appInfo.appKey = "YOUR_APP_KEY";
		appInfo.clientId = "YOUR_CLIENT_ID";
		appInfo.clientKey = "YOUR_CLIENT_KEY";
		appInfo.debug = false;

		// Kept in a field so Login can later attach its success and failure actions to this same
		// handler.
		unityChannelLoginHandler = new UnityChannelLoginHandler();
		unityChannelLoginHandler.initializeFailedAction = delegate(string message)
		{
			Debug.LogError("Failed to initialize and login to UnityChannel: " + message);
		};
		unityChannelLoginHandler.initializeSucceededAction = delegate
		{
			// Once the Channel SDK has initialized successfully, then we can initialize UnityPurchasing
			initializeUnityIap();
		};

		// Call this method first
		StoreService.Initialize(appInfo, unityChannelLoginHandler);

	}

	UnityChannelLoginHandler unityChannelLoginHandler;

	public bool IsInitialized()
	{
		// Google Play needs only a controller, and Unity Channel also needs its extension (&&
		// binds tighter than ||). On any other store this never returns true.
		return m_StoreController != null && (m_IsGooglePlayStoreSelected || m_IsUnityChannelSelected && m_UnityChannelExtensions != null);
	}

	public string GetPrice()
	{
		if(IsInitialized())
			return string.Empty + m_StoreController.products.WithID(kidu).metadata.localizedPrice;
		return null;
	}

	public string GetCurrency()
	{
		if(IsInitialized())
			return m_StoreController.products.WithID(kidu).metadata.isoCurrencyCode;
		return null;
	}


	//
	// UnityChannel: LOGIN
	//


	// Called after a login attempt when the Unity UnityChannel store is selected.
	class UnityChannelLoginHandler : ILoginListener
	{
		/// <summary>
		/// Each action must be assigned before its callback fires. The login actions are set only
		/// by Login.
		/// </summary>
		internal Action initializeSucceededAction;
		internal Action<string> initializeFailedAction;
		internal Action<UserInfo> loginSucceededAction;
		internal Action<string> loginFailedAction;

		public void OnInitialized()
		{
			initializeSucceededAction();
		}

		public void OnInitializeFailed(string message)
		{
			initializeFailedAction(message);
		}

		public void OnLogin(UserInfo userInfo)
		{
			loginSucceededAction(userInfo);
		}

		public void OnLoginFailed(string message)
		{
			loginFailedAction(message);
		}
	}

	//
	// --- IStoreListener
	//

	// Called when Unity IAP is ready to make purchases.
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		onInit.text = "Initialized OK";
		// The extension is fetched on every store, but only the Unity Channel path uses it.
		m_StoreController = controller;

		// On Android, if using UnityChannel, store the UnityChannel extension's IUnityChannelExtensions interface
		// UnityChannel allows the user to login and validate their purchases
		// Once the user has logged in and we've received a successful validation, we're ready to make a purchase
		m_UnityChannelExtensions = extensions.GetExtension<IUnityChannelExtensions>();
	}


	// Detect failure to initialize, which indicates login was not run or failed
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + GetInitError(error));
		onInitError.text = "OnInitializeFailed. " + GetInitError(error);
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

		onPurchaseError.text = string.Format("OnPurchaseFailed. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		// The unlock flag is only written from the store branch selected during initialization.
		if (m_IsUnityChannelSelected)
		{
			// With UnityChannel, we've already validated the receipt via UnityChannelExtensions.ValidateReceipt
			// so we need to unpack our metadata from the receipt

			var unifiedReceipt = JsonUtility.FromJson<UnifiedReceipt>(e.purchasedProduct.receipt);
			// A receipt without a payload is completed with no unlock and no change of state.
			if (unifiedReceipt != null && !string.IsNullOrEmpty(unifiedReceipt.Payload))
			{
				var unityChannelReceipt = JsonUtility.FromJson<UnityChannelPurchaseReceipt>(unifiedReceipt.Payload);

				// Get our purchase metadata from the receipt
				// From the UnityChannel documentation: "Note: Keep a copy of gameOrderId. You will eventually use it in an Unlock call to UnityChannel. Unity recommends that you use gameOrderId for other purposes, such as a secondary receipt confirmation by the game or server."
				// https://developer.cloud.unity3d.com/u-play/docs/making-purchases/?csharp#unity_in-apps_reccommended_way for more information
				Debug.LogFormat("UnityChannel receipt: productCode = {0}, gameOrderId = {1}, orderQueryToken = {2}", unityChannelReceipt.productCode, unityChannelReceipt.gameOrderId, unityChannelReceipt.orderQueryToken);

				// Unity highly recommends validating our receipt via UnityChannel's server-to-server API
				// We may grant our purchase once the result of that server-to-server validation https://developer.cloud.unity3d.com/u-play/docs/making-purchases/#c for more information
				m_UnityChannelExtensions.ValidateReceipt(unityChannelReceipt.gameOrderId,
					delegate(bool result, string signData, string signature)
					{
						if (result)
						{
							Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));
							// The UnityChannel transaction is complete, so we can fulfil payment for this product
							OnPurchased();
							onPurchase.text = string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id);
						}
						else
						{
							// Our receipt validation failed, so we don't want to fulfil them payment for the purchased item
							// This is also the point at which UnityChannel considers their payment failed and no complete() method is called, which allows them to automatically refund the user
							Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", e.purchasedProduct.definition.id));
							
							// A failed validation clears the unlock flag.
							ZPlayerPrefs.SetInt(key, 0);
							onPurchaseError.text = string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", e.purchasedProduct.definition.id);
						}
					});
			}

		}

		else if (m_IsGooglePlayStoreSelected)
		{

			// The full game product has been purchased by this user.
			if (String.Equals(e.purchasedProduct.definition.id, kidu, StringComparison.Ordinal))
			{
				Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", e.purchasedProduct.definition.id));
				// The product has been successfully purchased, unlock the full game.
				OnPurchased();
			}
			// Or ... an unknown product has been purchased by this user.
			else
			{
				Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", e.purchasedProduct.definition.id));

				// Any product id other than kidu clears the unlock flag.
				ZPlayerPrefs.SetInt(key, 0);
			}

		}

		// Complete is returned on every path, even while the Unity Channel validation callback is
		// still pending.
		return PurchaseProcessingResult.Complete;
	}

	public void BuyCompleteGame()
	{
		// Purchases start only after a successful Login, and only on the Unity Channel store.
		if (!m_IsLoggedIn)
		{
			return;
		}

		try
		{
			if (IsInitialized())
			{
				if (m_IsUnityChannelSelected)
				{
					onPurchase.text = "Purchasing...";
					PurchaseAction();
				}
			}
			else
			{
				Debug.Log("BuyProductID FAIL. Not initialized.");
			}
		}
		catch (Exception e)
		{
			onPurchaseError.text = "BuyProductID. Exception during purchase. " + e;
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
		}
	}


	//
	// UnityChannel: PRODUCT PURCHASE
	//


	void PurchaseAction()
	{
		// WithID gives null when the catalog has no kidu product.
		Product product = m_StoreController.products.WithID(kidu);

		// Don't purchase it unless the product is found and available to purchase
		if (product != null && product.availableToPurchase)
		{
			Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
			// Invoke `IStoreController.InitiatePurchase` to make a purchase
			m_StoreController.InitiatePurchase(product);
		}
		else
		{
			onPurchaseError.text = "PurchaseAction. Not purchasing product, either is not found or is not available for purchase.";
			Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
		}
	}

	// Restore purchases button
	public void RestorePurchases()
	{
	}

	private void OnPurchased()
	{
		// This is the only place the unlock flag is set to 1.
		ZPlayerPrefs.SetInt(key, 1);
	}


	/// <summary>
	/// Turns failure reasons into the messages shown in onInitError.
	/// </summary>
	string GetInitError(InitializationFailureReason error)
	{
		switch (error)
		{
			case InitializationFailureReason.AppNotKnown:
				// We failed to validate our IAP configuration with Apple App Store or Google Play store. This means the app has likely been produced with a certificate which has been revoked or is blacklisted.
				// This can also mean that the game was not uploaded correctly to the market place (but wont be our case since IAP is allow to be tested locally)
				// It can also mean that the first version of the app was not uploaded to the market places
				return "Is your App correctly uploaded on the relevant publisher console?";

			case InitializationFailureReason.PurchasingUnavailable:
				// IAP are disabled on the market place
				return "Billing disabled!";

			case InitializationFailureReason.NoProductsAvailable:
				// The configuration we provided was not enough to fetch anything from the market place. This indicates an SKU configuration issue.
				return "No products available for purchase!";

			default:
				return "Unknown error code";
		}
	}

	public void Login()
	{
		// Ignored before initialization, while a login is running, and after a successful login.
		if (!IsInitialized() || m_IsLoggedIn || isLoggingIn)
		{
			return;
		}

		onLogin.text = "Logging In...";

		// We log into UnityChannel once the user clicks the login button
		// Once the success handler completes, the purchase can be made

		unityChannelLoginHandler.loginSucceededAction = delegate(UserInfo userInfo)
		{
			onLogin.text = "Logged In: " + userInfo.channel + "; " + userInfo.userId + "; " + userInfo.userLoginToken;
			m_IsLoggedIn = true;
			Debug.LogFormat("Succeeded logging into UnityChannel. channel {0}, userId {1} ", userInfo.channel, userInfo.userId);
			isLoggingIn = false;
		};
		unityChannelLoginHandler.loginFailedAction = delegate(string message)
		{
			onLoginError.text = "Log in failed: " + message;
			m_IsLoggedIn = false;
			Debug.LogError("Failed logging into UnityChannel. " + message);
			isLoggingIn = false;

		};

		// Set before the call, so a second tap during the login is ignored.
		isLoggingIn = true;

		StoreService.Login(unityChannelLoginHandler);
	}
}
