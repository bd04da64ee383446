using UnityEngine;

/// <summary>
/// Walks the player to the stop point of a trip, turning the player by direction, stands at the
/// end and tells resort2_wayPointHolder that it has arrived.
/// </summary>
public class resort2_wayPointMover : MonoBehaviour {
	public float movementSpeed;
	public Transform target;
	private resort2_player ps_obj;
	private int facing;

	void Start () {
		ps_obj = GetComponent<resort2_player> ();
	}

	public void move_to (Transform stop_point) {
		target = stop_point;
		facing = 0;
	}

	void Update () {
		if (target == null) {
			return;
		}
		Vector3 direction = target.position - transform.position;
		// 1 front, 2 front turned, 3 back, 4 back turned, as resort2_player.facing_val_save counts.
		int new_facing = direction.y < 0 ? (direction.x < 0 ? 1 : 2) : (direction.x < 0 ? 3 : 4);
		if (new_facing != facing && direction.magnitude > 0.01f) {
			facing = new_facing;
			switch (facing) {
			case 1:
				ps_obj.change_img_to_1 ();
				break;
			case 2:
				ps_obj.change_img_to_1_rotate ();
				break;
			case 3:
				ps_obj.change_img_to_2 ();
				break;
			case 4:
				ps_obj.change_img_to_2_rotate ();
				break;
			}
		}
		transform.position = Vector3.MoveTowards (transform.position, target.position, movementSpeed * Time.deltaTime);
		if (Vector3.Distance (transform.position, target.position) <= 0.01f) {
			target = null;
			switch (ps_obj.facing_val_save) {
			case 1:
				ps_obj.idle_stand_left_anim ();
				break;
			case 2:
				ps_obj.idle_stand_front_anim ();
				break;
			case 3:
				ps_obj.idle_stand_right_anim ();
				break;
			case 4:
				ps_obj.idle_stand_back_anim ();
				break;
			}
			GameObject.Find ("WaypointsHolder").GetComponent<resort2_wayPointHolder> ().reached_destination ();
		}
	}
}
