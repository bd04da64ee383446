using UnityEngine;

// Declared for the build; the trips come with the player-trips issue.
public class resort2_wayPointHolder : MonoBehaviour {
	public string destination_point_name = string.Empty;

	public void click_on_item(){
	}
}
