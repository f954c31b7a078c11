/*
 * Holds the billing key and SKU list on a scene object that is found lazily as a singleton, and
 * maps each consumed purchase to its reward. The SKU's position in allSkus selects the reward, so
 * the inspector order of allSkus must match the branches below.
 */
using UnityEngine;

public class MTSInApps : MonoBehaviour
{
	private static MTSInApps _instance;
	public string[] allSkus;
	public string key;

	public static MTSInApps Instance
	{
		get
		{
			if (_instance == null) {
				// The result is cached after the first lookup, and the property returns null while
				// no MTSInApps exists in the scene.
				_instance = (MTSInApps)FindObjectOfType(typeof(MTSInApps));
			}
			return _instance;
		}
	}
	 

	public void purchaseSucessEvent(GooglePurchase purchase)
	 { 
		Debug.Log("Purchased successfully");

		// Indices 0 to 8 are checked in order, so allSkus needs nine entries unless an earlier
		// index matches. For example, a productId equal to allSkus[2] adds 75000 to _scoreVal and
		// saves the new total.
		if(purchase.productId == allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		else if(purchase.productId ==allSkus[1])
		{
			StaticVariables._scoreVal += 30000;
			PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		}
		else if(purchase.productId ==allSkus[2])
		{
			StaticVariables._scoreVal += 75000;
			PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		}
		else if(purchase.productId ==allSkus[3])
		{
			StaticVariables._scoreVal += 125000;
			PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		}
		else if(purchase.productId ==allSkus[4])
		{
			StaticVariables._scoreVal += 420000;
			PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		}
		else if(purchase.productId ==allSkus[5])
		{
			StaticVariables._scoreVal += 750000;
			PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		}
		else if(purchase.productId ==allSkus[6])
		{
			PlayerPrefs.SetInt("UnlockedLevels",15);
			PlayerPrefs.SetInt("UnlockedLevels1",15);
			PlayerPrefs.SetInt("UnlockedLevels2",15);
			StaticVariables._unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
			StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1");
			StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2");
		}
		else if(purchase.productId ==allSkus[7])
		{
			PlayerPrefs.SetString("UnlockedGuns","1_1_1_1_1_1");
			StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns");
		}
		else if(purchase.productId ==allSkus[8])
		{

		}
	}
}
