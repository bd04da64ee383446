/*
 * Makes a room clickable in two modes. While the room-selection screen is up, a click gives the
 * room to the waiting customer, queues a luggage errand and places a bag on the carpet. Otherwise
 * a click adds the room to the player's queue of counters to visit. Start takes the room number
 * from the object name, reads the stored upgrade level and fills get_counter_details by
 * reflection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class resort2_rooms : MonoBehaviour
{
	public int counter_number;

	public string room_name = string.Empty;

	/// <summary>
	/// The GameObject's name, for example "room5"; it is also the key checked in the player's
	/// Food_counter_name_list.
	/// </summary>
	private string room_counter_name;

	public int upgrade_value = 1;

	public List<int> get_counter_details = new List<int>();

	public bool isroom_empty = true;

	private resort2_player ps_obj;

	private resort2_wayPointHolder wphold;

	private resort2_counter_details rc_details;

	private resort2_customer_manager cust_manage_obj;

	public GameObject room_customer;

	public bool garbage_in_room;

	public bool layer_change;

	private GameObject trolly_on_carpet;

	/// <summary>
	/// Room number whose saved upgrade level this room copies at Start.
	/// </summary>
	public int store_counter_number;

	private void Start()
	{
		this.room_counter_name = base.gameObject.name;
		// Drops the first four characters of the name, so "room5" gives 5.
		this.counter_number = int.Parse(this.room_counter_name.Substring(4));
		if (!PlayerPrefs.HasKey("resort2_room" + this.counter_number + "_upgrade"))
		{
			PlayerPrefs.SetInt("resort2_room" + this.counter_number + "_upgrade", PlayerPrefs.GetInt("resort2_room" + this.store_counter_number + "_upgrade"));
		}
		// The upgrade key ends up always holding store_counter_number's level, or 0 if that key
		// was never saved.
		PlayerPrefs.SetInt("resort2_room" + this.counter_number + "_upgrade", PlayerPrefs.GetInt("resort2_room" + this.store_counter_number + "_upgrade"));
		this.upgrade_value = PlayerPrefs.GetInt("resort2_room" + this.counter_number + "_upgrade");
		this.cust_manage_obj = GameObject.Find("customer_manager").GetComponent<resort2_customer_manager>();
		this.ps_obj = GameObject.Find("Player").GetComponent<resort2_player>();
		this.wphold = GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>();
		this.trolly_on_carpet = GameObject.Find("trolly_on_carpet");
		base.transform.FindChild("orderNumber").gameObject.SetActive(false);
		base.transform.FindChild("order_img").gameObject.SetActive(false);
		this.rc_details = new resort2_counter_details();
		// Invokes the resort2_counter_details method named room_name + "_fn", passing the
		// get_counter_details list as its single argument; a room_name with no matching method
		// makes GetMethod return null and the Invoke fails.
		typeof(resort2_counter_details).GetMethod(this.room_name + "_fn").Invoke(this.rc_details, new object[]
		{
			this.get_counter_details
		});
		if (base.transform.FindChild("room_grey") != null)
		{
			// An unbought room shows its grey overlay and has its collider and this component
			// disabled, so it takes no clicks.
			if (!PlayerPrefsX.GetBool("resort2_" + base.name + "_buy"))
			{
				base.transform.FindChild("room_grey").gameObject.SetActive(true);
				base.GetComponent<BoxCollider2D>().enabled = false;
				base.GetComponent<resort2_rooms>().enabled = false;
			}
			else
			{
				base.transform.FindChild("room_grey").gameObject.SetActive(false);
			}
		}
		this.chk_rightUpgraded_room();
	}

	/// <summary>
	/// Shows the child for the saved upgrade level. Level 2 hides upgrade1, and level 3 hides
	/// upgrade1 and upgrade2; any other level changes nothing, and a missing child is skipped.
	/// </summary>
	private void chk_rightUpgraded_room()
	{
		int upgrade_level;
		if ((upgrade_level = PlayerPrefs.GetInt("resort2_room" + this.counter_number + "_upgrade")) != 1)
		{
			if (upgrade_level != 2)
			{
				if (upgrade_level == 3)
				{
					if (base.transform.FindChild("upgrade1") != null)
					{
						base.transform.FindChild("upgrade1").gameObject.SetActive(false);
					}
					if (base.transform.FindChild("upgrade2") != null)
					{
						base.transform.FindChild("upgrade2").gameObject.SetActive(false);
					}
					if (base.transform.FindChild("upgrade3") != null)
					{
						base.transform.FindChild("upgrade3").gameObject.SetActive(true);
					}
				}
			}
			else
			{
				if (base.transform.FindChild("upgrade1") != null)
				{
					base.transform.FindChild("upgrade1").gameObject.SetActive(false);
				}
				if (base.transform.FindChild("upgrade2") != null)
				{
					base.transform.FindChild("upgrade2").gameObject.SetActive(true);
				}
			}
		}
		else if (base.transform.FindChild("upgrade1") != null)
		{
			base.transform.FindChild("upgrade1").gameObject.SetActive(true);
		}
	}

	public void OnMouseDown()
	{
		// GameObject.Find only returns active objects, so hiding room_black_screen below ends
		// selection mode for every room.
		if (GameObject.Find("room_black_screen") != null && this.isroom_empty)
		{
			this.isroom_empty = false;
			this.ps_obj.room_no_allocate = this.counter_number;
			GameObject.Find("room_black_screen").SetActive(false);
			this.ps_obj.rooms_touch_layer();
			this.room_customer = GameObject.Find(this.ps_obj.room_req_customer);
			GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_wayHolder>().move_cust_to_room();
			GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_customer>().alloted_room_name = base.name;
			if (GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_wayHolder>().customer_child != null)
			{
				GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_wayHolder>().customer_child.GetComponent<resort2_customer>().alloted_room_name = base.name;
			}
			// The bag child for this room gives a trolly number; the customer's errand is put at
			// the front of both lists as 7 + trolly_no, so trolly 2 becomes "lugg9" and counter 9.
			int trolly_no = this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).GetComponent<resort2_trolly_pickup>().trolly_no;
			GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_customer>().food_req_list.Insert(0, "lugg" + (7 + trolly_no).ToString());
			GameObject.Find(this.ps_obj.room_req_customer).GetComponent<resort2_customer>().food_counter_list.Insert(0, 7 + trolly_no);
			this.gen_luggage_on_carpet();
			// The served customer is taken as the first in the reception line, and each one left
			// is flagged to restart its waiting check.
			this.cust_manage_obj.customer_onreception.RemoveAt(0);
			for (int i = 0; i < this.cust_manage_obj.customer_onreception.Count; i++)
			{
				GameObject.Find(this.cust_manage_obj.customer_onreception[i]).GetComponent<resort2_waymover>().reset_check_wait_on_enter = true;
			}
		}
		else if (!this.ps_obj.Food_counter_name_list.Contains(this.room_counter_name))
		{
			this.ps_obj.Food_counter_filling_list.Add(this.counter_number.ToString());
			if (GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>().destination_point_name != this.counter_number.ToString())
			{
				// The badge stays hidden when the player is already heading to this counter.
				base.transform.FindChild("orderNumber").gameObject.SetActive(true);
				base.transform.FindChild("order_img").gameObject.SetActive(true);
			}
			// The badge shows the queue length after adding, so the third counter queued shows
			// "3".
			base.transform.FindChild("orderNumber").GetComponent<TextMesh>().text = this.ps_obj.Food_counter_filling_list.Count.ToString();
			this.ps_obj.Food_counter_name_list.Add(this.room_counter_name);
			this.wphold.click_on_item();
		}
	}

	/// <summary>
	/// Places this room's bag in the next free carpet slot. The count of active bags picks one of
	/// six fixed positions: with two already shown, case 3 applies. With six or more shown, no case
	/// matches and the bag keeps its old position.
	/// </summary>
	private void gen_luggage_on_carpet()
	{
		int bags_shown = 0;
		for (int i = 0; i < this.trolly_on_carpet.transform.childCount; i++)
		{
			if (this.trolly_on_carpet.transform.GetChild(i).gameObject.activeSelf)
			{
				bags_shown++;
			}
		}
		switch (bags_shown + 1)
		{
		case 1:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-4.11f, -4.26f, 0f);
			break;
		case 2:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-3.54f, -4.64f, 0f);
			break;
		case 3:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-2.9f, -4.78f, 0f);
			break;
		case 4:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-3.38f, -3.83f, 0f);
			break;
		case 5:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-2.86f, -4.14f, 0f);
			break;
		case 6:
			this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).transform.localPosition = new Vector3(-2.35f, -4.48f, 0f);
			break;
		}
		this.trolly_on_carpet.transform.FindChild("lugg" + this.ps_obj.room_no_allocate).gameObject.SetActive(true);
	}
}
