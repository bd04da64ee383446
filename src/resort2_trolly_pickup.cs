/*
 * Adds a luggage trolley to the player's pickup queue when it is clicked, showing its position in
 * the queue, and keeps each room from being queued twice.
 */
using UnityEngine;

public class resort2_trolly_pickup : MonoBehaviour 
{
	public int counter_number;
	public int room_no;
	public int trolly_no;
	private string counter_name;

	private resort2_player ps_obj;
	private resort2_wayPointHolder wphold;

	// Use this for initialization
	void Start () 
	{
		ps_obj = GameObject.Find ("Player").GetComponent <resort2_player> ();
		wphold = GameObject.Find ("WaypointsHolder").GetComponent <resort2_wayPointHolder> ();
		transform.FindChild ("orderNumber").gameObject.SetActive (false);
		transform.FindChild ("order_img").gameObject.SetActive (false);
	}

	void OnMouseDown()
	{
		// The guard is keyed on room_no, while the name list below stores counter_number.
		if(!ps_obj.trolly_carpet_select.Contains("lugg"+room_no.ToString()))
		{
			ps_obj.Food_counter_filling_list.Add (counter_number.ToString ());
			transform.FindChild ("orderNumber").gameObject.SetActive (true);
			transform.FindChild ("order_img").gameObject.SetActive (true);
			// The label is the queue length right after adding this item, which is its 1-based
			// place in the order.
			transform.FindChild ("orderNumber").GetComponent <TextMesh> ().text=(ps_obj.Food_counter_filling_list.Count).ToString ();
			ps_obj.Food_counter_name_list.Add("lugg"+counter_number);
			wphold.click_on_item();
			ps_obj.trolly_carpet_select.Add("lugg"+room_no.ToString());
		}
	}
}
