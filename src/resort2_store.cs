/*
 * Runs 19 upgrade countdowns for store items (six food counters, six rooms, decor pieces and the
 * player) and keeps upgrade levels and running flags in PlayerPrefs. Start loads or seeds that
 * state, then CallBackTimer works out how many seconds each running timer has left, either from a
 * saved start time when notifications are blocked or by asking the Android activity, and completes
 * any timer that has already run out. The time_sub coroutine then ticks once per second, updates
 * on-screen counters while the upgrade screen exists and, at zero, raises the level and saves it.
 * Every counter index i is tied to notification number i+1001.
 */
using UnityEngine;
using System.Collections;
using System;

public class resort2_store : MonoBehaviour 
{

	private DateTime LastTime;
	private DateTime currentDate;

	private int count_on;

	/// <summary>
	/// Seconds left per counter, indexed like counter_name; only the first 19 slots are used.
	/// </summary>
	public int[] get_previous_time=new int[50];

	/// <summary>
	/// Current upgrade level per counter, starting at 1 and raised by one each time a timer
	/// finishes.
	/// </summary>
	public int[] upgrade_value=new int[19];
	/// <summary>
	/// True while that counter's upgrade timer is running; time_sub ticks only these entries.
	/// </summary>
	public bool[] counter_timer_check=new bool[19];

	/// <summary>
	/// PlayerPrefs keys, one per counter: indices 0 to 5 are food, 6 to 11 are rooms, and 18 is the
	/// player.
	/// </summary>
	private string[] counter_name={"resort2_Food1_upgrade","resort2_Food2_upgrade","resort2_Food3_upgrade","resort2_Food4_upgrade","resort2_Food5_upgrade","resort2_Food6_upgrade",
		"resort2_room1_upgrade","resort2_room2_upgrade","resort2_room3_upgrade","resort2_room4_upgrade","resort2_room5_upgrade","resort2_room6_upgrade",
		"resort2_carpet_upgrade","resort2_entry_floor_upgrade","resort2_painting_upgrade","resort2_reception_upgrade","resort2_lamp_upgrade","resort2_sofa_upgrade","resort2_player_upgrade"};

	/// <summary>
	/// Minutes and seconds split from get_previous_time, used for the "m:ss" label.
	/// </summary>
	private int[] min_cal=new int[19];
	private int[] sec_cal=new int[19];

	void Start()
	{
		// Keeps the component alive across scene loads so the timers keep running outside the
		// upgrade screen.
		DontDestroyOnLoad (this);
		// On first launch every level is seeded to 1. Later launches load the saved array, which
		// replaces the values read from the per-counter keys.
		if(!PlayerPrefs.HasKey("resort2_upgrade_value_key"))
		{
			for(int i=0;i<19;i++)
			{
				upgrade_value[i]=1;
			}
			PlayerPrefsX.SetIntArray("resort2_upgrade_value_key",upgrade_value);
		}
		else
		{
			for(int i=0;i<19;i++)
			{
				if(!PlayerPrefs.HasKey(counter_name[i]))
				{
					upgrade_value[i]=1;
					PlayerPrefs.SetInt(counter_name[i],1);
				}
				else
				{
					upgrade_value[i]=PlayerPrefs.GetInt(counter_name[i]);
				}
			}
			upgrade_value=PlayerPrefsX.GetIntArray("resort2_upgrade_value_key");
		}

		// Seeds the running flags, all false, on first launch, so later reads of this key always
		// return an array.
		if(!PlayerPrefs.HasKey("counter_timer_on_resort2"))
		{
			PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",counter_timer_check);
		}
		else
		{
			counter_timer_check=PlayerPrefsX.GetBoolArray("counter_timer_on_resort2");
		}

		check_time();
	}

	void check_time()
	{
		CallBackTimer ();
	}

	/// <summary>
	/// Runs on focus change. It refreshes remaining times from the Android side and then restarts
	/// ticking, but unlike CallBackTimer it never completes a timer here.
	/// </summary>
	void only_get_time()
	{
		StopCoroutine ("time_sub");
		//get previous timer
		if(!gamelogic_engine.isnotification_block)
		{
			using (AndroidJavaClass class1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using ( AndroidJavaObject obj_Activity = class1.GetStatic<AndroidJavaObject>("ctx") )
				{
					string[] value=new string[19];
					for (int k=0; k<19; k++)
					{
						if(counter_timer_check[k])
						{
							// Asks the activity for the seconds left on notification k+1001 and
							// parses the returned string as an int.
							value[k]= obj_Activity.Call<string>("getCallBackOfNotification", k + 1 +1000);
							get_previous_time[k]=int.Parse(value[k]);
						}
					}
				}
			}
		}
		StartCoroutine ("time_sub");
	}

