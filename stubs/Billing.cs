// Stand-in for the Android billing plug-in (AndroidInAppPurchaseManager and its results). No store
// is reached and nobody pays: a purchase answers unpaid, and only a test's own call sets paid.
using System.Collections.Generic;

public class BillingResult {
	public readonly int response;
	public readonly string message;
	public readonly GooglePurchaseTemplate purchase;

	public BillingResult (int response, string message, GooglePurchaseTemplate purchase = null) {
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess {
		get { return response == AndroidInAppPurchaseManager.BILLING_RESPONSE_RESULT_OK; }
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class GoogleProductTemplate {
	public string SKU;
	public string title;
}

public class AndroidInventory {
	public readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate> ();

	public bool IsProductPurchased (string SKU) {
		return AndroidInAppPurchaseManager.owned.Contains (SKU);
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public const int BILLING_RESPONSE_RESULT_OK = 0;
	public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
	public const int BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7;
	public const int BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8;

	/// <summary>Set only by a test's own call: the player of this stand-in never pays.</summary>
	public static bool paid;
	/// <summary>What the account owns: bought and not consumed. It outlives a restart of the game, as a store account does.</summary>
	public static readonly HashSet<string> owned = new HashSet<string> ();

	public readonly AndroidInventory inventory = new AndroidInventory ();
	readonly List<string> skus = new List<string> ();

	public void addProduct (string SKU) {
		skus.Add (SKU);
	}

	public void loadStore (string base64EncodedPublicKey) {
		dispatch ("on_billing_setup_finished", new BillingResult (BILLING_RESPONSE_RESULT_OK, "Setup successful."));
	}

	public void retrieveProducDetails () {
		inventory.products.Clear ();
		foreach (string SKU in skus) inventory.products.Add (new GoogleProductTemplate { SKU = SKU, title = SKU });
		dispatch ("on_retrieve_produc_finished", new BillingResult (BILLING_RESPONSE_RESULT_OK, "Inventory loaded."));
	}

	public void purchase (string SKU) {
		BillingResult result;
		if (!paid) {
			result = new BillingResult (BILLING_RESPONSE_RESULT_USER_CANCELED, "Not paid: " + SKU + " was not bought.");
		} else if (owned.Contains (SKU)) {
			result = new BillingResult (BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED, "Item already owned: " + SKU);
		} else {
			owned.Add (SKU);
			result = new BillingResult (BILLING_RESPONSE_RESULT_OK, "Bought " + SKU, new GooglePurchaseTemplate { SKU = SKU });
		}
		dispatch ("on_product_purchased", result);
	}

	public void consume (string SKU) {
		BillingResult result = owned.Remove (SKU)
			? new BillingResult (BILLING_RESPONSE_RESULT_OK, "Consumed " + SKU, new GooglePurchaseTemplate { SKU = SKU })
			: new BillingResult (BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED, "Item not owned: " + SKU);
		dispatch ("on_product_consumed", result);
	}
}
