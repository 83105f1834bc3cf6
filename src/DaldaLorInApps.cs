/*
 * Grants rewards for completed Google purchases by matching the product id against the ordered SKU
 * list, then removing ads or writing unlock flags to PlayerPrefs.
 */
using UnityEngine;
public class DaldaLorInApps : MonoBehaviour
{
	public string[] allSkus;
	public string key;
	private static DaldaLorInApps _instance;
	public static DaldaLorInApps Instance
	{
		
		get
		{
			// Looked up in the scene on first access and cached; stays null if none exists.
			if(_instance==null)
			{
				_instance=FindObjectOfType(typeof (DaldaLorInApps)) as DaldaLorInApps;
			}
			return _instance;
		}
	}
	void Start () {
	
	}

	public void purchaseSucessEvent(GooglePurchase purchase){
		Debug.Log ("Purchased successfully");
		// The SKU's position picks the reward, so allSkus must keep this order and hold every
		// index reached.
		if (purchase.productId == allSkus [0]) {
			DaldaLorAdsManager.Instance.RemoveAds();				
		} else if (purchase.productId == allSkus [1]) {
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");
		} else if (purchase.productId == allSkus [2]) {
			
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "true");
			// Sets the level count to 10 rather than adding to it.
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);

		} else if (purchase.productId == allSkus [3] || purchase.productId == allSkus [4]) {
				
		} else if (purchase.productId == allSkus [5]) {
				

		}

	}

	
}
