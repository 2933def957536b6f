// Stand-in for the ad network's manager: no ad network is reachable here, so no ad is ever due.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public bool OnCheckAds ()
	{
		return false;
	}
}
