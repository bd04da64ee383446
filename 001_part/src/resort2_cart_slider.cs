using UnityEngine;

// Declared for the build; the cart comes with the player-trips issue.
public class resort2_cart_slider : MonoBehaviour {
	public void reset_lagguage_ingame(int room_no){
	}
}
