/*
 * Shows a one-time notice panel when the player's level matches one of a fixed set of levels,
 * recording in PlayerPrefs that each notice has been shown.
 */
using UnityEngine;

public class resort2_store_notifyChk : MonoBehaviour 
{
	public GameObject notify_panel;
	public Sprite[] all_img;

	/// <summary>
	/// Levels that trigger a notice; all_img is indexed the same way, so it needs at least ten
	/// sprites.
	/// </summary>
	private int[] level_chk=new int[]{6,11,13,17,23,25,28,31,36,40};
	// Use this for initialization
	void Start () 
	{
		notify_panel.SetActive (false);
		for(int i=0;i<level_chk.Length;i++)
		{
			if(!PlayerPrefs.HasKey("resort2_notification_"+level_chk[i]))
			{
				PlayerPrefsX.SetBool ("resort2_notification_"+level_chk[i], false);
			}
		}

		// Level 6 is marked as already shown on every start, so its notice never appears.
		PlayerPrefsX.SetBool ("resort2_notification_6", true);
	}

	public void chkForNotify()
	{
		for(int i=0;i<level_chk.Length;i++)
		{
			if(home_script.mode4_level_no==level_chk[i])
			{
				if(!PlayerPrefsX.GetBool("resort2_notification_"+level_chk[i]))
				{
					PlayerPrefsX.SetBool ("resort2_notification_"+level_chk[i], true);
					notify_panel.SetActive (true);
					notify_panel.transform.FindChild ("Panel/img").GetComponent <UI2DSprite> ().sprite2D=all_img[i];
					// Turns off counter colliders while the panel is open.
					GetComponent <resort2_upgrade_ui> ().set_counter_collider_false ();
				}
			}
		}
	}


}
