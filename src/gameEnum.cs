/*
 * Holds the PlayerPrefs key names that Store and other scripts use. The string values are the keys
 * actually saved, so changing one leaves earlier saved data under the old key.
 */
using UnityEngine;


public class gameEnum : MonoBehaviour {

	public gameEnum() {
		
	}



	//Use this for initialization
	void Start () {
	
	}

public static string totmoney = "totmoney";

	public static string LevelsUnlocked = "LevelsUnlocked1";
	
	public static string GunNumber1 = "bike1data11";
	public static string GunNumber2= "bike2data21";
	public static string GunNumber3 = "bike3data31";
	public static string GunNumber4 = "bike4data41";
	public static string GunNumber5 = "bike4data51";
	
	public static string NoAds = "NoAds";
	
	public static string gplusclicked = "gplus";
	
}