	/// <summary>
	/// Stops ticking, resyncs every running counter and then restarts time_sub, so a counter never
	/// ticks from a stale value.
	/// </summary>
	public void CallBackTimer()
	{
		StopCoroutine ("time_sub");

		//get previous timer
		if(gamelogic_engine.isnotification_block)
		{
			string[] value=new string[19];
			long[] lastX=new long[19];

			for (int k=0; k<19; k++)
			{
				if(counter_timer_check[k])
				{
					value[k]=PlayerPrefs.GetString((k+ 1 +1000).ToString());


					lastX[k]=Convert.ToInt64(PlayerPrefs.GetString("Date2_"+(k+ 1 +1000)));

					System.DateTime oldDate = System.DateTime.FromBinary(lastX[k]);
					System.DateTime newDate = System.DateTime.Now;

					TimeSpan difference = newDate.Subtract(oldDate);

					if((int.Parse(value[k]))>(int)(difference.TotalSeconds))
					{
						get_previous_time[k]=int.Parse (value[k])-(int)(difference.TotalSeconds);
					}
					else
					{
						get_previous_time [k] = 0;
						counter_timer_check[k]=false;
						upgrade_value[k]=upgrade_value[k]+1;
						PlayerPrefsX.SetIntArray("resort2_upgrade_value_key",upgrade_value);
						PlayerPrefs.SetInt(counter_name[k],upgrade_value[k]);
						PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",counter_timer_check);
						if (PlayerPrefs.HasKey ((k + 1 +1000).ToString())) {
							PlayerPrefs.DeleteKey ((k + 1 +1000).ToString ());
						}
						if (PlayerPrefs.HasKey ("Date2_" + (k + 1 +1000)))
						{
							PlayerPrefs.DeleteKey ("Date2_" + (k + 1 +1000));
						}
					}

				}
			}


		}
		else
		{
			
			using (AndroidJavaClass class1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using ( AndroidJavaObject obj_Activity = class1.GetStatic<AndroidJavaObject>("ctx") )
				{
					string[] value=new string[19];
					for (int i=0; i<19; i++)
					{
						if(counter_timer_check[i])
						{
							// The Android side reports seconds remaining, and 0 or less means the
							// upgrade is due. That branch completes the upgrade and then cancels
							// the notification.
							value[i]= obj_Activity.Call<string>("getCallBackOfNotification", i + 1 +1000);
							if(int.Parse(value[i])>0)
							{
								get_previous_time[i]=int.Parse (value[i]);
							}
							else
							{
								get_previous_time [i] = 0;
								counter_timer_check[i]=false;
								upgrade_value[i]=upgrade_value[i]+1;
								PlayerPrefsX.SetIntArray("resort2_upgrade_value_key",upgrade_value);
								PlayerPrefs.SetInt(counter_name[i],upgrade_value[i]);
								PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",counter_timer_check);
								stop_notification(i + 1 +1000);
							}
						}
					}
				}
			}
		}
		StopCoroutine ("time_sub");
		StartCoroutine ("time_sub");
	}

