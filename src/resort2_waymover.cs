using UnityEngine;

/// <summary>
/// Walks a guest along the waypoints its resort2_wayHolder sets, turning it by direction, and
/// acts on where the walk ended: the holder builds every walk, so the last point's name tells.
/// </summary>
public class resort2_waymover : MonoBehaviour {
	public float speed = 3f;
	public bool suspended;
	public int previousWaypoint;
	public int currentWaypoint;
	public bool customer_StartMoving;
	public bool stop_next_bool;
	public bool reset_check_wait_on_enter;
	private int facing;
	private resort2_wayHolder holder;
	private resort2_customer customer;
	private resort2_customer_manager cust_manage_obj;
	private resort2_player ps_obj;

	void Start () {
		holder = GetComponent<resort2_wayHolder> ();
		customer = GetComponent<resort2_customer> ();
		cust_manage_obj = GameObject.Find ("customer_manager").GetComponent<resort2_customer_manager> ();
		ps_obj = GameObject.Find ("Player").GetComponent<resort2_player> ();
	}

	void Update () {
		// A walk that move_cust_to_room starts ends the reception wait: from here on the guest's
		// bars are room bars.
		if (holder.move_to_room && holder.move_to_reception) {
			holder.move_to_reception = false;
			holder.reception_bar_bool = true;
			customer.img_go.GetComponent<Animator> ().enabled = true;
		}
		if (customer_StartMoving && !suspended && holder.waypoints != null && holder.waypoints.Count > 0) {
			walk ();
		}
		// The head of the reception queue asks the player for a room while one is free, and
		// again whenever the queue changes. A guest that leaves the queue without a room takes its
		// prompt down.
		bool head = cust_manage_obj.customer_onreception.Count > 0 && cust_manage_obj.customer_onreception [0] == name;
		if (reset_check_wait_on_enter) {
			reset_check_wait_on_enter = false;
			if (head) {
				ask_for_room ();
			}
		} else if (head && !ps_obj.room_black_screen.activeSelf && ps_obj.empty_room_count () > 0) {
			ask_for_room ();
		} else if (!head && ps_obj.room_black_screen.activeSelf && ps_obj.room_req_customer == name) {
			ps_obj.room_black_screen.SetActive (false);
			ps_obj.rooms_touch_layer ();
		}
	}

	void ask_for_room () {
		ps_obj.room_req_customer = name;
		ps_obj.checking_rooms_empty ();
	}

	void walk () {
		if (currentWaypoint >= holder.waypoints.Count) {
			currentWaypoint = holder.waypoints.Count - 1;
		}
		Vector3 target = holder.waypoints [currentWaypoint].transform.position;
		turn (target - transform.position);
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, target) > 0.01f) {
			return;
		}
		string point_name = holder.waypoints [currentWaypoint].name;
		previousWaypoint = currentWaypoint;
		currentWaypoint++;
		// The checkout walk of pay_add_bar_wait stops at "way move", the end of the checkout line.
		if (point_name == "way move" && !holder.end_customer) {
			customer_StartMoving = false;
			cust_manage_obj.customer_onexit_counter.Add (gameObject);
			cust_manage_obj.StopCoroutine ("queue_update");
			cust_manage_obj.StartCoroutine ("queue_update");
		} else if (currentWaypoint >= holder.waypoints.Count) {
			customer_StartMoving = false;
			facing = 0;
			arrived (point_name);
		}
	}

	// 1 front, 2 front turned, 3 back, 4 back turned; only a change of direction turns the guest.
	void turn (Vector3 direction) {
		int new_facing = direction.y < 0 ? (direction.x > 0 ? 1 : 2) : (direction.x > 0 ? 3 : 4);
		if (new_facing == facing) {
			return;
		}
		facing = new_facing;
		switch (facing) {
		case 1:
			customer.change_img_to_1 ();
			break;
		case 2:
			customer.change_img_to_1_rotate ();
			break;
		case 3:
			customer.change_img_to_2 ();
			break;
		case 4:
			customer.change_img_to_2_rotate ();
			break;
		}
	}

	void arrived (string point_name) {
		if (holder.end_customer) {
			if (point_name == "way 0_6" || point_name == "way 0_3") {
				Destroy (gameObject);
			}
		} else if (point_name == "way 0") {
			// A child guest waits at reception for its parent.
			if (holder.customer_parent == null && holder.move_to_reception) {
				cust_manage_obj.customer_onreception.Add (name);
				SendMessage ("reset_customer_queue_onreception");
				holder.add_wait_on_reception ();
			}
		} else if (point_name == "way 30" || point_name == "way 31") {
			transform.FindChild ("sitting_anim").gameObject.SetActive (true);
			transform.FindChild ("img").gameObject.SetActive (false);
			holder.cust_next_request ();
		} else if (point_name.StartsWith ("way ") && point_name.Length == 6 && char.IsDigit (point_name [4]) && char.IsDigit (point_name [5])) {
			holder.iscust_in_room = true;
			customer.idle_wait_front_anim ();
			holder.cust_next_request ();
		}
	}
}
