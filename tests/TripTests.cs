/*
 * Drives the gameplay scene through the GamePlay helpers and checks four things: how tapped
 * targets queue up as walking trips, how much the cart holds, the order of a guest's bag and food,
 * and how the bill and room cleaning follow. Each test starts a level, taps or walks to objects by
 * path, then asserts on the player, the guest's resort2_wayHolder and the scene tree.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TripTests : GamePlay
{
	/// <summary>
	/// Reads the queue number shown over a target. The null-conditional returns null when there is
	/// no orderNumber child, which is how the tests tell the current trip from a queued one.
	/// </summary>
	static string Badge(string path) { return Find(path + "/orderNumber")?.GetComponent<TextMesh>().text; }

	[Fact]
	public void Taps_queue_numbered_trips_walked_in_order()
	{
		StartLevel(3);
		Tap("floor_Counters/Food4");
		Tap("floor_Counters/Food6");
		Tap("dustbin");
		// The first tap becomes the current destination and gets no badge, while later taps are
		// numbered from 1 in tap order.
		Assert.Equal("Food4", Host.FindComponent<resort2_wayPointHolder>().destination_item_name);
		Assert.Null(Find("floor_Counters/Food4/orderNumber"));
		Assert.Equal(new[] { "1", "2" }, new[] { Badge("floor_Counters/Food6"), Badge("dustbin") });
		// Once Food4 is in the cart, Food6 becomes the current trip and loses its badge, so the
		// dustbin moves from 2 to 1.
		Until(() => player.cart_items.Count > 0);
		Assert.Equal("Food4", player.cart_items[0]);
		Assert.Null(Find("floor_Counters/Food6/orderNumber"));
		Assert.Equal("1", Badge("dustbin"));
		// Tapping the dustbin again while it is still queued must not add a second entry.
		Tap("dustbin");
		Assert.Single(player.Food_counter_name_list);
	}

	[Fact]
	public void The_cart_takes_what_the_counter_gives_up_to_its_size()
	{
		StartLevel(3);
		Trips("floor_Counters/Food4");
		// At this level the cart holds three: Food4 gives two and Food6 one. A further trip leaves
		// the count at 3 and shows the hand-full animation.
		Assert.Equal(new[] { "Food4", "Food4" }, player.cart_items);
		Trips("floor_Counters/Food6");
		Assert.Equal(new[] { "Food4", "Food4", "Food6" }, player.cart_items);
		Assert.Equal(3, player.Player_cart_health);
		Trips("floor_Counters/Food6");
		Assert.Equal(3, player.cart_items.Count);
		Assert.NotNull(Find("Player/hand_full_anim/anim_1"));
	}

	[Fact]
	public void Upgrades_raise_the_cart_size_and_the_counter_capacity()
	{
		Scenes.Boot(3);
		// The upgrade levels are stored before the scene loads so its start code reads them. The
		// player is then looked up again because the reload replaces the earlier object.
		PlayerPrefs.SetInt("resort2_player_upgrade", 3);
		PlayerPrefs.SetInt("resort2_Food4_upgrade", 3);
		Application.LoadLevel("resort2_gameplay");
		Host.Frame();
		player = Host.FindComponent<resort2_player>();
		Trips("floor_Counters/Food4");
		Assert.Equal(5, player.cart_items.Count);
	}

	[Fact]
	public void A_guest_gets_its_bag_then_its_food_and_a_slow_service_pays_less()
	{
		StartLevel(3);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food4");
		string guest = CheckIn("rooms/room13");
		Trips("floor_Counters/Food4", "rooms/room13");
		// The guest asks for its bag first, so the food trip to room13 hands nothing over and both
		// Food4 items stay in the cart.
		Assert.True(Asks(guest, "lugg8"));
		Assert.Equal(2, player.cart_items.Count);
		Trips("trolly_on_carpet/lugg13");
		Assert.Null(Find("trolly_on_carpet/lugg13"));
		Assert.Empty(player.trolly_carpet_select);
		Trips("rooms/room13");
		Until(() => Asks(guest, "Food4"));
		Assert.Equal(new[] { "Food4", "Food4" }, player.cart_items);
		// The eight-second wait before delivering the food is what the test expects to bring the
		// guest's total down from 20 to 18.
		Host.Run(8f);
		Trips("rooms/room13");
		Assert.Equal(new[] { "Food4" }, player.cart_items);
		Assert.Equal(20 - 2, Find(guest).GetComponent<resort2_wayHolder>().total_money_given);
	}

	[Fact]
	public void The_player_collects_the_bill_with_room_and_decor_bonus_then_cleans_the_room()
	{
		StartLevel(3);
		PlayerPrefs.SetInt("resort2_entry_floor_upgrade", 3);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food6");
		string guest = CheckInWithBag("room15");
		Until(() => Asks(guest, "Food6"));
		Trips("floor_Counters/Food6", "rooms/room15");
		Until(() => Find(guest).GetComponent<resort2_wayHolder>().customer_pay_wait);
		Trips("exit40");
		// With the entry floor upgrade at 3, collecting at exit40 is expected to give 8 + 10, with
		// the static bonus_amount at 2.
		Assert.Equal(8 + 10, player.player_collect_money);
		Assert.Equal(2, resort2_customer_manager.bonus_amount);
		Assert.True(player.is_player_at_counter);
		Trips("rooms/room15");
		Assert.Contains("garbage", player.cart_items);
		Assert.True(Find("rooms/room15").GetComponent<resort2_rooms>().isroom_empty);
		Assert.False(player.is_player_at_counter);
		Trips("dustbin");
		Assert.DoesNotContain("garbage", player.cart_items);
		Until(() => manager.customer_onreception.Count == 2);
	}

	[Fact]
	public void The_bought_cashier_collects_the_bill_without_the_player()
	{
		// The static cashier flag is set before the level starts, so exit40's collider is already
		// disabled and the 18 arrives without a trip there.
		StoreManagerScript.is_Cashier = true;
		StartLevel(3);
		Assert.False(Find("exit40").GetComponent<BoxCollider2D>().enabled);
		NextGuests(new[] { 1 }, new[] { 1 }, "Food6");
		string guest = CheckInWithBag("room13");
		Until(() => Asks(guest, "Food6"));
		Trips("floor_Counters/Food6", "rooms/room13");
		Until(() => player.player_collect_money == 18);
	}

	[Fact]
	public void A_bag_still_owed_is_taken_back_from_the_cart_or_the_carpet()
	{
		StartLevel(3);
		string guest = CheckIn("rooms/room13");
		Trips("trolly_on_carpet/lugg13");
		resort2_cart_slider cart = Find("player_cart_panel").GetComponent<resort2_cart_slider>();
		// reset_lagguage_ingame takes an owed bag out of the cart when it was picked up. The
		// room15 bag was never picked up, so the same call removes it from the carpet instead.
		cart.reset_lagguage_ingame(13);
		Assert.Empty(player.cart_items);
		Until(() => manager.customer_onreception.Count > 0 && Find("room_black_screen") != null);
		Tap("rooms/room15");
		cart.reset_lagguage_ingame(15);
		Assert.Null(Find("trolly_on_carpet/lugg15"));
	}
}
