/*
 * Builds the gameplay scene in code: root waypoints, a corridor of six rooms with their bags, six
 * food counters, two sofas, the exit counter, the dustbin, decor, the player, guest prefabs and
 * the UI. Every tappable place also gets a child of WaypointsHolder, named by its stop number and
 * placed near it, which the trips walk to. The player's and managers' fields are wired to these
 * objects as they are made. PrintPlay runs after each screen print and writes a summary of guests,
 * lines, cart and trips only when it differs from the last one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// Rooms in corridor order: number, upgrade slot (store_counter_number), bag number, x.
	static readonly int[,] rooms = { { 13, 1, 1, -1 }, { 14, 3, 3, 1 }, { 15, 2, 2, 3 }, { 16, 4, 4, 5 }, { 18, 5, 5, 7 }, { 19, 6, 6, 9 } };

	/// <summary>
	/// Only x and y are set, with z kept at 0. The same object is returned, so calls nest, as in
	/// At(Badged(Child(...)), x, y).
	/// </summary>
	static GameObject At(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	static GameObject Way(GameObject parent, string name, float x, float y)
	{
		// A null parent makes a new root waypoint; otherwise Child finds or makes it under parent.
		GameObject way = At(parent == null ? Root(name) : Child(parent, name), x, y);
		way.AddComponent<wayPoint>();
		return way;
	}

	// The order badge every tappable object carries.
	static GameObject Badged(GameObject go)
	{
		// resort2_wayPointHolder.next_trip looks up orderNumber and order_img by name on queued
		// and destination objects, so each tappable needs both children.
		Text(go, "orderNumber");
		Child(go, "order_img");
		return Tappable(go);
	}

	static void Levels(GameObject go, int count)
	{
		// Only upgrade1 starts active. With count 3, upgrade2 and upgrade3 start hidden.
		for (int a = 1; a <= count; a++) Child(go, "upgrade" + a, a == 1);
	}

	static GameObject Guest(string name, string custName, string category, GameObject bar)
	{
		// Every guest prefab starts at (-8, -4), where "way 0_1" stands.
		GameObject guest = Host.Prefab(At(new GameObject(name), -8f, -4f));
		GameObject img = Child(guest, "img");
		img.AddComponent<SpriteRenderer>();
		img.AddComponent<Animator>();
		Child(img, "eye").AddComponent<SpriteRenderer>();
		Child(guest, "request_bg").AddComponent<SpriteRenderer>();
		GameObject request = Child(guest, "request_item");
		request.AddComponent<SpriteRenderer>();
		request.AddComponent<BoxCollider>().enabled = false;
		Child(guest, "sitting_anim", false);
		resort2_customer customer = guest.AddComponent<resort2_customer>();
		customer.request_item = request;
		customer.img_go = img;
		customer.cust_name = custName;
		customer.customer_max_time = 20;
		resort2_wayHolder holder = guest.AddComponent<resort2_wayHolder>();
		holder.customer_type = "normal";
		holder.customer_category = category;
		holder.CustomerBar = bar;
		holder.wait_time = 20f;
		holder.img_go = img;
		// Blank gives any still-empty Sprite or AudioClip field a placeholder named after the
		// field; the GameObject fields set above are untouched.
		Blank(customer);
		Blank(holder);
		guest.AddComponent<resort2_waymover>().enabled = false;
		return guest;
	}

	static void BuildGameplay()
	{
		// These are 17 root waypoints at fixed positions.
		Way(null, "way 0_1", -8f, -4f);
		Way(null, "way 0", -5f, -3f);
		Way(null, "way 0_3", -9f, -5f);
		Way(null, "way 0_2", -4f, -1f);
		Way(null, "way 1_1", -3f, 1f);
		Way(null, "way 2_1", -3f, 3f);
		Way(null, "way 4", 3f, 1f);
		Way(null, "way 1_2", 10f, 1f);
		Way(null, "way 2_2", 10f, 3f);
		Way(null, "way 3_1", -2f, -1f);
		Way(null, "way 3_2", 4f, -1f);
		Way(null, "way 30", 0f, -1f);
		Way(null, "way 31", 1f, -1.5f);
		Way(null, "way 0_4", 6f, 0f);
		Way(null, "way move", 6.34f, -0.61f);
		Way(null, "way 0_5", 8f, -2f);
		Way(null, "way 0_6", 10f, -5f);
		GameObject corridor = Child(Root("customer_WayHolder"), "way_holder_top");
		GameObject stops = Root("WaypointsHolder");
		stops.AddComponent<resort2_wayPointHolder>();
		GameObject carpet = Root("trolly_on_carpet");
		GameObject roomList = Root("rooms");
		List<GameObject> allRooms = new List<GameObject>();
		// Take the row {14, 3, 3, 1}. It makes "way 14" at (1, 3), stop "14" at (1, 2.5) and
		// room14 at (1, 4) with room_name "room3", slot 3 and a grey cover. It also makes a hidden
		// bag lugg14 with counter_number 53 and trolly_no 3, and stop "53".
		for (int r = 0; r < rooms.GetLength(0); r++)
		{
			int number = rooms[r, 0], x = rooms[r, 3];
			Way(corridor, "way " + number, x, 3f);
			At(Child(stops, number.ToString()), x, 2.5f);
			GameObject room = At(Badged(Child(roomList, "room" + number)), x, 4f);
			Levels(room, 3);
			Child(room, "not_empty_screen", false);
			Child(room, "entry_arrow", false);
			GameObject garbage = Child(room, "garbage", false);
			Child(garbage, "arrow");
			garbage.AddComponent<resort2_garbage_handling>();
			// Rows with slot 1 or 2 (room13, room15) get no grey cover.
			if (rooms[r, 1] > 2) Child(room, "room_grey");
			resort2_rooms script = room.AddComponent<resort2_rooms>();
			script.room_name = "room" + rooms[r, 1];
			script.store_counter_number = rooms[r, 1];
			allRooms.Add(room);
			// Bags start hidden, and pick_luggage skips a hidden bag. item_object finds a bag by
			// "lugg" plus its counter_number, such as lugg53, while the cart holds "lugg" plus 7 +
			// trolly_no, such as lugg10.
			GameObject bag = Badged(Child(carpet, "lugg" + number, false));
			resort2_trolly_pickup pickup = bag.AddComponent<resort2_trolly_pickup>();
			pickup.counter_number = 50 + rooms[r, 2];
			pickup.room_no = number;
			pickup.trolly_no = rooms[r, 2];
			// All six bag stops share one position, so every bag trip ends at the same spot.
			At(Child(stops, pickup.counter_number.ToString()), -3.3f, -4.3f);
		}
		GameObject counters = Root("floor_Counters");
		for (int k = 1; k <= 6; k++)
		{
			// Food k stands at x = -8 + 1.5k: -6.5 for Food1, 1 for Food6. Its stop "k" sits half
			// a unit higher.
			GameObject food = At(Badged(Child(counters, "Food" + k)), -8f + 1.5f * k, -6f);
			Levels(food, 3);
			resort2_food_counter counter = food.AddComponent<resort2_food_counter>();
			counter.food_name = "Food" + k;
			At(Child(stops, k.ToString()), -8f + 1.5f * k, -5.5f);
		}
		foreach (int sofa in new[] { 30, 31 })
		{
			// sofa30 stands at (0, -1) and sofa31 at (1, -1.5). Both stops are at y -2.
			GameObject seat = At(Badged(Root("sofa" + sofa)), sofa - 30f, -1f - 0.5f * (sofa - 30));
			Levels(seat, 3);
			seat.AddComponent<resort2_sofa>();
			At(Child(stops, sofa.ToString()), sofa - 30f, -2f);
		}
		GameObject exit = At(Badged(Root("exit40")), 9f, -3f);
		exit.AddComponent<resort2_exit_counter>().cashier = Child(exit, "cashier", false);
		At(Child(stops, "40"), 9.5f, -2.5f);
		GameObject bin = At(Badged(Root("dustbin")), -6f, 0f);
		// 41 matches the stop "41" made below.
		bin.AddComponent<resort2_dustbin>().counter_number = 41;
		At(Child(stops, "41"), -6f, -0.5f);

		GameObject blackScreen = Root("room_black_screen", false);
		Child(Root("tutorial"), "tut_waterTap", false);
		Root("player_cart_panel").AddComponent<resort2_cart_slider>();
		GameObject decor = Root("decor");
		foreach (string name in new[] { "carpet", "entry_floor", "painting", "reception", "lamp" })
		{
			GameObject item = Child(decor, name);
			resort2_dec_upgrade dec = item.AddComponent<resort2_dec_upgrade>();
			dec.name = name;
			// Reception and lamp have two levels and the rest three, the same rule BuildUpgrade
			// uses.
			dec.max_upgrade = name == "reception" || name == "lamp" ? 2 : 3;
			Levels(item, dec.max_upgrade);
		}
		GameObject lift = Root("lift_door");
		lift.AddComponent<SpriteRenderer>();
		lift.AddComponent<resort2_lift_anim>();

		GameObject player = At(Root("Player"), 0f, -2f);
		GameObject pImg = Child(player, "p_img");
		pImg.AddComponent<SpriteRenderer>();
		pImg.AddComponent<Animator>();
		Child(pImg, "cart").AddComponent<SpriteRenderer>();
		GameObject handFull = Child(player, "hand_full_anim");
		Child(handFull, "anim_1", false).AddComponent<Animator>();
		Child(handFull, "anim_2", false).AddComponent<Animator>();
		resort2_player ps = player.AddComponent<resort2_player>();
		player.AddComponent<resort2_wayPointMover>();
		ps.p_img = pImg;
		// Child finds the cart made above rather than making a second one.
		ps.player_cart = Child(pImg, "cart");
		ps.hand_full_anim = handFull;
		ps.bill_img = Child(player, "bill_img");
		Blank(ps);
		ps.all_rooms = allRooms;
		ps.room_black_screen = blackScreen;

		// One wait-bar prefab is shared by every guest.
		GameObject bar = Host.Prefab(new GameObject("wait_bar"));
		bar.AddComponent<SpriteRenderer>();
		Child(bar, "fill").AddComponent<SpriteRenderer>();
		Child(bar, "FrontBar").AddComponent<SpriteRenderer>();
		GameObject manager = Root("customer_manager");
		manager.AddComponent<resort2_Level_manager>();
		resort2_customer_manager guests = manager.AddComponent<resort2_customer_manager>();
		Blank(guests);
		guests.normal_customer = new List<GameObject> { Guest("guest_tom", "tom", "normal", bar), Guest("guest_lily", "lily", "normal", bar), Guest("guest_max", "max", "vip", bar) };
		guests.normal_sofa = new List<GameObject> { Guest("sofa_kari", "kari", "normal", bar), Guest("sofa_bob", "bob", "normal", bar) };
		guests.couple_cutsomers = new List<GameObject> { Guest("couple_ann", "ann", "normal", bar), Guest("couple_joe", "joe", "normal", bar), Guest("couple_vip", "sam", "vip", bar) };
		guests.trolly_imgs = Arts("bag", 6).ToList();
		guests.drink2_imgs = Arts("drink", 3).ToList();
		// Indexes 0-5 are Food1-Food6, 6 is "none" and 7-12 are bag1-bag6.
		guests.total_food_sprite = Arts("Food", 6).Concat(new[] { Art("none") }).Concat(guests.trolly_imgs).ToList();

		GameObject ui = Root("UI Root");
		resort2_UIManager course = ui.AddComponent<resort2_UIManager>();
		course.time_label = Label(ui, "time");
		course.money_label = Label(ui, "money");
		course.amount_label = Label(ui, "amount");
		course.complete_panel = Child(ui, "complete");
		Label(course.complete_panel, "text", "Level Complete");
		course.failed_panel = Child(ui, "failed");
		Label(course.failed_panel, "text", "Level Failed");
	}

	/// <summary>
	/// Holds the summary printed last, so an unchanged state prints nothing.
	/// </summary>
	static string lastPlay = string.Empty;

	// In play, what the labels don't show: guests and requests, the lines, the cart and the trips.
	public static void PrintPlay()
	{
		if (Application.loadedLevelName != "resort2_gameplay") return;
		resort2_player ps = Host.FindComponent<resort2_player>();
		resort2_customer_manager guests = Host.FindComponent<resort2_customer_manager>();
		resort2_wayPointHolder trips = Host.FindComponent<resort2_wayPointHolder>();
		// Any of the three scripts not found means no summary at all.
		if (ps == null || guests == null || trips == null) return;
		IEnumerable<string> inside = Host.Active().Where(g => g.GetComponent<resort2_customer>() != null).Select(g =>
		{
			resort2_customer c = g.GetComponent<resort2_customer>();
			// For example, "guest_tom (room3) asks Food2". The room shows only once allotted, and
			// the request only while the guest is requesting.
			return g.name + (c.alloted_room_name != string.Empty ? " (" + c.alloted_room_name + ")" : "") + (c.requesting_item && c.food_req_list.Count > 0 ? " asks " + c.food_req_list[0] : "");
		});
		string play = "  guests: " + string.Join(", ", inside) + "\n  reception: " + string.Join(", ", guests.customer_onreception)
			+ (ps.room_black_screen.activeSelf ? " (choose a room for " + ps.room_req_customer + ")" : "")
			+ "  checkout: " + string.Join(", ", guests.customer_onexit_counter.Select(g => g.name))
			+ "  served: " + resort2_customer_manager.customer_served + "  lost: " + resort2_customer_manager.customer_lost
			+ "\n  cart: " + string.Join(", ", ps.cart_items) + "  trip: " + trips.destination_item_name + "  queued: " + string.Join(", ", ps.Food_counter_name_list);
		// lastPlay is updated even when nothing prints.
		if (play != lastPlay) Console.WriteLine(play);
		lastPlay = play;
	}
}
