using UnityEngine;

/// <summary>
/// Opens the "not enough" panels of the upgrade screen when coins or gems are short; the
/// upgrade screen's close_enough_coin and close_enough_gems hide them again.
/// </summary>
public class inAppScript : MonoBehaviour
{
	public void moneyBuy_fn_call()
	{
		GameObject.Find("UI Root").transform.FindChild("no_enough_coins").gameObject.SetActive(true);
	}

	public void gemsBuy_fun_call()
	{
		GameObject.Find("UI Root").transform.FindChild("no_enough_gems").gameObject.SetActive(true);
	}
}
