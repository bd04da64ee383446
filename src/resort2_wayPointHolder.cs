using UnityEngine;

/// <summary>
/// The player's trips. Every tap adds its stop number to resort2_player.Food_counter_filling_list
/// and its name to Food_counter_name_list; trips run in that order, to the child of this object
/// named by the number, and each ends with the tapped object's action.
/// </summary>
public class resort2_wayPointHolder : MonoBehaviour {
	public string destination_point_name = string.Empty;
	public string destination_item_name = string.Empty;
	private resort2_player ps_obj;

	void Start () {
		ps_obj = GameObject.Find ("Player").GetComponent<resort2_player> ();
	}

	public void click_on_item(){
		if (destination_point_name == string.Empty) {
			next_trip ();
		}
	}

	void next_trip () {
		if (ps_obj.Food_counter_filling_list.Count == 0) {
			destination_point_name = string.Empty;
			destination_item_name = string.Empty;
			return;
		}
		destination_point_name = ps_obj.Food_counter_filling_list [0];
		destination_item_name = ps_obj.Food_counter_name_list [0];
		ps_obj.Food_counter_filling_list.RemoveAt (0);
		ps_obj.Food_counter_name_list.RemoveAt (0);
		// The place the player is headed to shows no badge; the trips still queued count 1..n.
		GameObject item = item_object (destination_item_name);
		if (item != null) {
			item.transform.FindChild ("orderNumber").gameObject.SetActive (false);
			item.transform.FindChild ("order_img").gameObject.SetActive (false);
		}
		for (int i = 0; i < ps_obj.Food_counter_name_list.Count; i++) {
			GameObject queued = item_object (ps_obj.Food_counter_name_list [i]);
			if (queued != null) {
				queued.transform.FindChild ("orderNumber").GetComponent<TextMesh> ().text = (i + 1).ToString ();
			}
		}
		if (ps_obj.is_player_at_counter) {
			ps_obj.is_player_at_counter = false;
			ps_obj.bill_img.SetActive (false);
		}
		ps_obj.GetComponent<resort2_wayPointMover> ().move_to (transform.FindChild (destination_point_name));
	}

	// The object a queued name stands for; a bag is queued as "lugg" plus its stop number.
	GameObject item_object (string item_name) {
		if (item_name.StartsWith ("lugg")) {
			Transform carpet = GameObject.Find ("trolly_on_carpet").transform;
			for (int i = 0; i < carpet.childCount; i++) {
				if ("lugg" + carpet.GetChild (i).GetComponent<resort2_trolly_pickup> ().counter_number == item_name) {
					return carpet.GetChild (i).gameObject;
				}
			}
			return null;
		}
		return GameObject.Find (item_name);
	}

	public void reached_destination () {
		GameObject item = item_object (destination_item_name);
		if (item != null) {
			if (item.GetComponent<resort2_food_counter> () != null) {
				load_food (item.GetComponent<resort2_food_counter> ());
			} else if (item.GetComponent<resort2_trolly_pickup> () != null) {
				pick_luggage (item.GetComponent<resort2_trolly_pickup> ());
			} else if (item.GetComponent<resort2_rooms> () != null) {
				serve_room (item.GetComponent<resort2_rooms> ());
			} else if (item.GetComponent<resort2_sofa> () != null) {
				serve_guest (item.name == "sofa30" ? ps_obj.sofa1_request_customer : ps_obj.sofa2_request_customer);
			} else if (item.GetComponent<resort2_dustbin> () != null) {
				while (ps_obj.cart_items.Contains ("garbage")) {
					cart_remove (ps_obj.cart_items.IndexOf ("garbage"));
				}
			} else if (item.GetComponent<resort2_exit_counter> () != null) {
				at_exit_counter ();
			}
		}
		ps_obj.player_cart_empty = ps_obj.cart_items.Count == 0;
		destination_point_name = string.Empty;
		next_trip ();
	}

	bool cart_full () {
		if (ps_obj.Player_cart_health >= ps_obj.Player_cart_max_health) {
			ps_obj.hand_full_anim_play ();
			return true;
		}
		return false;
	}

	void cart_add (string item_name, int index_no) {
		ps_obj.cart_items.Add (item_name);
		ps_obj.item_index_no.Add (index_no);
		ps_obj.Player_cart_health = ps_obj.cart_items.Count;
	}

	public void cart_remove (int index) {
		ps_obj.cart_items.RemoveAt (index);
		ps_obj.item_index_no.RemoveAt (index);
		ps_obj.Player_cart_health = ps_obj.cart_items.Count;
	}

	// A counter gives at most its capacity (health) per visit, as far as the cart holds.
	void load_food (resort2_food_counter counter) {
		if (cart_full ()) {
			return;
		}
		for (int i = 0; i < counter.health && ps_obj.Player_cart_health < ps_obj.Player_cart_max_health; i++) {
			cart_add ("Food" + counter.counter_number, counter.counter_number);
		}
	}

	void pick_luggage (resort2_trolly_pickup bag) {
		ps_obj.trolly_carpet_select.Remove ("lugg" + bag.room_no);
		if (!bag.gameObject.activeSelf || cart_full ()) {
			return;
		}
		cart_add ("lugg" + (7 + bag.trolly_no), 7 + bag.trolly_no);
		bag.gameObject.SetActive (false);
	}

	void serve_room (resort2_rooms room) {
		if (room.garbage_in_room) {
			if (cart_full ()) {
				return;
			}
			cart_add ("garbage", 0);
			room.garbage_in_room = false;
			room.isroom_empty = true;
			room.transform.FindChild ("garbage").gameObject.SetActive (false);
			GameObject.Find ("customer_manager").GetComponent<resort2_customer_manager> ().isGenerateCustomer = true;
		} else if (room.room_customer != null && !room.room_customer.GetComponent<resort2_wayHolder> ().move_tosofa) {
			serve_guest (room.room_customer.name);
		}
	}

	// Hands over what the guest asks for when the cart holds it; food adds its price to the bill,
	// and what a couple's partner is served goes on the bill of the guest who took the room.
	void serve_guest (string customer_name) {
		GameObject guest = customer_name == string.Empty ? null : GameObject.Find (customer_name);
		if (guest == null || !guest.GetComponent<resort2_customer> ().requesting_item) {
			return;
		}
		string wanted = guest.GetComponent<resort2_customer> ().food_req_list [0];
		int index = ps_obj.cart_items.IndexOf (wanted);
		if (index < 0) {
			return;
		}
		cart_remove (index);
		resort2_wayHolder holder = guest.GetComponent<resort2_wayHolder> ();
		if (wanted.StartsWith ("Food")) {
			holder.total_money_given += GameObject.Find ("floor_Counters/" + wanted).GetComponent<resort2_food_counter> ().get_counter_details [3];
		}
		holder.remove_food_item_gen_next ();
		if (holder.customer_parent != null) {
			holder.customer_parent.GetComponent<resort2_wayHolder> ().total_money_given += holder.total_money_given;
			holder.total_money_given = 0;
		}
	}

	void at_exit_counter () {
		ps_obj.is_player_at_counter = true;
		ps_obj.stand_exit_counter_anim ();
		resort2_customer_manager cust_manage_obj = GameObject.Find ("customer_manager").GetComponent<resort2_customer_manager> ();
		if (cust_manage_obj.customer_onexit_counter.Count > 0 && cust_manage_obj.customer_onexit_counter [0].GetComponent<resort2_wayHolder> ().customer_pay_wait) {
			cust_manage_obj.customer_onexit_counter [0].GetComponent<resort2_wayHolder> ().player_collect_money ();
		}
	}
}
