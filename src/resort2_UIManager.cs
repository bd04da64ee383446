using System.Collections;
using UnityEngine;

/// <summary>
/// The level's course on the gameplay screen: the countdown of resort2_Level_manager.level_time
/// with the money collected against the target, and the end of the level, complete or failed.
/// </summary>
public class resort2_UIManager : MonoBehaviour {
	public static int customer_leftAfterTime;
	public static bool customer_stopped_fail_level;
	public static bool customer_stopped;

	public UILabel time_label, money_label, amount_label;
	public GameObject complete_panel, failed_panel;
	public int time_left;
	public bool level_won;
	private bool level_over;
	private resort2_Level_manager LMR;
	private resort2_player ps_obj;

	void Start () {
		customer_leftAfterTime = 0;
		customer_stopped_fail_level = false;
		customer_stopped = false;
		LMR = GameObject.Find ("customer_manager").GetComponent<resort2_Level_manager> ();
		ps_obj = GameObject.Find ("Player").GetComponent<resort2_player> ();
		time_left = LMR.level_time;
		complete_panel.SetActive (false);
		failed_panel.SetActive (false);
		amount_label.gameObject.SetActive (false);
		StartCoroutine ("count_down");
	}

	void Update () {
		time_label.text = (time_left / 60) + ":" + (time_left % 60).ToString ("00");
		money_label.text = ps_obj.player_collect_money + " / " + LMR.level_target;
	}

	IEnumerator count_down () {
		while (time_left > 0) {
			yield return new WaitForSeconds (1f);
			time_left--;
		}
		// Time is up: no more guests come, and the level ends when the last one inside has left.
		resort2_customer_manager.isTimeOut = true;
		customer_leftAfterTime = 0;
		for (int i = 1; i <= resort2_customer_manager.customer_total; i++) {
			GameObject guest = GameObject.Find ("cust" + i);
			if (guest != null && guest.tag != "empty") {
				customer_leftAfterTime++;
			}
		}
		if (customer_leftAfterTime == 0) {
			customer_stopped_fail_level = true;
			customer_stopped = true;
			stop_timer ();
		}
	}

	public void counter_amount_anim (int amount, string room_name) {
		amount_label.text = "+" + amount;
		amount_label.transform.position = GameObject.Find (room_name).transform.position;
		amount_label.gameObject.SetActive (true);
		StopCoroutine ("hide_amount");
		StartCoroutine ("hide_amount");
	}

	IEnumerator hide_amount () {
		yield return new WaitForSeconds (1f);
		amount_label.gameObject.SetActive (false);
	}

	// Every guest of the level has left: the target decides.
	public void comp_level_category () {
		StopCoroutine ("count_down");
		if (level_over) {
			return;
		}
		level_over = true;
		gamelogic_engine.show_fulladscounter++;
		int level = home_script.mode4_level_no;
		int money = ps_obj.player_collect_money;
		if (money < LMR.level_target) {
			failed_panel.SetActive (true);
			return;
		}
		level_won = true;
		PlayerPrefs.SetInt ("Total_money", PlayerPrefs.GetInt ("Total_money") + money + resort2_customer_manager.bonus_amount);
		bool[] unlocked = PlayerPrefsX.GetBoolArray ("mode4_level_unlock_key");
		if (level < unlocked.Length) {
			unlocked [level] = true;
			PlayerPrefsX.SetBoolArray ("mode4_level_unlock_key", unlocked);
		}
		// One star at the target, two halfway from the target to max_money, three at max_money.
		int stars = money >= LMR.max_money ? 3 : money >= (LMR.level_target + LMR.max_money) / 2 ? 2 : 1;
		int[] star_count = PlayerPrefsX.GetIntArray ("mode4_level_star_key");
		if (level >= 1 && level <= star_count.Length && star_count [level - 1] < stars) {
			star_count [level - 1] = stars;
			PlayerPrefsX.SetIntArray ("mode4_level_star_key", star_count);
		}
		complete_panel.SetActive (true);
	}

	public void stop_timer () {
		StopCoroutine ("count_down");
		if (customer_stopped_fail_level && !level_over) {
			level_over = true;
			gamelogic_engine.show_fulladscounter++;
			failed_panel.SetActive (true);
		}
	}

	// The panels' button: back to the upgrade screen, of the next level after a win.
	void back_to_upgrade () {
		if (level_won && home_script.mode4_level_no < 50) {
			home_script.mode4_level_no++;
		}
		Application.LoadLevel ("resort2_upgrade");
	}
}
