using UnityEngine;

// Declared for the build; the level's course comes with the level-end issue.
public class resort2_UIManager : MonoBehaviour {
	public static int customer_leftAfterTime;
	public static bool customer_stopped_fail_level;
	public static bool customer_stopped;

	public void counter_amount_anim(int amount, string room_name){
	}

	public void comp_level_category(){
	}

	public void stop_timer(){
	}
}
