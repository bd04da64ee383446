/*
 * Supplies the second resort's per-tier stats for the player, the food counters and the rooms.
 * Each stat comes from a PlayerPrefs upgrade tier and is appended to a list the caller passes in.
 * Every method first writes the same private fields as scratch space, so those fields mean nothing
 * between calls. Nothing clears the list, so each call extends what it already holds: a food
 * method adds four ints and a room method adds two. The food methods are found by name at run time
 * (food_name + "_fn" in resort2_food_counter), so renaming one breaks that lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class resort2_counter_details
{
	/// <summary>
	/// Every method that uses this sets it to 0 before appending it, so its slot in each list
	/// always holds 0.
	/// </summary>
	private  int waiting_time_in_sec;
	private  int food_price;
	private  int health_val;
	private  int upgrade_value;
	private  float  Player_speed;
	private  int player_cart_health;

	/// <summary>
	/// Appends two strings: the speed, then the cart health. Speed is 4.5 at every tier, and only
	/// cart health changes. Tier 1 gives 3 and tier 2 gives 4. Any other stored value gives 5,
	/// including the 0 that GetInt returns when the key is absent.
	/// </summary>
	public void Player_fn(ref List<string> Player_detail_list)
	{
		if (PlayerPrefs.GetInt ("resort2_player_upgrade")==1) {
			Player_speed=4.5f;
			player_cart_health=3;
		}
		else if (PlayerPrefs.GetInt ("resort2_player_upgrade")==2) {
			Player_speed=4.5f;
			player_cart_health=4;
		}
		else {
			Player_speed=4.5f;
			player_cart_health=5;
			
		}
		Player_detail_list.Add (Player_speed.ToString());
		Player_detail_list.Add (player_cart_health.ToString());
	}

	/// <summary>
	/// Tier 1 gives health 2 and tier 2 gives 4. Any other value, including 0 for an absent key,
	/// gives health 6 with upgrade_value 3. Example: a stored tier of 2 appends 2, 4, 0 and then
	/// the coffee cost.
	/// </summary>
	public void Food1_fn(ref List<int> get_counter_details)
	{ 
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Coffee_Cost;

		if (PlayerPrefs.GetInt ("resort2_Food1_upgrade")==1) {
			health_val=2;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food1_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}

		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);
	}

	/// <summary>
	/// Same tiers as Food1_fn, except that tier 1 gives health 3; the price is the cocktail cost.
	/// </summary>
	public void Food2_fn( ref List<int> get_counter_details)
	{
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Cocktail_Cost;
		
		if (PlayerPrefs.GetInt ("resort2_Food2_upgrade")==1) {
			health_val=3;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food2_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}
		
		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);

	}
	
	public void Food3_fn( ref List<int> get_counter_details)
	{
		
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Croissant_Cost;
		
		if (PlayerPrefs.GetInt ("resort2_Food3_upgrade")==1) {
			health_val=2;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food3_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}
		
		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);
	}
	
	public void Food4_fn( ref List<int> get_counter_details)
	{
		
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Chocolate_Cost;
		
		if (PlayerPrefs.GetInt ("resort2_Food4_upgrade")==1) {
			health_val=2;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food4_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}
		
		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);
	}
	
	/// <summary>
	/// Like Food2_fn, tier 1 here gives health 3 rather than 2.
	/// </summary>
	public void Food5_fn( ref List<int> get_counter_details)
	{
		
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Beer_Cost;
		
		if (PlayerPrefs.GetInt ("resort2_Food5_upgrade")==1) {
			health_val=3;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food5_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}
		
		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);
	}
	
	public void Food6_fn(ref List<int> get_counter_details)
	{
		
		waiting_time_in_sec=0;
		food_price=resort2_Level_manager.Water_Cost;
		
		if (PlayerPrefs.GetInt ("resort2_Food6_upgrade")==1) {
			health_val=2;
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_Food6_upgrade")==2) {
			health_val=4;
			upgrade_value=2;
		}
		else {
			health_val=6;
			upgrade_value=3;
			
		}
		
		add_get_counter_details (upgrade_value, health_val, waiting_time_in_sec, food_price, ref get_counter_details);
	}
	//room

	public void room1_fn(ref List<int> get_counter_details )
	{
     // Room methods carry no health or price. Tiers 1 and 2 map to themselves, and any other
     // value, including 0 for an absent key, maps to 3.
     waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room1_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room1_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
		 	upgrade_value=3;
			
		}
		 room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
	 }
	
    public void room2_fn(ref List<int> get_counter_details )
    {
		waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room2_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room2_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
			upgrade_value=3;
			
		}
		room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
    }
	
    public void room3_fn(ref List<int> get_counter_details)
    {
		waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room3_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room3_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
			upgrade_value=3;
			
		}
		room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
    }
	
    public void room4_fn(ref List<int> get_counter_details)
    {
		waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room4_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room4_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
			upgrade_value=3;
			
		}
		room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
    }
	
    public void room5_fn(ref List<int> get_counter_details)
    {
		waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room5_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room5_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
			upgrade_value=3;
			
		}
		room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
    }
	
    public void room6_fn(ref List<int> get_counter_details)
    {
		waiting_time_in_sec=0;
		if (PlayerPrefs.GetInt ("resort2_room6_upgrade")==1) {			
			upgrade_value=1;
		}
		else if (PlayerPrefs.GetInt ("resort2_room6_upgrade")==2) {
			
			upgrade_value=2;
		}
		else {
			upgrade_value=3;
			
		}
		room_deatils_add (waiting_time_in_sec, upgrade_value,ref get_counter_details);
    }

	/// <summary>
	/// Sets the layout that consumers index into: [0] tier, [1] health, [2] waiting time, [3]
	/// price. resort2_food_counter reads [1] as the counter's health.
	/// </summary>
	private void add_get_counter_details(int upgrade_value,int health_val,int waiting_time_in_sec,int food_price, ref List<int> get_counter_details)
	{
		get_counter_details.Add(upgrade_value);
		get_counter_details.Add(health_val);
		get_counter_details.Add(waiting_time_in_sec);
		get_counter_details.Add(food_price);

	}
	
	/// <summary>
	/// Appends two ints per room call, with no health or price slots.
	/// </summary>
	private void room_deatils_add(int upgrade_value,int waiting_time_in_sec, ref List<int> get_counter_details)
	{
		get_counter_details.Add(upgrade_value);
		get_counter_details.Add(waiting_time_in_sec);
	}
}
