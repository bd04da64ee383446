/*
 * A click queues this bin for the player: its counter_number joins the player's filling list, and
 * a badge shows its position in that list. The object's name is added to Food_counter_name_list,
 * and while it is there further clicks queue nothing.
 */
using UnityEngine;

public class resort2_dustbin : MonoBehaviour {

	public int counter_number;
	private string counter_name;
	private resort2_player player_obj;
	private resort2_wayPointHolder wphold;
	void Start () {
		counter_name = name;
		transform.FindChild ("orderNumber").gameObject.SetActive (false);
		transform.FindChild ("order_img").gameObject.SetActive (false);
		player_obj = GameObject.Find ("Player").GetComponent<resort2_player>();
		wphold = GameObject.Find ("WaypointsHolder").GetComponent<resort2_wayPointHolder> ();
	}
	

	void Update () {
	
	}
	
	void OnMouseDown(){
		if (!player_obj.Food_counter_name_list.Contains(counter_name))
		{
			player_obj.Food_counter_filling_list.Add(counter_number.ToString());
			transform.FindChild("orderNumber").gameObject.SetActive(true);
			transform.FindChild("order_img").gameObject.SetActive(true);
			transform.FindChild("orderNumber").GetComponent<TextMesh>().text = player_obj.Food_counter_filling_list.Count.ToString();
			player_obj.Food_counter_name_list.Add(counter_name);
			wphold.click_on_item();
		}
	}
}
