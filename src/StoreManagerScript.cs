using UnityEngine;

/// <summary>
/// Purchase flags. Nothing in this code buys them, so they stay false unless set by a purchase.
/// </summary>
public class StoreManagerScript : MonoBehaviour
{
	public static bool isRemoveAds;
	public static bool isInterestialAds;
	public static bool is_Cashier;
}
