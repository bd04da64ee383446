/*
 * Drives the whole app through startup, full-screen ads, messages from the Android side, local and
 * cloud saving, the home screen shine and the sound flags. Each test inherits a fresh data folder
 * and reset static state from Play. Calls made to MainPanelActivity are recorded as strings in its
 * asked list, and the tests check those strings. Restart clears objects and static state but keeps
 * the folder's files, so a second Scenes.Boot acts like a later launch on the same device.
 */
using System.IO;
using com.games.apps.main;
using UnityEngine;
using Xunit;

public class AppTests : Play
{
	[Fact]
	public void App_start_sets_up_ads_signs_in_and_seeds_defaults()
	{
		// This is set before booting so that startup copies it into
		// gamelogic_engine.isnotification_block, which is checked further down.
		MainPanelActivity.notificationsBlocked = true;
		Scenes.Boot(1);
		Assert.Contains("hideAds(True)", MainPanelActivity.asked);
		Assert.Contains("IntializeIntertital()", MainPanelActivity.asked);
		Assert.Contains("set_AppId(5054)", MainPanelActivity.asked);
		Assert.Contains("onSignInButtonClicked()", MainPanelActivity.asked);
		// This equals the adInterval of 3 set in the Play constructor, which startup reads back as
		// the ad interval.
		Assert.Equal(3, gamelogic_engine.full_ads_counter);
		Assert.True(gamelogic_engine.isnotification_block);
		Assert.True(PlayerPrefsX.GetBool("isResortTutorial"));
		Assert.Equal("english", PlayerPrefs.GetString("language_select"));
		Assert.Equal(1300, PlayerPrefs.GetInt("Total_money"));
	}

	[Fact]
	public void Chosen_language_and_finished_tutorial_survive_a_restart()
	{
		Scenes.Boot(1);
		PlayerPrefs.SetString("language_select", "german");
		PlayerPrefsX.SetBool("isResortTutorial", false);
		// The prefs written above stay on disk, so the second boot must keep them instead of
		// seeding the defaults again.
		Restart();
		Scenes.Boot(1);
		Assert.Equal("german", PlayerPrefs.GetString("language_select"));
		Assert.False(PlayerPrefsX.GetBool("isResortTutorial"));
	}

	[Fact]
	public void Full_screen_ad_comes_after_the_interval_alternating_and_stops_when_removed()
	{
		Scenes.Boot(1);
		// When the counter reaches the interval of 3, the next frame should request an
		// interstitial and reset the counter to 0, so it is raised again before the second frame.
		gamelogic_engine.show_fulladscounter = 3;
		Host.Frame();
		gamelogic_engine.show_fulladscounter = 3;
		Host.Frame();
		// The two requests alternate their flag, False first and then True.
		Assert.Equal(new[] { "loadInterstital(False)", "loadInterstital(True)" }, MainPanelActivity.asked.FindAll(a => a.StartsWith("loadInterstital")));
		Assert.Equal(0, gamelogic_engine.show_fulladscounter);
		// With ads removed, reaching the interval asks for nothing, so the count stays at the two
		// requests from before.
		StoreManagerScript.isRemoveAds = true;
		gamelogic_engine.show_fulladscounter = 3;
		Host.Frame();
		Assert.Equal(2, MainPanelActivity.asked.FindAll(a => a.StartsWith("loadInterstital")).Count);
	}

	[Fact]
	public void Interval_not_yet_known_is_asked_again_each_second()
	{
		// An interval of 0 at boot counts as not yet known; once the value becomes 4, the next
		// query about a second later should store it.
		MainPanelActivity.adInterval = 0;
		Scenes.Boot(1);
		MainPanelActivity.adInterval = 4;
		Host.Run(1.1f);
		Assert.Equal(4, gamelogic_engine.full_ads_counter);
	}

	[Fact]
	public void Answers_from_the_android_side_reach_the_game_and_its_listeners()
	{
		Scenes.Boot(1);
		int rewards = 0, clicks = 0;
		gamelogic_engine.clickEvent onReward = () => rewards++;
		gamelogic_engine.clickEvent onClick = () => clicks++;
		// These events are static, so the handlers are removed in finally to keep them from firing
		// in later tests.
		gamelogic_engine.ShowReward += onReward;
		gamelogic_engine.onClicked += onClick;
		try
		{
			Find("gamelogic").SendMessage("onRewardRecieved", "1");
			Assert.True(gamelogic_engine.is_RewardRecieved);
			gamelogic_engine.showRewardAd();
			Assert.False(gamelogic_engine.is_RewardRecieved);
			Find("gamelogic").SendMessage("onAdcolonyAdFilled", "");
			Assert.True(gamelogic_engine.is_reward_btn);
			Find("gamelogic").SendMessage("onAdcolonyAdOpened", "");
			Assert.False(gamelogic_engine.is_reward_btn);
			Find("gamelogic").SendMessage("onLoadGame", "data");
			Assert.True(gamelogic_engine.onloadReturned);
			// Over the four messages and the showRewardAd call, each listener is expected to have
			// fired twice.
			Assert.Equal(2, rewards);
			Assert.Equal(2, clicks);
		}
		finally
		{
			gamelogic_engine.ShowReward -= onReward;
			gamelogic_engine.onClicked -= onClick;
		}
	}

