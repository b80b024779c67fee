using UnityEngine;
using UnityEngine.Purchasing;
using System;
using UnityEngine.Purchasing.Security;
using LitJson;

//内购管理器
public sealed class IAPPurchaser : IStoreListener
{
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	private string serverID;
	private string roleID;
	private string orderID;
	private CrossPlatformValidator validator;

	//单例模式
	private static volatile IAPPurchaser instance;
	private static object syncRoot = new object ();
	public static IAPPurchaser Instance{
		get{
			// Double-checked locking. The outer check skips the lock once the instance exists, and
			// the inner one stops two threads from both creating it.
			if (instance == null) {
				lock (syncRoot) {
					if (instance == null) {
						instance = new IAPPurchaser ();
					}
				}
			}
			return instance;
		}
	}


	//是否初始化
	public bool IsInitialized() {
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	// 初始化需要传入productId的list
	public void InitializePurchasing(string serverid, string roleid, string[] productIDs) 
	{
		// These are stored before the initialized check, so calling again after initialization
		// still changes the server and role used by later purchases.
		serverID = serverid;
		roleID = roleid;
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log("internet not reachable!");
		}

		// The controller is static, so initialization happens once per process. Later calls only
		// refresh serverID and roleID.
		if (IsInitialized()) {
			return;
		}
			
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// productIDs is read in pairs: the even entry is the product id used everywhere else, the
		// next entry is its Google Play id. An odd length throws on the last productIDs[i+1]. For
		// example, 4 entries register 2 products.
		for (int i = 0; i < productIDs.Length; i+=2) {
			Debug.Log("商品ID："+productIDs[i] + ":" + productIDs[i+1]);
            builder.AddProduct(productIDs[i], ProductType.Consumable, 
				new IDs() { 
					{productIDs[i+1], GooglePlay.Name}
				});
		}
		UnityPurchasing.Initialize (this, builder);

	}

	//获得本地化字符
	public string getLocalizedPriceWithID(string productId){
		// Calling this before OnInitialized throws because m_StoreController is still null. An
		// unknown id returns an empty string.
		Product p = m_StoreController.products.WithID(productId);
		if (p == null) {
			return string.Empty;
		}
		return p.metadata.localizedPrice.ToString();
	}

	//获得币种
	public string getCurrencyCodeWithID(string productId){
		Product p = m_StoreController.products.WithID(productId);
		if (p == null) {
			return string.Empty;
		}
		return p.metadata.isoCurrencyCode;
	}
	// Buy
	public void BuyProductID(string productId, string orderID) 
	{
		// If Purchasing has been initialized ...
		if (IsInitialized()) {
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);
			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase) {
				Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));

				// ProcessPurchase splits this on '#' and reads exactly three fields, so none of
				// these values may contain '#'.
				string str     = serverID + "#" + roleID + "#" + orderID;
				IAppleExtensions extension = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();
				extension.SetApplicationUsername(str);

				// Only the latest order id is kept. ProcessPurchase reports it for whichever
				// purchase completes, so overlapping purchases share it.
				this.orderID = orderID;
				//the developerPayload will be user_info in receipt.
				m_StoreController.InitiatePurchase (product, str);
			} 
			// Otherwise ...
			else {
				// ... report the product look-up failure situation  
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else {
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			Debug.Log ("BuyProductID FAIL. Not initialized.");
		}
	}


	/// <summary>confirm  asynchronous</summary>
	public void ConfirmPendingPurchase(string productId)
	{		
		Debug.Log ("Confirming purchase of " + productId);
		Product product = m_StoreController.products.WithID (productId);
		m_StoreController.ConfirmPendingPurchase (product);
	}



	/// <summary>restore Purchases</summary>
	private void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized()) {
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer) {
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		} 
		// Otherwise ...
		else {
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	// Apple’s Ask to Buy
	private void OnDeferred (Product item)
	{
		Debug.Log ("apple purchase defferd!");
	}


	// callback->OnInitialized
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;

		IAppleExtensions appleExtensions = extensions.GetExtension<IAppleExtensions> ();
		appleExtensions.RegisterPurchaseDeferredListener (OnDeferred);

		Product[] products = controller.products.all;
		foreach(Product p in products){
			Debug.Log("localizedPrice:" + p.metadata.localizedPrice);
			Debug.Log("localizedPriceString:" + p.metadata.localizedPriceString);
			Debug.Log("isoCurrencyCode:" + p.metadata.isoCurrencyCode);
		}
		// This runs after both fields are set, so listeners already see IsInitialized() as true.
		PurchaseWrap.trigerInitPurchaseCallBack();
	}


	// callback->OnInitializeFailed
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Billing failed to initialize!");
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			Debug.Log("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			Debug.Log("No products available for purchase!");
			break;
		}
	}

	// callback -> ProcessPurchase
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{	
		Debug.Log (string.Format ("ProcessPurchase: PASS. Product: receipt'{0}'", args.purchasedProduct.receipt));

		// Each level holds the next one as a JSON string, so it is parsed three times: receipt,
		// then "Payload", then "json". A receipt without these keys throws here.
		JsonData ReceiptData = JsonMapper.ToObject(args.purchasedProduct.receipt);
		JsonData payload = JsonMapper.ToObject(ReceiptData["Payload"].ToString());
		JsonData json = JsonMapper.ToObject(payload["json"].ToString());

		Debug.Log("jsonstr  = " + payload["json"]);

		string developPlayload = json["developerPayload"].ToString();
		Debug.Log("developPlayload 1 = " + developPlayload);
		// The fields come from the receipt, so they can differ from the current serverID, roleID
		// and orderID, for example for a purchase delivered in a later session. Fewer than two '#'
		// throws.
		string[] fields = developPlayload.Split(new char[]{'#'});
		PurchaseWrap.ReceiptInfo info = new PurchaseWrap.ReceiptInfo(fields[0], fields[1], fields[2], args.purchasedProduct.receipt);
		PurchaseWrap.pushReceiptInfo(info);

		//购买成功通知回调函数
		PurchaseWrap.trigerConfirmPay(serverID, roleID, orderID, args.purchasedProduct.receipt);
        // Complete tells the store not to deliver this purchase again, so the receipt has to be
        // handed to PurchaseWrap before this line.
        return PurchaseProcessingResult.Complete;
	}

	// callback->OnPurchaseFailed
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		string message = string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);
		Debug.Log(message);

		//购买失败通知回调函数
		PurchaseWrap.trigerFailPay (failureReason.ToString());
	}
}
