/*
 * Connects the game to the in-app purchase manager singleton. init registers seven product IDs and
 * listeners, then loads the store, once per process. When setup succeeds, product details are
 * requested. When they arrive, owned non-consumables are written to PlayerPrefs and isInited
 * becomes true. A purchase sets a flag for remove-ads or double-coin and consumes every other SKU
 * at once. Gems are granted only in the consume callback, and gamecentercontroller statics trigger
 * the on-screen effect.
 */
using UnityEngine;
using System.Collections.Generic;
using UnionAssets.FLE;

public class GameBillingManager : MonoBehaviour {
	public const string sheepevo_buy60gem = "sheepevo_buy60gem_fixver13";
	public const string sheepevo_buy200gem = "sheepevo_buy200gemver13";
	public const string sheepevo_buy500gem = "sheepevo_buy500gemver13";
	public const string sheepevo_buy1200gem = "sheepevo_buy1200gemver13";
	public const string sheepevo_buy3500gem = "sheepevo_buy3500gemver13";
	public const string sheepevo_removeads = "sheepevo_removeads";
	public const string sheepevo_doublecoin = "sheepevo_doublecoin";

	//───────────────────	
	
	private static bool ListnersAdded = false;
	private static Dictionary<string, int> pricingTable;
	private static Dictionary<string, int> goldTable;

	/// <summary>
	/// init is static and guarded, so several instances or scene reloads still register only once.
	/// </summary>
	void Start() {
		init();
	}
	
	private static bool _isInited = false;
	public static void init() {
		// ListnersAdded is set only after loadStore, at the end of the first run.
		if(ListnersAdded) {
			return;
		}
		
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_buy60gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_buy200gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_buy500gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_buy1200gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_buy3500gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_removeads);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(sheepevo_doublecoin);


		// The listeners are attached before loadStore so that the setup-finished event already has
		// a handler.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", OnProductPurchased);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);								
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);		
		
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
		ListnersAdded = true;
	}	
	
	
	/// <summary>
	/// Only starts the flow. The outcome arrives in OnProductPurchased.
	/// </summary>
	public static void purchase(string SKU) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
	}
	
	/// <summary>
	/// The outcome arrives in OnProductConsumed.
	/// </summary>
	public static void consume(string SKU) {

			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
	}
	
	/// <summary>
	/// Becomes true only after product details load successfully, and stays false if that fails.
	/// </summary>
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	
	
	
	//───────────────────	
	// EVENTS
	//───────────────────	
	
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		//  Process purchased GooglePurchaseTemplate.
		
		switch (purchase.SKU) {
		// Non-consumable: it is never consumed, and the flag persists in PlayerPrefs.
		case sheepevo_removeads:
			gamecentercontroller.coinvalue="Remove Ads successful!";
			gamecentercontroller.calleffstring=true;
			PlayerPrefs.SetInt("isnoadsdata",1);
			break;
		// Sets the flag quietly, with no message effect.
		case sheepevo_doublecoin:
			PlayerPrefs.SetInt("isdoublecoin",1);
			break;

		// Every other SKU, including the gem packs, is consumed right away. The gems are added
		// when the consume succeeds.
		default:
			SA_Singleton<AndroidInAppPurchaseManager>.instance.consume (purchase.SKU);
			break;
		}
	}
	
	private static void OnProcessingConsumeProduct (GooglePurchaseTemplate purchase) { 

		
		// Each pack adds its gems and sets gemvalue and calleff so the effect shows the amount. An
		// unlisted SKU grants nothing.
		switch (purchase.SKU) {
		case sheepevo_buy60gem:
			GameController.gamecl.gem+=60;
			gamecentercontroller.gemvalue=60;
			gamecentercontroller.calleff=true;
			break;
		case sheepevo_buy200gem:
			GameController.gamecl.gem+=200;
			gamecentercontroller.gemvalue=200;
			gamecentercontroller.calleff=true;
			break;
		case sheepevo_buy500gem:
			gamecentercontroller.gemvalue=500;
			gamecentercontroller.calleff=true;
			GameController.gamecl.gem+=500;
			break;
		case sheepevo_buy1200gem:
			gamecentercontroller.gemvalue=1200;
			gamecentercontroller.calleff=true;
			GameController.gamecl.gem+=1200;
			break;
		case sheepevo_buy3500gem:
			gamecentercontroller.gemvalue=3500;
			gamecentercontroller.calleff=true;
			GameController.gamecl.gem+=3500;
			break;
		}
	}
	
	//───────────────────	
	// Listeners
	//───────────────────	
	
	
	private static void OnProductPurchased(CEvent e) {
		// On failure, the response is only logged.
		BillingResult result =  e.data as BillingResult;
		if(result.isSuccess) {
			//	Process purchased product
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			//	Process fail
		}
		
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
	}
	
	private static void OnProductConsumed(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		if(result.isSuccess) {
			//	Process purchased product
			OnProcessingConsumeProduct(result.purchase);
		} else {
			//	Process fail
		}
		
		Debug.Log("Cousume Responce: " + result.response.ToString() + " " +  result.message);
	}
	
	
	
	
	
	private static void OnBillingConnected(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		
		// The handler removes itself, so a repeated setup event doesn't request the details again.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
		
		if(result.isSuccess) {			
			
			// Subscribes before requesting, so the reply is handled.
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener ("on_retrieve_produc_finished", OnRetrieveProductsFinised);
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
		}
		
		Debug.Log("Connection Responce: " + result.response.ToString() + " " +  result.message);
	}	
	
	
	
	private static void OnRetrieveProductsFinised(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		
		// One-shot like OnBillingConnected.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_retrieve_produc_finished", OnRetrieveProductsFinised);
		
		if(result.isSuccess) {
			UpdateStoreData();
			
			_isInited = true;
		} else {
		}
		
		
		
		
		
	}
	
	private static void UpdateStoreData() {
		foreach(GoogleProductTemplate p in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products) {
			Debug.Log("Loaded product: " + p.title);
		}


		// Restores owned non-consumables from the store inventory, so the flags are set even when
		// PlayerPrefs lacks them.
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(sheepevo_removeads)) {
			Debug.Log ("Set key isnoadsdata!");
			PlayerPrefs.SetInt("isnoadsdata",1);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager> .instance.inventory.IsProductPurchased(sheepevo_doublecoin)){
			PlayerPrefs.SetInt ("isdoublecoin",1);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager> .instance.inventory.IsProductPurchased(sheepevo_doublecoin)){
			PlayerPrefs.SetInt ("isdoublecoin",1);
		}
	}
}
