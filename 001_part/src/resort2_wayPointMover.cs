using UnityEngine;

// Declared for the build; the walk comes with the player-trips issue.
public class resort2_wayPointMover : MonoBehaviour {
	public float movementSpeed;
}
