// Stand-in for Prime31's Google Play billing plug-in: it reaches no store, and no purchase succeeds unless a test raises it.
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public class GoogleIAB {

	/// <summary>
	/// The key is ignored in this stub, whereas the plug-in hands it to Google Play billing.
	/// </summary>
	public static void init(string publicKey){
		manager();
	}

	public static void queryInventory(string[] skus){
		// Each sku comes back bare and with no owned purchases, unlike the plug-in, which reports
		// the store's data.
		List<GoogleSkuInfo> infos = skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList();
		answer(() => GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), infos));
	}

	public static void purchaseProduct(string sku, string developerPayload){
		answer(() => GoogleIABManager.purchaseFailed("not paid: " + sku));
	}

	static GoogleIABManager manager(){
		GameObject found = GameObject.Find("GoogleIABManager");
		return found ? found.GetComponent<GoogleIABManager>() : new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
	}

	static void answer(Action raise){
		manager().StartCoroutine(nextFrame(raise));
	}

	static IEnumerator nextFrame(Action raise){
		yield return null;
		raise();
	}
}

public class GoogleIABManager : MonoBehaviour {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	public static void purchaseSucceeded(GooglePurchase purchase){ purchaseSucceededEvent?.Invoke(purchase); }
	public static void purchaseFailed(string error){ purchaseFailedEvent?.Invoke(error); }
	public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus){ queryInventorySucceededEvent?.Invoke(purchases, skus); }
}

public class GooglePurchase { public string productId { get; set; } }

public class GoogleSkuInfo { public string productId { get; set; } }

namespace Prime31 {
	public class Utils {
		public static void logObject(IEnumerable list){
			foreach(object item in list)
				Debug.Log(JsonSerializer.Serialize(item));
		}
	}
}
