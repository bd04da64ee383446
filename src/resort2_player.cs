/*
 * Runs the player and their cart. Awake loads the saved cart upgrade level. Start fills speed and
 * cart capacity through resort2_counter_details, moves unbought rooms out of all_rooms and starts
 * customer generation on the customer manager. The facing and idle methods swap the cart sprite,
 * animator clip, cart sorting order and mirror scale together. resort2_rooms reads and writes the
 * shared room fields and food-counter lists here, and calls rooms_touch_layer after
 * checking_rooms_empty has opened room selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class resort2_player : MonoBehaviour
{
	public int player_collect_money;

	public int player_lost_money;

	public bool player_cart_empty;

	public int player_position;

	public GameObject[] player_child = new GameObject[8];

	public GameObject p_img;

	public GameObject bill_img;

	public Sprite cart1_front;

	public Sprite cart1_back;

	public Sprite cart2_front;

	public Sprite cart2_back;

	public Sprite cart3_front;

	public Sprite cart3_back;

	public GameObject player_cart;

	public bool is_cart_layer_freeze;

	public bool is_player_at_counter;

	/// <summary>
	/// resort2_rooms.OnMouseDown appends the clicked room's counter number here as a string, in
	/// click order, so the list acts as the cart's visit queue.
	/// </summary>
	public List<string> Food_counter_filling_list = new List<string>();

	/// <summary>
	/// Holds room object names alongside Food_counter_filling_list; resort2_rooms checks it so the
	/// same room is not queued twice.
	/// </summary>
	public List<string> Food_counter_name_list = new List<string>();

	/// <summary>
	/// Filled by the reflected call in Start; only indices 0 and 1 are read in this class.
	/// </summary>
	public List<string> Player_detail_list = new List<string>();

	public string facing_set;

	private resort2_counter_details fc_details;

	/// <summary>
	/// After Start this holds only bought rooms, and the room-selection methods below walk only
	/// this list.
	/// </summary>
	public List<GameObject> all_rooms = new List<GameObject>();

	/// <summary>
	/// Unbought rooms taken out of all_rooms in Start; they are only ever given the
	/// not_empty_screen cover.
	/// </summary>
	public List<GameObject> disable_room = new List<GameObject>();

	public GameObject room_black_screen;

	/// <summary>
	/// resort2_rooms sets this to the counter number of the room a guest is given, and uses it to
	/// find the matching "lugg" child on the carpet.
	/// </summary>
	public int room_no_allocate;

	/// <summary>
	/// Name of the guest GameObject waiting for a room; resort2_rooms looks it up with
	/// GameObject.Find, so it must match a live object's name.
	/// </summary>
	public string room_req_customer;

	public int Player_cart_health;

	public int Player_cart_max_health;

	public List<string> cart_items;

	public List<int> item_index_no;

	/// <summary>
	/// Levels 1 to 3 choose between the three cart sprite pairs in every facing method.
	/// </summary>
	private int player_upgrade = 1;

	public List<string> trolly_carpet_select = new List<string>();

	private resort2_customer_manager RCM;

	public GameObject hand_full_anim;

	public string sofa1_request_customer = string.Empty;

	public string sofa2_request_customer = string.Empty;

	public int facing_val_save = 1;

	/// <summary>
	/// Unity runs Awake before Start, so player_upgrade is already loaded when Start picks the
	/// first cart sprite; a missing key is first stored as 1.
	/// </summary>
	private void Awake()
	{
		if (!PlayerPrefs.HasKey("resort2_player_upgrade"))
		{
			PlayerPrefs.SetInt("resort2_player_upgrade", 1);
		}
		this.player_upgrade = PlayerPrefs.GetInt("resort2_player_upgrade");
	}

	private void Start()
	{
		// Requires a scene object named "customer_manager"; Find returns null otherwise and the
		// next line throws.
		this.RCM = GameObject.Find("customer_manager").GetComponent<resort2_customer_manager>();
		this.room_no_allocate = 0;
		this.room_req_customer = string.Empty;
		this.fc_details = new resort2_counter_details();
		// Calls the resort2_counter_details method named after this GameObject plus "_fn", so
		// renaming the object breaks the lookup.
		typeof(resort2_counter_details).GetMethod(base.gameObject.name + "_fn").Invoke(this.fc_details, new object[]
		{
			this.Player_detail_list
		});
		// Player_detail_list[0] is the movement speed and [1] is the cart maximum; both are
		// parsed, so non-numeric entries throw here.
		base.GetComponent<resort2_wayPointMover>().movementSpeed = float.Parse(this.Player_detail_list[0]);
		this.Player_cart_max_health = int.Parse(this.Player_detail_list[1]);
		this.player_cart_empty = true;
		this.Player_cart_health = 0;
		this.bill_img.SetActive(false);
		// Only upgrade levels 1 to 3 pick a sprite; any other saved value leaves the cart sprite
		// unchanged.
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_front;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_front;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_front;
			break;
		}
		// Unbought rooms move from all_rooms to disable_room; this must happen before
		// initial_customer is read.
		if (!PlayerPrefsX.GetBool("resort2_room14_buy"))
		{
			this.all_rooms.Remove(GameObject.Find("room14"));
			this.disable_room.Add(GameObject.Find("room14"));
		}
		if (!PlayerPrefsX.GetBool("resort2_room16_buy"))
		{
			this.all_rooms.Remove(GameObject.Find("room16"));
			this.disable_room.Add(GameObject.Find("room16"));
		}
		if (!PlayerPrefsX.GetBool("resort2_room18_buy"))
		{
			this.all_rooms.Remove(GameObject.Find("room18"));
			this.disable_room.Add(GameObject.Find("room18"));
		}
		if (!PlayerPrefsX.GetBool("resort2_room19_buy"))
		{
			this.all_rooms.Remove(GameObject.Find("room19"));
			this.disable_room.Add(GameObject.Find("room19"));
		}
		// The starting customer count equals the number of bought rooms left in all_rooms.
		this.RCM.initial_customer = this.all_rooms.Count;
		// The coroutine runs on this player component, so Unity stops it if this object is
		// deactivated or destroyed.
		base.StartCoroutine(this.RCM.gen_customer());
		// Matches the front cart sprite chosen above, so the saved facing agrees with what is
		// shown.
		this.facing_val_save = 1;
	}

	/// <summary>
	/// Facing 1 is front, 2 front mirrored, 3 back, 4 back mirrored; facing_val_save records which
	/// is current.
	/// </summary>
	public void change_img_to_1()
	{
		this.facing_val_save = 1;
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_front;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_front;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_front;
			break;
		}
		// The player is not mirrored in this facing, so the hand-full effect uses normal scale.
		this.hand_full_anim.transform.localScale = new Vector3(1f, 1f, 1f);
		// While is_cart_layer_freeze is true the cart keeps whatever sorting order it already has;
		// otherwise a front facing puts it at -999.
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -999;
		}
		this.p_img.GetComponent<Animator>().Play("front_walk_cart");
		// Positive x scale means unmirrored; the _rotate variants set x to -0.7 to mirror the
		// whole player, cart included.
		base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Same as change_img_to_1 except the player is mirrored and facing_val_save becomes 2.
	/// </summary>
	public void change_img_to_1_rotate()
	{
		this.facing_val_save = 2;
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_front;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_front;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_front;
			break;
		}
		// A negative x scale mirrors the whole player, so the hand-full effect flips back by -1 to
		// stay readable.
		this.hand_full_anim.transform.localScale = new Vector3(-1f, 1f, 1f);
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -999;
		}
		this.p_img.GetComponent<Animator>().Play("front_walk_cart");
		base.gameObject.transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Back facing: uses the back cart sprites and the "back_walk_cart" clip, unmirrored, and
	/// records facing 3.
	/// </summary>
	public void change_img_to_2()
	{
		this.facing_val_save = 3;
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_back;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_back;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_back;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			// With the player facing back, -1001 puts the cart behind the -999 order used when
			// facing front.
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -1001;
		}
		this.hand_full_anim.transform.localScale = new Vector3(1f, 1f, 1f);
		this.p_img.GetComponent<Animator>().Play("back_walk_cart");
		base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Mirrored version of change_img_to_2, recording facing 4.
	/// </summary>
	public void change_img_to_2_rotate()
	{
		this.facing_val_save = 4;
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_back;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_back;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_back;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -1001;
		}
		this.hand_full_anim.transform.localScale = new Vector3(-1f, 1f, 1f);
		this.p_img.GetComponent<Animator>().Play("back_walk_cart");
		base.gameObject.transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// The idle methods neither update facing_val_save nor reset hand_full_anim's scale, so both
	/// keep the values from the last walking facing.
	/// </summary>
	public void idle_stand_left_anim()
	{
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_front;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_front;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_front;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -999;
		}
		this.p_img.GetComponent<Animator>().Play("idle_stand_left");
		base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Despite the name this uses the back cart sprites and the back sorting order -1001.
	/// </summary>
	public void idle_stand_right_anim()
	{
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_back;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_back;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_back;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -1001;
		}
		this.p_img.GetComponent<Animator>().Play("idle_stand_right");
		base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Front idle is shown mirrored, with x scale -0.7.
	/// </summary>
	public void idle_stand_front_anim()
	{
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_front;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_front;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_front;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -999;
		}
		this.p_img.GetComponent<Animator>().Play("idle_stand_front");
		base.gameObject.transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
	}

	public void idle_stand_back_anim()
	{
		switch (this.player_upgrade)
		{
		case 1:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart1_back;
			break;
		case 2:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart2_back;
			break;
		case 3:
			this.player_cart.GetComponent<SpriteRenderer>().sprite = this.cart3_back;
			break;
		}
		if (!this.is_cart_layer_freeze)
		{
			this.p_img.transform.FindChild("cart").GetComponent<SpriteRenderer>().sortingOrder = -1001;
		}
		// Reuses the "idle_stand_right" clip and mirrors it with a negative scale to face the
		// other way.
		this.p_img.GetComponent<Animator>().Play("idle_stand_right");
		base.gameObject.transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Sets the order on p_img itself rather than on the cart; -6000 draws the player below
	/// anything at -999 or -1001 in the same sorting layer, and nothing here restores it.
	/// </summary>
	public void stand_exit_counter_anim()
	{
		this.p_img.GetComponent<SpriteRenderer>().sortingOrder = -6000;
		this.p_img.GetComponent<Animator>().Play("bill_rec");
		base.gameObject.transform.localScale = new Vector3(-0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Counts only rooms in all_rooms, so unbought rooms never count as empty; each room must carry
	/// a resort2_rooms component.
	/// </summary>
	public int empty_room_count()
	{
		int empty_count = 0;
		for (int i = 0; i < this.all_rooms.Count; i++)
		{
			if (this.all_rooms[i].GetComponent<resort2_rooms>().isroom_empty)
			{
				empty_count++;
			}
		}
		return empty_count;
	}

	public void checking_rooms_empty()
	{
		// Nothing happens when no room is empty; in that case the black screen is not shown.
		if (this.empty_room_count() > 0)
		{
			bool any_empty = false;
			for (int i = 0; i < this.all_rooms.Count; i++)
			{
				if (this.all_rooms[i].GetComponent<resort2_rooms>().isroom_empty)
				{
					any_empty = true;
					// Turning the collider on lets resort2_rooms.OnMouseDown receive the click;
					// occupied rooms keep their current collider state.
					this.all_rooms[i].GetComponent<BoxCollider2D>().enabled = true;
					this.all_rooms[i].transform.FindChild("not_empty_screen").gameObject.SetActive(false);
					this.all_rooms[i].transform.FindChild("entry_arrow").gameObject.SetActive(true);
				}
				else
				{
					this.all_rooms[i].transform.FindChild("not_empty_screen").gameObject.SetActive(true);
				}
			}
			// Unbought rooms are always covered, so they cannot be picked.
			for (int j = 0; j < this.disable_room.Count; j++)
			{
				this.disable_room[j].transform.FindChild("not_empty_screen").gameObject.SetActive(true);
			}
			if (any_empty)
			{
				// resort2_rooms.OnMouseDown finds this screen with GameObject.Find, which only
				// returns active objects, so activating it is what switches room clicks into
				// allocation mode.
				this.room_black_screen.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Undoes the overlays set by checking_rooms_empty on both bought and unbought rooms.
	/// </summary>
	public void rooms_touch_layer()
	{
		// resort2_rooms calls this right after a room is allocated; colliders turned on by
		// checking_rooms_empty stay enabled.
		for (int i = 0; i < this.all_rooms.Count; i++)
		{
			this.all_rooms[i].transform.FindChild("not_empty_screen").gameObject.SetActive(false);
			this.all_rooms[i].transform.FindChild("entry_arrow").gameObject.SetActive(false);
		}
		for (int j = 0; j < this.disable_room.Count; j++)
		{
			this.disable_room[j].transform.FindChild("not_empty_screen").gameObject.SetActive(false);
		}
	}

	public void hand_full_anim_play()
	{
		// Sets a static flag on SoundHandler; stop_hand_full_anim below does not reset it.
		SoundHandler.ishand_full = true;
		// The paths are relative to this player's transform, so the hand_full_anim child with
		// anim_1 and anim_2 must exist under it.
		base.transform.FindChild("hand_full_anim/anim_1").gameObject.SetActive(true);
		base.transform.FindChild("hand_full_anim/anim_1").GetComponent<Animator>().Play("move_up");
		base.transform.FindChild("hand_full_anim/anim_2").gameObject.SetActive(true);
		base.transform.FindChild("hand_full_anim/anim_2").GetComponent<Animator>().Play("move_up2");
		// The effect is hidden after 3 s; calling this again within that time starts another
		// timer.
		base.StartCoroutine("stop_hand_full_anim");
	}

	private IEnumerator stop_hand_full_anim()
	{
		// WaitForSeconds uses scaled time. Each call starts its own timer, so calls at 0 s and 2 s
		// hide the effect at 3 s, one second after the second call.
		yield return new WaitForSeconds(3f);
		base.transform.FindChild("hand_full_anim/anim_1").gameObject.SetActive(false);
		base.transform.FindChild("hand_full_anim/anim_2").gameObject.SetActive(false);
		yield break;
	}
}
