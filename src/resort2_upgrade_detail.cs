/*
 * Drives one upgradable counter in the upgrade scene. Start reads its saved level from the key
 * "resort2_"+counter_name+"_upgrade", creating it at 1 if absent. It then shows that level's
 * visual and prices the next level. A click opens a prompt on the resort2_upgrade_ui found under
 * "UI Root": the buy prompt while no timer runs, the finish-now prompt while one does, and a short
 * "already" animation once the level reaches max_upgrade. While a countdown runs, resort2_store
 * sets timer_on, min_remaining and current_upgrade from outside. When it finishes, the store calls
 * show_effect and set_updated_counter.
 */
using UnityEngine;
using System.Collections;

public class resort2_upgrade_detail : MonoBehaviour 
{
	public string counter_name;
	public int max_upgrade;
	public int current_upgrade;
	/// <summary>
	/// Stays 1 until Start parses the object name. It is the number sent to the prompt functions.
	/// </summary>
	private int counter_no = 1;

	private GameObject ui_root;

	/// <summary>
	/// Written every tick by resort2_store. OnMouseDown reads it to choose between the buy prompt
	/// and the finish-now prompt.
	/// </summary>
	public bool timer_on;
	public int min_remaining;

	private int upgrade_amount;
	private int gems_amount;

	public Sprite yellow_bar;
	public Sprite yellow_bar2;
	public Sprite yellow_bar3;
	public Sprite yellow_bar4;

	public Sprite green_bar;
	public Sprite green_bar2;
	public Sprite green_bar3;
	public Sprite green_bar4;

	/// <summary>
	/// The price switch reads entries 0 to 3, so both arrays need at least four entries to reach
	/// level 5.
	/// </summary>
	public int[] upgrade_amount_arr=new int[4];
	public int[] gems_arr=new int[4];

	// Use this for initialization
	void Start () 
	{
		if(!PlayerPrefs.HasKey ("resort2_"+counter_name+"_upgrade"))
		{
			PlayerPrefs.SetInt ("resort2_"+counter_name+"_upgrade", 1);
		}
		current_upgrade = PlayerPrefs.GetInt ("resort2_"+counter_name+"_upgrade");
		// The object name must hold a number from the eighth character on, e.g. "counter12" gives
		// 12; otherwise int.Parse throws.
		counter_no = int.Parse (name.Substring (7));
		update_img_set ();
		// OnMouseDown uses this cached reference, so a "UI Root" object with resort2_upgrade_ui
		// must be in the scene.
		ui_root = GameObject.Find ("UI Root");
		upgrade_amount_set ();
	}

	public void upgrade_amount_set()
	{
		// The next levels 2 to 5 take their price and gem cost from entries 0 to 3; past that the
		// previous values stay.
		switch(current_upgrade+1)
		{
		case 2:upgrade_amount=upgrade_amount_arr[0];
			gems_amount=gems_arr[0];
			break;
		case 3:upgrade_amount=upgrade_amount_arr[1];
			gems_amount=gems_arr[1];
			break;
		case 4:upgrade_amount=upgrade_amount_arr[2];
			gems_amount=gems_arr[2];
			break;
		case 5:upgrade_amount=upgrade_amount_arr[3];
			gems_amount=gems_arr[3];
			break;
		}
		// Money is read only when this runs, so the bar colour does not change on its own if
		// Total_money changes later. For example, with max_upgrade 5 and current_upgrade 5, the
		// bars are left alone and only the tick is shown.
		if(current_upgrade<max_upgrade)
		{
			// Green bars mean the player can afford the upgrade now; yellow means not enough
			// money.
			if(upgrade_amount<=PlayerPrefs.GetInt ("Total_money"))
			{
				transform.FindChild ("upgrade_anim/New Sprite1").GetComponent <SpriteRenderer> ().sprite=green_bar;
				transform.FindChild ("upgrade_anim/New Sprite2").GetComponent <SpriteRenderer> ().sprite=green_bar2;
				transform.FindChild ("upgrade_anim/New Sprite3").GetComponent <SpriteRenderer> ().sprite=green_bar3;
				transform.FindChild ("upgrade_anim/New Sprite4").GetComponent <SpriteRenderer> ().sprite=green_bar4;
				transform.FindChild ("upgrade_anim").gameObject.SetActive (true);
			}
			else
			{

				transform.FindChild ("upgrade_anim/New Sprite1").GetComponent <SpriteRenderer> ().sprite=yellow_bar;
				transform.FindChild ("upgrade_anim/New Sprite2").GetComponent <SpriteRenderer> ().sprite=yellow_bar2;
				transform.FindChild ("upgrade_anim/New Sprite3").GetComponent <SpriteRenderer> ().sprite=yellow_bar3;
				transform.FindChild ("upgrade_anim/New Sprite4").GetComponent <SpriteRenderer> ().sprite=yellow_bar4;
				transform.FindChild ("upgrade_anim").gameObject.SetActive (true);
			}
		}
		else
		{
			transform.FindChild ("tick").gameObject.SetActive (true);
		}
	}

