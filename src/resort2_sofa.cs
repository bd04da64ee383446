/*
 * Lets a sofa be queued as a stop on the player's route. Start reads the sofa number from its name
 * and shows the upgrade child that matches the stored sofa level. A click adds the sofa to the
 * player's lists once and shows a numbered order badge.
 */
using System;
using UnityEngine;

public class resort2_sofa : MonoBehaviour
{
	public int counter_number;

	private string counter_name;

	private resort2_player player_obj;

	private resort2_wayPointHolder wphold;

	private void Start()
	{
		this.counter_name = base.name;
		// Drops the first four characters of the name to get the sofa number.
		this.counter_number = int.Parse(this.counter_name.Substring(4));
		base.transform.FindChild("orderNumber").gameObject.SetActive(false);
		base.transform.FindChild("order_img").gameObject.SetActive(false);
		this.player_obj = GameObject.Find("Player").GetComponent<resort2_player>();
		this.wphold = GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>();
		// Sofas share one upgrade key, which defaults to level 1 the first time it is read.
		if (!PlayerPrefs.HasKey("resort2_sofa_upgrade"))
		{
			PlayerPrefs.SetInt("resort2_sofa_upgrade", 1);
		}
		// All three upgrade children are hidden before the stored one is shown, so only one is
		// visible; a level outside 1 to 3 fails to find its child.
		for (int i = 1; i <= 3; i++)
		{
			base.transform.FindChild("upgrade" + i).gameObject.SetActive(false);
		}
		base.transform.FindChild("upgrade" + PlayerPrefs.GetInt("resort2_sofa_upgrade")).gameObject.SetActive(true);
	}

	public void OnMouseDown()
	{
		if (!this.player_obj.Food_counter_name_list.Contains(this.counter_name))
		{
			this.player_obj.Food_counter_filling_list.Add(this.counter_number.ToString());
			// The badge is shown unless the player is already heading here, and its number is the
			// queue length after adding.
			if (GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>().destination_point_name != this.counter_number.ToString())
			{
				base.transform.FindChild("orderNumber").gameObject.SetActive(true);
				base.transform.FindChild("order_img").gameObject.SetActive(true);
			}
			base.transform.FindChild("orderNumber").GetComponent<TextMesh>().text = this.player_obj.Food_counter_filling_list.Count.ToString();
			this.player_obj.Food_counter_name_list.Add(this.counter_name);
			this.wphold.click_on_item();
		}
	}
}
