using UnityEngine;

// Declared for the build; the walk itself comes with the guests issue.
public class resort2_waymover : MonoBehaviour {
	public bool suspended;
	public int previousWaypoint;
	public int currentWaypoint;
	public bool customer_StartMoving;
	public bool stop_next_bool;
	public bool reset_check_wait_on_enter;
}
