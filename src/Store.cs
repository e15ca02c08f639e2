/*
 * Runs the in-app store screen: Start finds eight GUI textures, slides them into place with
 * staggered iTween moves, hides buy buttons for items already owned, starts Google Play billing
 * and asks for the inventory of three product IDs. Update passes clicks to MovingControls, which
 * either loads the Menu scene or starts a purchase for the button that was hit. MovingControls and
 * the billing callbacks share the purchasing flag, so no new purchase can start until a success or
 * failure event clears it. Ownership is stored in PlayerPrefs as the string "true" per key plus a
 * level count, and checkLocks reads those keys back to hide Buy1, Buy2 and Buy3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Store : MonoBehaviour

{  private GUITexture Store_Text;
	private GUITexture noads;  
  private GUITexture unlockguns; 
  private GUITexture unlockgunslevels;  
  private GUITexture Exit_BT;  
	private GUITexture Buy1;
  private GUITexture Buy2;
  private GUITexture Buy3;
                          
    /// <summary>
    /// Target positions for the tweens in Start, with x and y in viewport space from 0 to 1. z
    /// orders the GUITextures, so the title and exit button at 2 draw above the panels and buy
    /// buttons at 1.
    /// </summary>
    private   Vector3 Store_Textpos= new Vector3(0.4f,0.85f,2.0f); 
    private   Vector3 noadspos= new Vector3( 0.06f,0.19f,1f);
      private Vector3 unlockgunspos= new Vector3( 0.36f,0.19f,1f);
      private Vector3 unlockgunslevelspos= new Vector3( 0.66f,0.19f,1f);

     private  Vector3 Exit_BTpos= new Vector3(0,0f,2f); 
     private  Vector3 Buy1pos= new Vector3(0.11f,0.15f,1); 
     private  Vector3 Buy2pos= new Vector3(0.42f,0.15f,1); 
   private  Vector3 Buy3pos= new Vector3(0.71f,0.15f,1); 
	

	/// <summary>
	/// Set when a purchase request is sent and cleared by both purchase callbacks; while it is
	/// true, clicks on buy buttons are ignored.
	/// </summary>
	private bool purchasing;
	private bool mgamesclicked;
	
	void  Start (){
	
		Menu.frommenu=false;

		// The tweens below and MovingControls use these fields without null checks, so each named
		// object must exist in the scene.
		Store_Text=GUIUtils.FindAndFit( "Store_Text");
		noads=GUIUtils.FindAndFit( "noads");
		unlockguns=GUIUtils.FindAndFit( "unlockguns");
		unlockgunslevels=GUIUtils.FindAndFit( "unlockgunslevels");
		Exit_BT=GUIUtils.FindAndFit( "Exit_BT");
		Buy1=GUIUtils.FindAndFit( "Buy1");
		Buy2=GUIUtils.FindAndFit( "Buy2");
		Buy3=GUIUtils.FindAndFit( "Buy3");
			
	 // The delays stagger the entrance: title at 0.3 s, unlockgunslevels 0.5, unlockguns 0.9,
	 // noads 1.2, then Buy1, Buy2 and Buy3 at 1.4, 1.6 and 1.8, and the exit button last at 2 s.
	 // Each move lasts 1 s.
	 iTween.MoveTo(Store_Text.gameObject, iTween.Hash("x",Store_Textpos.x,"y",Store_Textpos.y,"z",Store_Textpos.z,"time",1,"delay",0.3)); 
		iTween.MoveTo(noads.gameObject, iTween.Hash("x",noadspos.x,"y",noadspos.y,"z",noadspos.z,"time",1,"delay",1.2));
      iTween.MoveTo(unlockguns.gameObject, iTween.Hash("x",unlockgunspos.x,"y",unlockgunspos.y,"z",unlockgunspos.z,"time",1,"delay",0.9));
	iTween.MoveTo(unlockgunslevels.gameObject, iTween.Hash("x",unlockgunslevelspos.x,"y",unlockgunslevelspos.y,"z",unlockgunslevelspos.z,"time",1,"delay",0.5));
		
      iTween.MoveTo(Buy1.gameObject, iTween.Hash("x",Buy1pos.x,"y",Buy1pos.y,"z",Buy1pos.z,"time",1,"delay",1.4));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x",Buy2pos.x,"y",Buy2pos.y,"z",Buy2pos.z,"time",1,"delay",1.6));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x",Buy3pos.x,"y",Buy3pos.y,"z",Buy3pos.z,"time",1,"delay",1.8));
		iTween.MoveTo(Exit_BT.gameObject, iTween.Hash("x",Exit_BTpos.x,"y",Exit_BTpos.y,"z",Exit_BTpos.z,"time",1,"delay",2));
			
		//Check For Locks
		checkLocks();
		
		//*** Google PlayStore purchasing ****
		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
		// Billing is initialised before the handlers are attached and before the inventory query
		// at the end of Start. The query result arrives through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.init(publicKey);
	
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		purchasing = false;
		
		// These three product IDs must match the strings compared in the callbacks and sent by
		// MovingControls; purchaseFailedEvent rebuilds the same array.
		string[] skus = new string[] { "com.calvivia.jurassichunt3d.noads", "com.calvivia.jurassichunt3d.unlockallguns", "com.calvivia.jurassichunt3d.unlockalllevelsandguns"};

		GoogleIAB.queryInventory( skus );
	
	}

	/// <summary>
	/// Hides buy buttons from saved PlayerPrefs alone: Buy1 when NoAds is "true", Buy2 when all
	/// five gun keys are "true", and Buy3 when those five are true and LevelsUnlocked is at least
	/// 10. A missing key reads as "" or 0, so its button stays shown. This method only deactivates
	/// buttons and never shows them again.
	/// </summary>
	private void checkLocks(){
		
		if(PlayerPrefs.GetString(gameEnum.NoAds) == "true" && Buy1){
			Buy1.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetString (gameEnum.GunNumber1)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber2)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber3)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber4)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber5)=="true" ){
			Buy2.gameObject.SetActive(false);

		}
		
		
		// Buy3 needs the same five gun keys plus LevelsUnlocked >= 10, so writing exactly 10, as
		// the purchase handlers do, is enough to hide it.
		if(PlayerPrefs.GetString (gameEnum.GunNumber1)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber2)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber3)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber4)=="true" && 
		   PlayerPrefs.GetString (gameEnum.GunNumber5)=="true" && 
		   PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 10){
			Buy3.gameObject.SetActive(false);
		}
		
	}
	
	
	/// <summary>
	/// Called by the billing plugin when a purchase completes. It clears purchasing, writes the
	/// unlocks for the matching product ID, hides that product's button and then runs checkLocks,
	/// which can hide more. For example, buying unlockalllevelsandguns sets all five gun keys, so
	/// checkLocks hides Buy2 as well.
	/// </summary>
	private void purchaseSucceededEvent( GooglePurchase purchase )
{
	purchasing = false;

	if(purchase.productId == "com.calvivia.jurassichunt3d.noads"){
		PlayerPrefs.SetString(gameEnum.NoAds,"true");
		  Buy1.gameObject.SetActive(false);
		}
	if(purchase.productId == "com.calvivia.jurassichunt3d.unlockallguns"){
		PlayerPrefs.SetString (gameEnum.GunNumber1, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber2, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber3, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber4, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber5, "true");
		  Buy2.gameObject.SetActive(false);
	}
	if(purchase.productId == "com.calvivia.jurassichunt3d.unlockalllevelsandguns"){
		PlayerPrefs.SetString (gameEnum.GunNumber1, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber2, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber3, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber4, "true");
		PlayerPrefs.SetString (gameEnum.GunNumber5, "true");
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
		  Buy3.gameObject.SetActive(false);
	}
	
		checkLocks();

}


/// <summary>
/// A failed purchase clears purchasing and queries the inventory again, so items the account
/// already owns are still restored through queryInventorySucceededEvent.
/// </summary>
void purchaseFailedEvent( string error )
{
	purchasing = false;
		
		string[] skus = new string[] { "com.calvivia.jurassichunt3d.noads", "com.calvivia.jurassichunt3d.unlockallguns", "com.calvivia.jurassichunt3d.unlockalllevelsandguns"};
			
		GoogleIAB.queryInventory( skus );

}


	/// <summary>
	/// Empty: after a failed query, the buttons keep the state checkLocks gave them in Start.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}

	/// <summary>
	/// Copies the purchases Google Play reports into PlayerPrefs, setting the same keys as
	/// purchaseSucceededEvent. The noads branch only writes the key and leaves hiding Buy1 to the
	/// checkLocks call after the loop. With an empty purchases list nothing is written, but
	/// checkLocks still runs.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{

Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		foreach(GooglePurchase purchase  in purchases){

		if(purchase.productId == "com.calvivia.jurassichunt3d.noads"){
				PlayerPrefs.SetString (gameEnum.NoAds, "true");
		
		}

		if(purchase.productId == "com.calvivia.jurassichunt3d.unlockallguns"){
			PlayerPrefs.SetString (gameEnum.GunNumber1, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber2, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber3, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber4, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber5, "true");
			Buy2.gameObject.SetActive(false);
		}
		if(purchase.productId == "com.calvivia.jurassichunt3d.unlockalllevelsandguns"){
			PlayerPrefs.SetString (gameEnum.GunNumber1, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber2, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber3, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber4, "true");
			PlayerPrefs.SetString (gameEnum.GunNumber5, "true");
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
			Buy3.gameObject.SetActive(false);
		}
		}
		checkLocks();
		
	}
	
	
	
	/// <summary>
	/// Clicks are not handled at all while WebViewTest.ismoreGamesShowing is true.
	/// </summary>
	void Update () {
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing){
			
			MovingControls(Input.mousePosition);
			
		}
		
		
	}

	/// <summary>
	/// Tests the click point in pixels against each button's screen rect; a hit on an inactive
	/// button is ignored. Buy1 is tested first and sets purchasing, so one click can start at most
	/// one purchase even if rects overlap. The exit branch does not return, so the purchase checks
	/// still run in the same call.
	/// </summary>
	void MovingControls(Vector2  position)
	{
		if (Exit_BT.GetScreenRect().Contains(position) && Exit_BT.gameObject.activeInHierarchy) {
		
			Application.LoadLevel("Menu");
			
		}
		
		if (Buy1.GetScreenRect ().Contains (position) && purchasing == false && Buy1.gameObject.activeInHierarchy) {

			// The second argument is the developer payload handed to the plugin. The result
			// arrives later in purchaseSucceededEvent or purchaseFailedEvent.
			GoogleIAB.purchaseProduct("com.calvivia.jurassichunt3d.noads","payload that gets stored and returned");
			purchasing=true;
			
		}
		
		if (Buy2.GetScreenRect ().Contains (position) && purchasing == false && Buy2.gameObject.activeInHierarchy) {
			GoogleIAB.purchaseProduct("com.calvivia.jurassichunt3d.unlockallguns","payload that gets stored and returned");
			purchasing=true;
			
		}
		
		if (Buy3.GetScreenRect ().Contains (position) && purchasing == false && Buy3.gameObject.activeInHierarchy) {
			GoogleIAB.purchaseProduct("com.calvivia.jurassichunt3d.unlockalllevelsandguns","payload that gets stored and returned");
			purchasing=true;
		
		}
	
	}
}