	public void update_img_set()
	{

		for(int a=1;a<=max_upgrade;a++)
		{
			// A counter may leave out some level visuals, as in set_updated_counter.
			if (transform.FindChild ("upgrade"+a) != null) {
				transform.FindChild ("upgrade"+a).gameObject.SetActive (false);
			}
		}
		if (transform.FindChild ("upgrade"+current_upgrade) != null) {
			transform.FindChild ("upgrade"+current_upgrade).gameObject.SetActive (true);
		}
	}

	IEnumerator upgrade_tut()
	{
		yield return new WaitForSeconds (0.4f);
		StopCoroutine ("upgrade_tut");
	}

	void OnMouseDown()
	{
		// Only a counter below max level opens a prompt; timer_on then picks which one.
		if (current_upgrade < max_upgrade) {
			////////print normal prompt
			if (!timer_on) {
				// Food counters pass true as the last argument, and this is the only difference
				// between the two calls.
				if (counter_name.Contains ("Food")) {
					ui_root.GetComponent <resort2_upgrade_ui> ().set_details_in_prompt (upgrade_amount, counter_no, max_upgrade, current_upgrade, gems_amount,true);
				} else {
					ui_root.GetComponent <resort2_upgrade_ui> ().set_details_in_prompt (upgrade_amount, counter_no, max_upgrade, current_upgrade, gems_amount,false);
				}
			}
			////////print finish now prompt
			else {
				ui_root.GetComponent <resort2_upgrade_ui> ().finish_now_fn (current_upgrade, counter_no);
			}
		} else {
			transform.FindChild ("already_anim/anim1").gameObject.SetActive (true);
			transform.FindChild ("already_anim/anim2").gameObject.SetActive (true);
			// Hides both animation objects after 3 seconds. Each click at max level starts another
			// such coroutine.
			StartCoroutine("false_already_anim");
		}
	}

	IEnumerator false_already_anim()
	{
		yield return new WaitForSeconds (3f);
		transform.FindChild ("already_anim/anim1").gameObject.SetActive (false);
		transform.FindChild ("already_anim/anim2").gameObject.SetActive (false);
	}

	public void set_updated_counter()
	{
		// Writes the same per-item key the store writes on finish, so the two stay the same.
		PlayerPrefs.SetInt ("resort2_"+counter_name+"_upgrade",current_upgrade);
		for(int a=1;a<=max_upgrade;a++)
		{
			// Null checks let counters leave out some level visuals without failing.
			if (transform.FindChild ("upgrade"+a) != null) {
				transform.FindChild ("upgrade"+a).gameObject.SetActive (false);
			}
		}
		if (transform.FindChild ("upgrade"+current_upgrade) != null) {
			transform.FindChild ("upgrade"+current_upgrade).gameObject.SetActive (true);
		}
		// The tick is only ever turned on here and in upgrade_amount_set, never off.
		if(current_upgrade>=max_upgrade)
		{
			transform.FindChild ("tick").gameObject.SetActive (true);
		}
	}

	public void show_effect()
	{
		// The static sound flag is set even when the counter has no particle child.
		SoundHandler.isupgrade_item = true;
		if(transform.FindChild("upgrade_effect_particle")!=null)
		{
			StartCoroutine ("upgrade_effect_particle_anim");
		}
	}

	IEnumerator upgrade_effect_particle_anim()
	{
		// The particle object stays active for half a second and is then hidden.
		transform.FindChild ("upgrade_effect_particle").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.FindChild ("upgrade_effect_particle").gameObject.SetActive (false);
	}

}
