/*
 * A food counter in the second resort: it reads its upgrade tier, shows the matching model, loads
 * its stats and queues itself for the player when clicked. Awake seeds the tier key before Start
 * reads it. Stats come from resort2_counter_details through reflection: food_name plus "_fn" names
 * the method, so food_name "Food3" calls Food3_fn. Health is entry 1 of the list that method
 * fills.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

public class resort2_food_counter : MonoBehaviour {
	
	public int counter_number;
	public int max_health;
	public int health;
	private string food_counter_name;
	private resort2_player player_obj;
	private resort2_wayPointHolder wphold;
	public string food_name = string.Empty;
	public int upgrade_value=1;
	public List<int>  get_counter_details = new List<int>();
	private resort2_counter_details rc_details;
	public string current_fn = string.Empty;

	void Awake () {
		// The key is seeded under the number in the object name, the number Start reads it by.
		counter_number = int.Parse (gameObject.name.Substring (4));
		if (!PlayerPrefs.HasKey ("resort2_Food" + counter_number + "_upgrade")) {
			PlayerPrefs.SetInt("resort2_Food" + counter_number + "_upgrade",1);
		}

	}

	void Start () {
		upgrade_value = PlayerPrefs.GetInt ("resort2_Food" + counter_number + "_upgrade");
		food_counter_name = gameObject.name;
		counter_number = int.Parse (food_counter_name.Substring (4));

	

		// Children upgrade1 to upgrade3 must exist; only the current tier's child is shown.
		for(int a=1;a<=3;a++){
			transform.FindChild("upgrade"+a).gameObject.SetActive(false);
		}
		transform.FindChild("upgrade"+PlayerPrefs.GetInt("resort2_Food" + counter_number + "_upgrade")).gameObject.SetActive(true);

		player_obj = GameObject.Find ("Player").GetComponent<resort2_player>();
		wphold = GameObject.Find ("WaypointsHolder").GetComponent<resort2_wayPointHolder> ();
		transform.FindChild ("orderNumber").gameObject.SetActive (false);
		transform.FindChild ("order_img").gameObject.SetActive (false);
		rc_details = new resort2_counter_details ();
		// The list goes in through an object array, and because it is a reference type the same
		// list receives the appended entries. Tier 2 fills [2, 4, 0, price], so max_health and
		// health both start at 4.
		rc_details.GetType().GetMethod (food_name + "_fn").Invoke (rc_details, new object[] {get_counter_details});
		max_health = get_counter_details [1];
		health = get_counter_details [1];
	}
		
	void OnMouseDown(){


		if (!player_obj.Food_counter_name_list.Contains(food_counter_name))
		{
			// During the level-1 tutorial, a click resumes time, hides the water-tap hint and
			// disables the Food6 collider.
			if (home_script.mode4_level_no == 1 && PlayerPrefsX.GetBool("isResortTutorial"))
			{
				Time.timeScale = 1;
				GameObject.Find("tutorial").transform.FindChild("tut_waterTap").gameObject.SetActive(false);
				GameObject.Find("floor_Counters/Food6").GetComponent<BoxCollider2D>().enabled = false;
			}
	
            player_obj.Food_counter_filling_list.Add(counter_number.ToString());
			transform.FindChild("orderNumber").gameObject.SetActive(true);
			transform.FindChild("order_img").gameObject.SetActive(true);
			transform.FindChild("orderNumber").GetComponent<TextMesh>().text = player_obj.Food_counter_filling_list.Count.ToString();
			player_obj.Food_counter_name_list.Add(food_counter_name);
			wphold.click_on_item();
		}
	}
}
