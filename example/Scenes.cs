/*
 * Builds each scene's objects, children, components and inspector values in code, and registers
 * each builder under its scene name. Boot sets the level, registers, loads the engine scene, runs
 * 1.5 s, reports the saved language and then opens the upgrade screen. Child finds or makes
 * objects along slash paths, so later calls reuse what earlier ones made and only set the active
 * state of the last part. Blank gives every still-empty Sprite or AudioClip field a placeholder
 * named after it. BuildUpgrade makes one tappable counter per counterNames entry, priced by slot
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// What the engine's scene files would hold: each scene's objects, children, components and
/// inspector values, built in code. Art is blank: every sprite and clip is a named placeholder.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// This must run before any of these names is loaded; Boot calls it first.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("engine", BuildEngine);
		Host.RegisterScene("home", BuildHome);
		Host.RegisterScene("resort2_upgrade", BuildUpgrade);
		Host.RegisterScene("resort2_gameplay", BuildGameplay);
	}

	// Starts the game as the device would: the engine scene, then the chosen level's upgrade screen.
	public static void Boot(int level)
	{
		// The level is set before any scene loads, so the upgrade and gameplay scripts read the
		// chosen one.
		home_script.mode4_level_no = level;
		Register();
		Application.LoadLevel("engine");
		Host.Run(1.5f);
		Host.Say("language: " + PlayerPrefs.GetString("language_select"));
		Application.LoadLevel("resort2_upgrade");
		Host.Run(0.5f);
	}

	internal static Sprite Art(string name) { return new Sprite(name); }

	// Missing art: every sprite and clip field left empty gets a blank placeholder named after it.
	internal static T Blank<T>(T component) where T : Component
	{
		// GetFields returns public fields only. A field that is already set, or of any other type,
		// is left as it is. For example, SoundHandler's empty hand_full becomes an AudioClip named
		// "hand_full".
		foreach (var f in component.GetType().GetFields().Where(f => f.GetValue(component) == null))
		{
			if (f.FieldType == typeof(Sprite)) f.SetValue(component, Art(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(component, new AudioClip(f.Name));
		}
		return component;
	}

	// Finds or makes the child at a path such as "Panel/type3/star1".
	internal static GameObject Child(GameObject parent, string path, bool active = true)
	{
		GameObject go = parent;
		foreach (string part in path.Split('/'))
		{
			// With a null parent the first part is never looked up, so each Root call makes a new
			// root object. That is why BuildUpgrade checks for Engine first.
			Transform found = go == null ? null : go.transform.FindChild(part);
			if (found == null)
			{
				GameObject made = new GameObject(part);
				if (go != null) made.transform.parent = go.transform;
				found = made.transform;
			}
			go = found.gameObject;
		}
		// Only the last object on the path gets this state. Parts made on the way keep the
		// default, so "upgrade_anim/New Sprite1" leaves upgrade_anim active until it is hidden
		// explicitly.
		go.SetActive(active);
		return go;
	}

	internal static GameObject Root(string name, bool active = true) { return Child(null, name, active); }

	internal static UILabel Label(GameObject parent, string path, string text = "")
	{
		UILabel label = Child(parent, path).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	internal static TextMesh Text(GameObject parent, string path)
	{
		return Child(parent, path).AddComponent<TextMesh>();
	}

	internal static GameObject Tappable(GameObject go)
	{
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	internal static Sprite[] Arts(string prefix, int count)
	{
		// Numbering starts at 1: Arts("bag", 6) gives bag1 to bag6.
		return Enumerable.Range(1, count).Select(i => Art(prefix + i)).ToArray();
	}

	static void BuildEngine()
	{
		GameObject logic = Root("gamelogic");
		// SoundHandler plays through GetComponent<AudioSource>, so the source must sit on this
		// same object.
		logic.AddComponent<AudioSource>();
		Blank(logic.AddComponent<SoundHandler>());
		logic.AddComponent<gamelogic_engine>();
		logic.AddComponent<saveDATA>();
	}

	static void BuildHome()
	{
		GameObject home = Root("home");
		resort2_shine_home shine = home.AddComponent<resort2_shine_home>();
		shine.shine = Child(home, "shine", false);
		shine.shine.AddComponent<UI2DSprite>();
		Blank(shine);
	}

	// The upgrade screen; counterN follows resort2_store's slot order (Food1-6, room1-6, decor, player).
	static readonly string[] counterNames = { "Food1", "Food2", "Food3", "Food4", "Food5", "Food6", "room1", "room2", "room3", "room4", "room5", "room6",
		"carpet", "entry_floor", "painting", "reception", "lamp", "sofa", "player" };

	static void BuildUpgrade()
	{
		Root("resort2_upgrade");
		// The store keeps itself across scenes; a kept Engine is not built twice.
		if (GameObject.Find("Engine") == null)
		{
			GameObject engine = Root("Engine");
			engine.AddComponent<resort2_Level_manager>();
			engine.AddComponent<resort2_store>();
		}
		GameObject loading = Root("Loading_root");
		Child(loading, "LoadingPanel");
		Child(loading, "exit_prompt", false);
		GameObject playLoading = Root("play_loading");
		Child(playLoading, "no_touch", false);
		// Label makes each label active, so it is hidden afterwards.
		for (int i = 1; i <= 4; i++) Label(playLoading, "Label" + i).gameObject.SetActive(false);
		GameObject tutorial = Root("tutorial");
		Child(tutorial, "tut_upgrade_burger2", false);
		Child(tutorial, "tut_vipRoom", false);
		GameObject inApp = Root("INAppHandler");
		inApp.AddComponent<inAppScript>();

		GameObject counters = Root("all_counters");
		// counterI takes counterNames[I - 1]. For example, counter16 is "reception", with two
		// levels.
		for (int i = 1; i <= counterNames.Length; i++)
		{
			GameObject counter = Tappable(Child(counters, "counter" + i));
			bool twoLevels = counterNames[i - 1] == "reception" || counterNames[i - 1] == "lamp";
			int max = twoLevels ? 2 : 3;
			// Unlike Levels in the gameplay scene, every upgrade child here stays active.
			for (int a = 1; a <= max; a++) Child(counter, "upgrade" + a);
			for (int a = 1; a <= 4; a++) Child(counter, "upgrade_anim/New Sprite" + a).AddComponent<SpriteRenderer>();
			// The four sprites are made first, then their parent is hidden.
			Child(counter, "upgrade_anim", false);
			Child(counter, "tick", false);
			Child(counter, "already_anim/anim1", false);
			Child(counter, "already_anim/anim2", false);
			Text(counter, "timer_on/timer_value");
			Child(counter, "timer_on", false);
			Child(counter, "upgrade_effect_particle", false);
			resort2_upgrade_detail detail = Blank(counter.AddComponent<resort2_upgrade_detail>());
			detail.counter_name = counterNames[i - 1];
			detail.max_upgrade = max;
			detail.upgrade_amount_arr = new[] { 100 + 20 * i, 300 + 40 * i, 0, 0 };
			detail.gems_arr = new[] { 3, 5, 0, 0 };
		}
		// These four are the rooms whose rows in the gameplay table have a slot above 2.
		foreach (string room in new[] { "room14", "room16", "room18", "room19" })
			Tappable(Child(Root(room), "GameObject"));

		GameObject ui = Root("UI Root");
		GameObject baseUi = Child(ui, "base_ui");
		Child(baseUi, "money_bg/buy_coin").AddComponent<BoxCollider>();
		Child(baseUi, "diamond_bg/buy_gems").AddComponent<BoxCollider>();
		Child(baseUi, "start_btn").AddComponent<BoxCollider>();
		Child(baseUi, "home_btn").AddComponent<BoxCollider>();
		GameObject briefing = Child(ui, "briefing", false);
		Child(briefing, "Panel").AddComponent<Animator>();
		foreach (string name in new[] { "level_no", "target_value", "customer_value", "Briefing_text", "Target_text", "customer_text", "level_text" })
			Label(briefing, "Panel/" + name);
		GameObject prompt = Child(ui, "upgrade_prompt", false);
		Child(prompt, "Panel").AddComponent<Animator>();
		Child(prompt, "Panel/type2");
		for (int i = 1; i <= 3; i++) Child(prompt, "Panel/type3/star" + i).AddComponent<UI2DSprite>();
		foreach (string name in new[] { "upgrade", "utt1", "utt2", "up_text" }) Label(prompt, "Panel/" + name);
		GameObject finish = Child(ui, "finish_now", false);
		Child(finish, "Panel").AddComponent<Animator>();
		Label(finish, "Panel/finish_text");
		Label(finish, "Panel/text");
		Child(finish, "Panel/counter_img").AddComponent<UI2DSprite>();
		GameObject notify = Child(ui, "notify_panel");
		Child(notify, "Panel").AddComponent<Animator>();
		Child(notify, "Panel/img").AddComponent<UI2DSprite>();
		Child(ui, "no_enough_coins", false);
		Child(ui, "no_enough_gems", false);

		resort2_upgrade_ui upgrade = ui.AddComponent<resort2_upgrade_ui>();
		// Child reuses money_bg made above, so the label lands beside buy_coin.
		upgrade.money_label = Label(baseUi, "money_bg/money");
		upgrade.gem_label = Label(baseUi, "diamond_bg/gems");
		upgrade.briefing_panel = briefing;
		upgrade.upgrade_panel = prompt;
		upgrade.finish_now_panel = finish;
		upgrade.sprite_no_touch = Child(ui, "no_touch", false);
		upgrade.upgrade_amount_label = Label(prompt, "Panel/amount");
		upgrade.finish_time_label = Label(finish, "Panel/time");
		upgrade.finish_gem_val = Label(finish, "Panel/gems");
		upgrade.upgrade_img1 = Child(prompt, "Panel/img1").AddComponent<UI2DSprite>();
		upgrade.upgrade_img2 = Child(prompt, "Panel/img2").AddComponent<UI2DSprite>();
		upgrade.First_upgrade = Arts("first_upgrade", counterNames.Length);
		upgrade.second_upgrade = Arts("second_upgrade", counterNames.Length);
		upgrade.third_upgrade = Arts("third_upgrade", counterNames.Length);
		upgrade.Upgrade_Text1 = Label(prompt, "Panel/text1");
		upgrade.Upgrade_Text2 = Label(prompt, "Panel/text2");
		upgrade.home_btn = Child(baseUi, "home_btn");
		upgrade.money_bg = Child(baseUi, "money_bg");
		upgrade.diamond_bg = Child(baseUi, "diamond_bg");
		upgrade.start_btn = Child(baseUi, "start_btn");
		Label(upgrade.start_btn, "Label");
		upgrade.INAppHandler = inApp;
		// Child reuses the existing counters, so these are Food1, Food2, Food3 and Food5.
		upgrade.foodCounter = new[] { "counter1", "counter2", "counter3", "counter5" }.Select(c => Child(counters, c)).ToArray();
		upgrade.notify_panel = notify;
		// This runs after the assignments, so only fields still empty get placeholders.
		Blank(upgrade);
		resort2_store_notifyChk notifyChk = ui.AddComponent<resort2_store_notifyChk>();
		notifyChk.notify_panel = notify;
		notifyChk.all_img = Arts("unlock_notice", 10);
	}
}