	/// <summary>
	/// Each run waits one second, counts every running counter down by one and then starts a fresh
	/// copy of itself for as long as any counter is still running.
	/// </summary>
	IEnumerator time_sub()
	{
		yield return new WaitForSeconds(1f);
		count_on=0;

		for(int i=0;i<19;i++)
		{
			if(counter_timer_check[i])
			{
				count_on++;
				get_previous_time[i]=get_previous_time[i]-1;

				// Completion path: resets the countdown, bumps and saves the level and, only while
				// the upgrade screen is loaded, updates that counter's display and detail
				// component.
				if(get_previous_time[i]<=0)
				{
					min_cal [i] = 0;
					sec_cal [i] = 0;
					get_previous_time [i] = 0;
					counter_timer_check[i]=false;
					upgrade_value[i]=upgrade_value[i]+1;
					PlayerPrefsX.SetIntArray("resort2_upgrade_value_key",upgrade_value);
					PlayerPrefs.SetInt(counter_name[i],upgrade_value[i]);
					PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",counter_timer_check);

					if(GameObject.Find("resort2_upgrade")!=null)
					{
						GameObject.Find ("UI Root").GetComponent<resort2_upgrade_ui> ().finish_now_stop_prompt ();
						// Scene counters are named from 1, so index i maps to "counter" + (i+1).
						GameObject.Find("all_counters/counter"+(i + 1)).transform.FindChild("timer_on/timer_value").GetComponent <TextMesh> ().text = "0:00";
						GameObject.Find ("all_counters/counter" + (i + 1)).transform.FindChild ("timer_on").gameObject.SetActive (false);
						if (GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> () != null) {
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().min_remaining = 0;
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().timer_on = false;
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().current_upgrade=upgrade_value[i];
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().show_effect ();
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().set_updated_counter ();
						}

						if(!gamelogic_engine.isnotification_block)
						{
							stop_notification (i + 1+1000);
						}

					}
				}
				else
				{
					// Example: 125 seconds gives min_cal 2 and sec_cal 5, which is shown as "2:05"
					// by the zero-padding branch below.
					min_cal [i] = get_previous_time [i] / 60;
					sec_cal [i] = get_previous_time [i] % 60;


					if (GameObject.Find ("resort2_upgrade") != null)
					{
						if (GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> () != null) {
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().timer_on = true;
							GameObject.Find ("all_counters/counter" + (i + 1)).GetComponent <resort2_upgrade_detail> ().min_remaining = min_cal [i];
						}
						GameObject.Find("all_counters/counter"+(i + 1)).transform.FindChild("timer_on").gameObject.SetActive (true);
						if(GameObject.Find("all_counters/counter"+(i + 1)).transform.FindChild("upgrade_anim")!=null)
						{
							GameObject.Find("all_counters/counter"+(i+1)).transform.FindChild("upgrade_anim").gameObject.SetActive(false);
						}
						if(sec_cal [i]<10)
						{
							GameObject.Find("all_counters/counter"+(i + 1)).transform.FindChild("timer_on/timer_value").GetComponent <TextMesh> ().text = min_cal [i].ToString()+":0"+sec_cal [i].ToString();
						}
						else
						{
							GameObject.Find("all_counters/counter"+(i + 1)).transform.FindChild("timer_on/timer_value").GetComponent <TextMesh> ().text = min_cal [i].ToString()+":"+sec_cal [i].ToString();
						}
					}
				}


			}

		}

		if(count_on==0)
		{
			StopCoroutine ("time_sub");
		}
		else
		{
			StartCoroutine ("time_sub");
		}

	}

	/// <summary>
	/// Starts counter notification_no-1001 with a duration of local_gems_amount minutes, where 0 is
	/// treated as 3. For example, notification 1005 with 0 gives index 4 and 180 seconds. time_sub
	/// is stopped here and is not restarted by this method.
	/// </summary>
	public void NotificationCalling(int notification_no,string counter_name,int local_gems_amount)
	{
		StopCoroutine ("time_sub");
		if(local_gems_amount==0)
		{
			local_gems_amount=3;
		}
		get_previous_time[notification_no-1-1000]=local_gems_amount*60;

		// When notifications are blocked, the duration and start time are saved for CallBackTimer
		// to work out elapsed time later. Otherwise any old notification is cancelled before a new
		// one is scheduled with the duration.
		if(gamelogic_engine.isnotification_block)
		{
			PlayerPrefs.SetString(notification_no.ToString(),get_previous_time[notification_no-1-1000].ToString());
			PlayerPrefs.SetString ("Date2_"+notification_no, DateTime.Now.ToBinary ().ToString ());
		}
		else
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					obj_Activity.Call ("cancleNotification", "Resort Empire", "Some items in your store are updated now", (long)get_previous_time[notification_no-1-1000],notification_no, false, false, false, false, false, ".wav");
				}
			}

			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					obj_Activity.Call ("setupNotification", "Resort Empire", "Some items in your store are updated now", (long)get_previous_time[notification_no-1-1000],notification_no, false, false, false, false, false, ".wav");
				}
			}
		}
	}

	/// <summary>
	/// Clears the counter's remaining time and then cancels its Android notification, using the
	/// same arguments as scheduling.
	/// </summary>
	public void stop_notification(int notification_no)
	{
		get_previous_time[notification_no-1-1000]=0;
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				obj_Activity.Call ("cancleNotification", "Resort Empire", "Some items in your store are updated now", (long)get_previous_time[notification_no-1-1000],notification_no, false, false, false, false, false, ".wav");
			}
		}
	}

	void OnApplicationFocus()
	{
		only_get_time ();
	}

}
