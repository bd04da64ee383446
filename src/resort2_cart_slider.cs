using UnityEngine;

/// <summary>
/// The player's cart panel. A guest that leaves while its bag is still owed takes the bag back.
/// </summary>
public class resort2_cart_slider : MonoBehaviour {

	public void reset_lagguage_ingame(int room_no){
		resort2_player ps_obj = GameObject.Find ("Player").GetComponent<resort2_player> ();
		Transform bag = GameObject.Find ("trolly_on_carpet").transform.FindChild ("lugg" + room_no);
		int index = ps_obj.cart_items.IndexOf ("lugg" + (7 + bag.GetComponent<resort2_trolly_pickup> ().trolly_no));
		if (index >= 0) {
			GameObject.Find ("WaypointsHolder").GetComponent<resort2_wayPointHolder> ().cart_remove (index);
			ps_obj.player_cart_empty = ps_obj.cart_items.Count == 0;
		} else {
			bag.gameObject.SetActive (false);
		}
		ps_obj.trolly_carpet_select.Remove ("lugg" + room_no);
	}
}
