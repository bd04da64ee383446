// Stand-in for the game's Android activity com.games.apps.main.MainPanelActivity. Ads, sign-in
// and the cloud save server are not rebuilt: ad calls are recorded, sign-in is a flag, the cloud
// save and the local notifications are kept in files beside the prefs. Answers to the game go by
// SendMessage to the object that carries gamelogic_engine, as the engine's Java bridge does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();

		// Settings: the full-screen ad interval and whether notifications are blocked.
		public static int adInterval = 3;
		public static bool notificationsBlocked;

		public static readonly List<string> asked = new List<string>();
		public static bool signedIn;

		static void Record(string call)
		{
			asked.Add(call);
			Host.Say("[android] " + call);
		}

		static void Answer(string method, string value)
		{
			GameObject receiver = Host.FindByComponentName("gamelogic_engine");
			if (receiver != null) receiver.SendMessage(method, value);
		}

		public void hideAds(bool hide) { Record("hideAds(" + hide + ")"); }
		public void IntializeIntertital() { Record("IntializeIntertital()"); }
		public void setBuildForGplay(string build) { Record("setBuildForGplay(" + build + ")"); }
		public void intailizeGPlusText(string color, string text, int size) { Record("intailizeGPlusText(" + text + ")"); }
		public void intailizeGPlusButton(int x, int y, int z) { Record("intailizeGPlusButton()"); }
		public void hideplusOneButton(bool hide) { Record("hideplusOneButton(" + hide + ")"); }
		public void set_AppId(string id) { Record("set_AppId(" + id + ")"); }
		public void loadInterstital(bool alternate) { Record("loadInterstital(" + alternate + ")"); }
		public int getInterval() { return adInterval; }
		public bool isOreo() { return notificationsBlocked; }

		// No ad is shown here, so none is watched to the end: the answer is "not rewarded".
		public void showRewardAd()
		{
			Record("showRewardAd()");
			Answer("onRewardRecieved", "0");
		}

		public void exit_Activity()
		{
			Record("exit_Activity()");
			Application.Quit();
		}

		public bool isLogin() { return signedIn; }

		public void onSignInButtonClicked()
		{
			Record("onSignInButtonClicked()");
			signedIn = true;
		}

		static string CloudFile(string slot) { return Path.Combine(Application.persistentDataPath, "cloud_" + slot + ".txt"); }

		public void saveGameState(string slot, string data, string image, string description)
		{
			Record("saveGameState(" + slot + ")");
			File.WriteAllText(CloudFile(slot), data);
		}

		public void loadGameState(string slot)
		{
			Record("loadGameState(" + slot + ")");
			Answer("onLoadGame", File.Exists(CloudFile(slot)) ? File.ReadAllText(CloudFile(slot)) : "");
		}

		static string NotificationFile { get { return Path.Combine(Application.persistentDataPath, "notifications.json"); } }

		static Dictionary<string, long> Notifications()
		{
			return File.Exists(NotificationFile) ? JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(NotificationFile)) : new Dictionary<string, long>();
		}

		static void Keep(Dictionary<string, long> due)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(NotificationFile, JsonSerializer.Serialize(due));
		}

		public void setupNotification(string title, string text, long seconds, int id, bool a, bool b, bool c, bool d, bool e, string sound)
		{
			Record("setupNotification(" + id + ", " + seconds + "s)");
			Dictionary<string, long> due = Notifications();
			due[id.ToString()] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + seconds;
			Keep(due);
		}

		public void cancleNotification(string title, string text, long seconds, int id, bool a, bool b, bool c, bool d, bool e, string sound)
		{
			Record("cancleNotification(" + id + ")");
			Dictionary<string, long> due = Notifications();
			due.Remove(id.ToString());
			Keep(due);
		}

		public string getCallBackOfNotification(int id)
		{
			long left = Notifications().TryGetValue(id.ToString(), out long at) ? at - DateTimeOffset.UtcNow.ToUnixTimeSeconds() : 0;
			return Math.Max(0, left).ToString();
		}
	}
}
