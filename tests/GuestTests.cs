/*
 * Plays level 3 of the gameplay scene through the GamePlay helpers to check how guests arrive,
 * check in, make requests, wait, pay and leave, and how saved upgrades change the scene.
 * NextGuests puts known guests at the front of the level's lists, so the first arrivals and their
 * orders can be predicted. CheckIn waits for the room prompt and taps a room, CheckInWithBag also
 * delivers the guest's bag, and Trips taps targets and waits until the player has walked to all of
 * them. Until advances frames until a condition holds or its time limit runs out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GuestTests : GamePlay
{
	[Fact]
	public void Guests_arrive_by_the_level_table_with_their_orders()
	{
		StartLevel(3);
		// A couple with two orders comes first and takes Food4 and Food6. A sofa guest with one
		// order follows and takes the last Food6, which the test later expects as counter number
		// 6.
		NextGuests(new[] { 3, 2 }, new[] { 2, 1 }, "Food4", "Food6", "Food6");
		Until(() => Find("cust2") != null);
		Assert.NotNull(Guest("cust1").GetComponent<resort2_wayHolder>().customer_child);
		Assert.Equal(new[] { "Food4", "Food6" }, Guest("cust1").food_req_list);
		Assert.True(Guest("cust2").GetComponent<resort2_wayHolder>().onsofa_request);
		Assert.Equal(new[] { 6 }, Guest("cust2").food_counter_list);
		// The couple's partner is expected to appear as its own object, cust1_child, within 6
		// seconds, and no third guest should have arrived by then.
		Host.Run(6f);
		Assert.NotNull(Find("cust1_child"));
		Assert.Null(Find("cust3"));
	}

	[Fact]
	public void A_guest_checks_in_walks_to_its_room_and_asks_for_its_bag()
	{
		StartLevel(3);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food4");
		string guest = CheckIn("rooms/room15");
		Assert.Equal("cust1", guest);
		Assert.Equal("room15", Guest(guest).alloted_room_name);
		// The bag request, lugg9, comes before the guest's food order.
		Assert.Equal(new[] { "lugg9", "Food4" }, Guest(guest).food_req_list);
		// The bag waiting on the trolley is named after the room number, 15.
		Assert.NotNull(Find("trolly_on_carpet/lugg15"));
		Assert.Equal(Find("way 15").transform.position.x, Find(guest).transform.position.x, 2);
		Assert.False(Find("rooms/room15").GetComponent<resort2_rooms>().isroom_empty);
		Assert.DoesNotContain(guest, manager.customer_onreception);
	}

	[Fact]
	public void A_guest_kept_waiting_at_reception_leaves_and_is_lost()
	{
		StartLevel(3);
		Until(() => manager.customer_onreception.Contains("cust1"));
		// After 21 seconds at reception the guest gives up; it counts as lost, and level_com_check
		// drops by one from the total.
		Host.Run(21f);
		Assert.DoesNotContain("cust1", manager.customer_onreception);
		Assert.Equal(1, resort2_customer_manager.customer_lost);
		Until(() => Find("cust1") == null);
		Assert.Equal(resort2_customer_manager.customer_total - 1, resort2_customer_manager.level_com_check);
		// The room prompt goes down with the last guest that leaves the line.
		Until(() => manager.customer_onreception.Count == 0);
		Host.Frame();
		Assert.Null(Find("room_black_screen"));
	}

	[Fact]
	public void A_guest_whose_room_request_runs_out_leaves_without_paying()
	{
		StartLevel(3);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food4");
		string guest = CheckIn("rooms/room13");
		// If nobody brings the bag for 21 seconds, the guest leaves unpaid and its object is
		// tagged empty; no exceptions may be raised along the way.
		Host.Run(21f);
		Assert.Equal("empty", Find(guest).tag);
		Assert.Equal(0, resort2_customer_manager.customer_served);
		Assert.Empty(Host.exceptions);
	}

	// A sofa guest in room13 with its bag, that asks for Food4 on the sofa, then Food6.
	string SofaGuest()
	{
		StartLevel(3);
		// One sofa guest (type 2) with two orders; CheckInWithBag sends it to room13 and delivers
		// its bag.
		NextGuests(new[] { 2 }, new[] { 2 }, "Food4", "Food6");
		return CheckInWithBag("room13");
	}

	[Fact]
	public void A_sofa_guest_takes_its_second_request_on_the_sofa_and_goes_back()
	{
		string guest = SofaGuest();
		Until(() => Asks(guest, "Food4"));
		Assert.Equal(guest, player.sofa1_request_customer);
		Assert.NotNull(Find(guest + "/sitting_anim"));
		Trips("floor_Counters/Food4", "rooms/room13");
		// Food delivered to the room does not settle a request made from the sofa.
		Assert.True(Asks(guest, "Food4"), "a guest on the sofa is not served in its room");
		// Serving at sofa30 frees the sofa slot and sends the guest back to the x position of way
		// 13 for its next request.
		Trips("sofa30");
		Until(() => Asks(guest, "Food6"));
		Assert.Equal(string.Empty, player.sofa1_request_customer);
		Assert.Equal(Find("way 13").transform.position.x, Find(guest).transform.position.x, 2);
	}

	[Fact]
	public void A_sofa_guest_left_waiting_gives_up_each_request_in_turn()
	{
		string guest = SofaGuest();
		Until(() => Asks(guest, "Food4"));
		// The bar runs out on the sofa; the next request's bar runs out too.
		Until(() => Asks(guest, "Food6"), 25f);
		Until(() => !Asks(guest, "Food6"), 25f);
	}

	[Fact]
	public void A_sofa_guest_asking_as_the_player_sets_off_to_its_sofa_is_served_there()
	{
		string guest = SofaGuest();
		// Food4 is picked up before the guest asks, and the sofa is tapped just as the request
		// appears.
		Trips("floor_Counters/Food4");
		Until(() => Asks(guest, "Food4"));
		Tap("sofa30");
		Until(() => Asks(guest, "Food6"));
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void A_couples_partner_goes_to_the_sofa_in_its_place()
	{
		StartLevel(3);
		NextGuests(new[] { 3 }, new[] { 2 }, "Food4", "Food6");
		string guest = CheckInWithBag("room13");
		string partner = guest + "_child";
		// For a couple, the partner takes the sofa request, and the couple's img is hidden while
		// it is away.
		Until(() => Asks(partner, "Food4"));
		Assert.Equal(partner, player.sofa1_request_customer);
		Assert.Null(Find(guest + "/img"));
		Trips("floor_Counters/Food4", "sofa30");
		Until(() => Asks(guest, "Food6"));
		// The amount credited equals the fourth entry of the Food4 counter's details, and the img
		// moves back to the couple.
		Assert.Equal(Find("floor_Counters/Food4").GetComponent<resort2_food_counter>().get_counter_details[3], Find(guest).GetComponent<resort2_wayHolder>().total_money_given);
		Assert.Null(Find(partner + "/img"));
		Assert.NotNull(Find(guest + "/img"));
	}

	[Fact]
	public void A_served_guest_queues_at_checkout_pays_and_leaves_garbage()
	{
		StartLevel(3);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food4");
		string guest = CheckInWithBag("room13");
		Until(() => Asks(guest, "Food4"));
		Trips("floor_Counters/Food4", "rooms/room13");
		// Garbage should appear in the room within 1 second of serving.
		Until(() => Find("rooms/room13/garbage") != null, 1f);
		Until(() => Find(guest).GetComponent<resort2_wayHolder>().customer_pay_wait);
		// The paying guest is first in the checkout queue and shows a cash_img request.
		Assert.Equal(Find(guest), manager.customer_onexit_counter[0]);
		Assert.Equal("cash_img", Find(guest + "/request_item").GetComponent<SpriteRenderer>().sprite.name);
		// Collecting the money empties the queue, and the guest object is removed afterwards.
		Find(guest).GetComponent<resort2_wayHolder>().player_collect_money();
		Assert.Empty(manager.customer_onexit_counter);
		Until(() => Find(guest) == null);
	}

	[Fact]
	public void Looks_follow_the_saved_upgrade_levels()
	{
		Scenes.Boot(3);
		// These upgrade levels are saved before the scene loads, so one frame after loading the
		// matching variants should be showing. Player upgrade 2 shows cart2_front and gives the
		// cart a max health of 4.
		PlayerPrefs.SetInt("resort2_carpet_upgrade", 2);
		PlayerPrefs.SetInt("resort2_sofa_upgrade", 3);
		PlayerPrefs.SetInt("resort2_Food4_upgrade", 2);
		PlayerPrefs.SetInt("resort2_player_upgrade", 2);
		Application.LoadLevel("resort2_gameplay");
		Host.Frame();
		Assert.NotNull(Find("decor/carpet/upgrade2"));
		Assert.Null(Find("decor/carpet/upgrade1"));
		Assert.NotNull(Find("sofa30/upgrade3"));
		Assert.NotNull(Find("floor_Counters/Food4/upgrade2"));
		Assert.Equal(2, Find("floor_Counters/Food4").GetComponent<resort2_food_counter>().upgrade_value);
		Assert.Equal("cart2_front", Find("Player/p_img/cart").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(4, Host.FindComponent<resort2_player>().Player_cart_max_health);
	}

	[Fact]
	public void The_lift_door_opens_then_closes_and_the_garbage_arrow_waits_five_seconds()
	{
		StartLevel(3);
		Material door = Find("lift_door").GetComponent<SpriteRenderer>().material;
		Find("lift_door").SendMessage("open_door");
		// The door material's _Fill reaches 0 within 1 second, then returns to 1 within 1.5
		// seconds.
		Until(() => door.GetFloat("_Fill") == 0f, 1f);
		Until(() => door.GetFloat("_Fill") == 1f, 1.5f);
		Find("rooms/room13").transform.FindChild("garbage").gameObject.SetActive(true);
		// The garbage arrow is still missing after 4.9 seconds and present by 5.1.
		Host.Run(4.9f);
		Assert.Null(Find("rooms/room13/garbage/arrow"));
		Host.Run(0.2f);
		Assert.NotNull(Find("rooms/room13/garbage/arrow"));
	}
}
