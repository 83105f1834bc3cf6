// Stand-in for the ad service: it shows no ads and records only that they were removed.
using UnityEngine;

public class DaldaLorAdsManager : MonoBehaviour
{
	public bool adsRemoved;

	public static DaldaLorAdsManager Instance
	{
		get { return FindObjectOfType(typeof(DaldaLorAdsManager)) as DaldaLorAdsManager; }
	}

	public void RemoveAds ()
	{
		adsRemoved = true;
	}
}
