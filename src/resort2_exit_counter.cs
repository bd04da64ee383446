/*
 * An exit-counter click target that queues itself for the player the same way the food counters
 * do, unless a cashier is active. counter_number is the integer after the first four characters of
 * the object name, so that part of the name must be numeric.
 */
using UnityEngine;

public class resort2_exit_counter : MonoBehaviour {

	public string food_name = string.Empty;
	public int counter_number;
	private string food_counter_name;
	public GameObject cashier;
	private resort2_player player_obj;
	private resort2_wayPointHolder wphold;
	void Start () {
		food_counter_name = gameObject.name;
		counter_number = int.Parse (food_counter_name.Substring (4));
		player_obj = GameObject.Find ("Player").GetComponent<resort2_player>();
		wphold = GameObject.Find ("WaypointsHolder").GetComponent<resort2_wayPointHolder> ();
		transform.FindChild ("orderNumber").gameObject.SetActive (false);
		transform.FindChild ("order_img").gameObject.SetActive (false);
		// With a cashier, the collider is off, so clicks never reach OnMouseDown; payment then
		// runs through the customer manager's cashier coroutine.
		if (StoreManagerScript.is_Cashier)
		{
			cashier.SetActive(true);
			GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		{
			cashier.SetActive(false);
			GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	void OnMouseDown(){
		if (!player_obj.Food_counter_name_list.Contains(food_counter_name))
		{
			player_obj.Food_counter_filling_list.Add(counter_number.ToString());
			transform.FindChild("orderNumber").gameObject.SetActive(true);
			transform.FindChild("order_img").gameObject.SetActive(true);
			transform.FindChild("orderNumber").GetComponent<TextMesh>().text = player_obj.Food_counter_filling_list.Count.ToString();
			player_obj.Food_counter_name_list.Add(food_counter_name);
			wphold.click_on_item();
		}
	}
}