	[Fact]
	public void Progress_is_written_locally_and_uploaded_when_the_save_flag_is_raised()
	{
		Scenes.Boot(1);
		PlayerPrefs.SetInt("Total_money", 4321);
		// One frame after the flag is raised, both files are written: the cloud text starts its
		// values with the money followed by a comma, and GameData carries the item-values marker.
		saveDATA.isSaveDataOnServer = true;
		Host.Frame();
		Assert.Contains("4321,", File.ReadAllText(Path.Combine(data, "cloud_ResortTycoon.txt")));
		Assert.Contains("#Resort2_ItemValues#", File.ReadAllText(Path.Combine(data, "GameData.txt")));
	}

	[Fact]
	public void Nothing_is_uploaded_while_the_cloud_copy_is_still_to_be_loaded()
	{
		Scenes.Boot(1);
		// While a cloud copy is still waiting to be loaded, raising the save flag must not upload
		// over it.
		PlayerPrefsX.SetBool("isLoadFromServer", true);
		saveDATA.isSaveDataOnServer = true;
		Host.Frame();
		Assert.DoesNotContain("saveGameState(ResortTycoon)", MainPanelActivity.asked);
	}

	[Fact]
	public void First_signed_in_start_merges_the_cloud_copy_keeping_the_larger_and_finished_values()
	{
		Scenes.Boot(1);
		PlayerPrefs.SetInt("Total_money", 9000);
		PlayerPrefs.SetInt("Total_gem", 2);
		PlayerPrefsX.SetBool("resort2_room14_buy", true);
		PlayerPrefsX.SetBool("isResortTutorial", false);
		PlayerPrefsX.SetBoolArray("mode4_level_unlock_key", new bool[50] { true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false });
		// This stores the cloud copy; deleting prefs.json then throws away the local prefs, so
		// after the restart these values can only come back through the merge.
		Find("gamelogic").SendMessage("savingBtn");
		File.Delete(Path.Combine(data, "prefs.json"));
		Restart();
		// The local gem count of 50 beats the cloud's 2, while the cloud's 9000 beats the default
		// 1300, so each key keeps the larger value.
		PlayerPrefs.SetInt("Total_gem", 50);
		Scenes.Boot(1);
		Assert.Equal(9000, PlayerPrefs.GetInt("Total_money"));
		Assert.Equal(50, PlayerPrefs.GetInt("Total_gem"));
		Assert.True(PlayerPrefsX.GetBool("resort2_room14_buy"));
		Assert.False(PlayerPrefsX.GetBool("isResortTutorial"));
		Assert.True(PlayerPrefsX.GetBoolArray("mode4_level_unlock_key")[2]);
		Assert.False(PlayerPrefsX.GetBool("isLoadFromServer"));
	}

	[Fact]
	public void Loading_button_fetches_the_cloud_copy_again()
	{
		Scenes.Boot(1);
		PlayerPrefs.SetInt("Total_money", 7000);
		// The cloud copy holds 7000; after the local value drops to 10, the loading button should
		// bring 7000 back within a frame.
		Find("gamelogic").SendMessage("savingBtn");
		PlayerPrefs.SetInt("Total_money", 10);
		Find("gamelogic").SendMessage("LoadingBtn");
		Host.Frame();
		Assert.Equal(7000, PlayerPrefs.GetInt("Total_money"));
	}

	[Fact]
	public void Home_shine_flashes_every_five_seconds()
	{
		Scenes.Boot(1);
		Application.LoadLevel("home");
		GameObject shine = Host.FindComponent<resort2_shine_home>().shine;
		// The shine first appears after 5 seconds, showing initial_img, goes out within half a
		// second and shows again 5 seconds later.
		Host.Run(5.1f);
		Assert.True(shine.activeSelf);
		Assert.Equal("initial_img", shine.GetComponent<UI2DSprite>().sprite2D.name);
		Host.Run(0.5f);
		Assert.False(shine.activeSelf);
		Host.Run(5f);
		Assert.True(shine.activeSelf);
	}

	[Fact]
	public void Raised_sound_flags_play_their_clip_once_and_only_while_sound_is_on()
	{
		Scenes.Boot(1);
		// Running one second lets startup sounds finish before the record of played clips is
		// cleared.
		Host.Run(1f);
		AudioSource audio = Find("gamelogic").GetComponent<AudioSource>();
		audio.played.Clear();
		SoundHandler.ishand_full = true;
		SoundHandler.isButtonClick = true;
		// Two flags raised together play over two frames, each once, in this order.
		Host.Frame();
		Host.Frame();
		Assert.Equal(new[] { "hand_full", "button_click" }, audio.played.ConvertAll(c => c.name));
		gamelogic_engine.isSound = false;
		SoundHandler.isopen_prompt = true;
		// With sound off the flag is still cleared, but no clip is added to the two already
		// played.
		Host.Frame();
		gamelogic_engine.isSound = true;
		Assert.False(SoundHandler.isopen_prompt);
		Assert.Equal(2, audio.played.Count);
	}
}
