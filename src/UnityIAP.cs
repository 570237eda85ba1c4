/*
 * Sets up Unity IAP with the single non-consumable "flailnoads" product, keeps the object alive
 * across scene loads and exposes static helpers to buy, price and restore products. Initialization
 * is asynchronous; the static controller is assigned only in OnInitialized, and every static
 * helper except GetProducts dereferences it, so they need initialization to have finished. A
 * completed purchase of product index 0, or a receipt found by StartChecking, turns ads off
 * through GoogleAds.instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class UnityIAP : MonoBehaviour, IStoreListener
{
	private Selectable m_InteractableSelectable;
	private int m_SelectedItemIndex = -1;

	public string googlePlayKey;

	[HideInInspector]
	public static bool m_PurchaseInProgress;

	public static UnityEvent onPurchaseEnd = new UnityEvent ();
	public static UnityEvent onTransactionsRestored = new UnityEvent ();

	private static IStoreController m_Controller;                          // Reference to the Purchasing system.
	private static IAppleExtensions m_AppleExtensions;

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.

		// Overall Purchasing system, configured with products for this application.
        m_Controller = controller;

        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

		Debug.Log("Available items:");
		foreach (var item in controller.products.all) {
			if (item.availableToPurchase)	{
				Debug.Log(string.Join(" - ",
					new[]{item.metadata.localizedTitle, item.metadata.localizedDescription, item.metadata.isoCurrencyCode, item.metadata.localizedPrice.ToString(), item.metadata.localizedPriceString}));
			}
		}	
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
		Debug.Log("Receipt: " + e.purchasedProduct.receipt);

        // Matches the purchased product by reference against products.all; with only "flailnoads"
        // configured, index 0 is that product.
        for (int i = 0; i < m_Controller.products.all.Length; i++)
        {
            if(m_Controller.products.all[i] == e.purchasedProduct)
            {
                if(i == 0)
                {
                    GoogleAds.instance.ads = false;
                }
                Debug.LogWarning("Product " + i + "purchased");
            }
        }

		m_PurchaseInProgress = false;
        onPurchaseEnd.Invoke();
		// Complete tells the store that nothing is left pending for this purchase.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		Debug.Log("Purchase failed: " + item.definition.id);
		Debug.Log(r);
		m_PurchaseInProgress = false;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("Billing failed to initialize!");
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log("No products available for purchase!");
			break;
		}
	}

	/// <summary>
	/// Returns null until initialization has succeeded.
	/// </summary>
	public static Product[] GetProducts()
	{
		if (m_Controller != null)
		{
			return m_Controller.products.all;
		}

		return null;
	}

	/// <summary>
	/// The index is a position in products.all; an index outside that array throws.
	/// </summary>
	public static void BuyProduct(int index)
	{
		m_PurchaseInProgress = true;
		m_Controller.InitiatePurchase(m_Controller.products.all[index]);
	}

	public static string GetPrice(int index)
	{
		return m_Controller.products.all[index].metadata.localizedPriceString;
	}

	public void Awake()
	{
		DontDestroyOnLoad(this.gameObject);

        var module = StandardPurchasingModule.Instance();

        module.useMockBillingSystem = true;

        // The FakeStoreUIMode DropDown menu appears only in editor, not in platform-specific builds
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance(module);

		Debug.Log ("GooglePlay " + googlePlayKey);
		builder.Configure<IGooglePlayConfiguration> ().SetPublicKey (googlePlayKey);

        builder.AddProduct("flailnoads", ProductType.NonConsumable);
        
        // Completes later through either OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize (this, builder);
    }

	/// <summary>
	/// StartChecking reads m_Controller, which is set only in OnInitialized, so this relies on
	/// initialization having completed before Start.
	/// </summary>
	void Start(){
		StartChecking ();
	}

	/// <summary>
	/// The success flag is ignored; the ad setting is always recomputed from receipts, then
	/// listeners are told.
	/// </summary>
	static void OnTransactionsRestored(bool success)
	{
		StartChecking ();

		onTransactionsRestored.Invoke ();
	}

	void OnDeferred(Product item)
	{
		Debug.Log("Purchase deferred: " + item.definition.id);
	}

	public static void RestoreTransactions(){
		m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
	}

	static void StartChecking(){
		// Ads stay on unless the "flailnoads" product holds a receipt.
		GoogleAds.instance.ads = ! m_Controller.products.WithID("flailnoads").hasReceipt;
	}
}
