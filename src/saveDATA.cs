/*
 * Keeps a resort game's progress in PlayerPrefs, a local text file and a cloud save slot reached
 * through an Android Java activity, and merges a downloaded save into the local values. Awake
 * seeds default keys, then either requests a cloud load or pushes a save, depending on the
 * persisted "isLoadFromServer" flag. A save runs savegameLocally_island1 to write the sectioned
 * file, reads it back into fileBytes and hands that text to the Java side. A load is asynchronous:
 * Update polls gamelogic_engine for a returned string, writes it over the local file and calls
 * ReadGameDataLocally_island1, which merges it field by field into PlayerPrefs.
 */
using UnityEngine;
using System;
using System.IO;

public class saveDATA : MonoBehaviour
{

	/// <summary>
	/// Full text of the local save file, filled by getFile and sent as the cloud payload in
	/// saveGameState.
	/// </summary>
	public string fileBytes;
	/// <summary>
	/// Set in Awake to the persistent data folder plus a trailing slash; each file path is built as
	/// filePath + fileNameLocal + fileExt.
	/// </summary>
	public string filePath;
	public string fileNameLocal="GameData";
	public string fileExt=".txt";

	// Mode 3 (Island-1) 
	private bool[] temp_level_resort;
	/// <summary>
	/// Each unlock array and star array holds 50 slots, one per level. The arrays without the 2
	/// suffix are stored under the mode3 keys and the arrays with it under the mode4 keys.
	/// </summary>
	private bool[] temp_level_resort2;
	private int[] starCount_resort;
	private int[] starCount_resort2;
	/// <summary>
	/// Holds the latest answer from the Java isLogin call and is overwritten on every query.
	/// </summary>
	private bool is_login;
	/// <summary>
	/// Level-unlock total read from the first section of a downloaded save;
	/// ReadGameDataLocally_island1 compares it with the local total.
	/// </summary>
	private int previousLevelsUnlock;
	public static saveDATA SD;
	/// <summary>
	/// Polled and cleared in Update; while it is true, a save is pushed on the next frame, provided
	/// "isLoadFromServer" is false and the user is signed in.
	/// </summary>
	public static bool isSaveDataOnServer;
	public static bool isReadDataFromServerComplete;

	/// <summary>
	/// Startup order matters here: defaults are seeded and filePath is set before any OnLoad or
	/// saveGameState call, because both read PlayerPrefs keys and build the file path.
	/// </summary>
	void Awake()
	{
		previousLevelsUnlock=0;
		temp_level_resort = new bool[50];		
		starCount_resort = new int[50];
		temp_level_resort2 = new bool[50];		
		starCount_resort2 = new int[50];
		isSaveDataOnServer=false;
		isReadDataFromServerComplete=false;
		// Only in the "engine" scene, a user who is not signed in is sent into the Java sign-in
		// flow.
		if (Application.loadedLevelName == "engine") {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
					is_login = obj_Activity.Call<bool> ("isLogin");
				}
			}
			if (!is_login) {
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
						obj_Activity.Call ("onSignInButtonClicked");
					}
				}
			}
		}
		// Seeds the unlock counter so that the first countlevel_unlocks pass and later comparisons
		// start from a stored value.
		if (!PlayerPrefs.HasKey ("totalLevelsUnlock_counting")) {
			PlayerPrefs.SetInt ("totalLevelsUnlock_counting", 0);	
		}
		// Writes default values for every key the save file reads, so savegameLocally_island1
		// never writes an unset key.
		chkAllKeys ();
		// On a first run the flag defaults to true, so the first signed-in start pulls the cloud
		// save instead of overwriting it.
		if (!PlayerPrefs.HasKey ("isLoadFromServer")) {
			PlayerPrefsX.SetBool ("isLoadFromServer",true);
		}
		filePath = Application.persistentDataPath + "/";
		// While the flag is true, a start requests a download. Otherwise the local state is
		// uploaded. Either way, nothing happens without a signed-in user.
		if (PlayerPrefsX.GetBool ("isLoadFromServer")) {
			if (IsLogin ()) {
				OnLoad ();
			}
		} else {
			if (IsLogin ()) 
			saveGameState();
		}
	}
	/// <summary>
	/// Button handler that checks sign-in, starts the sign-in flow if needed, and then requests the
	/// cloud save through OnLoad.
	/// </summary>
	void LoadingBtn ()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
				is_login = obj_Activity.Call<bool> ("isLogin");
			}
		}
		if (!is_login) {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
					obj_Activity.Call ("onSignInButtonClicked");
				}
			}
		}

		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
				is_login = obj_Activity.Call<bool> ("isLogin");
			}
		}
		// IsLogin queries the Java side again, so a sign-in completed in the meantime is picked up
		// before OnLoad.
		if (IsLogin ()) {
			OnLoad ();
		}
	}
	/// <summary>
	/// Button handler that uploads the current state when a user is signed in.
	/// </summary>
	public void savingBtn ()
	{
		if (IsLogin ()) {
			saveGameState ();
		}
	}
	/// <summary>
	/// Returns the Java isLogin result. In the "engine" scene a false result also starts sign-in,
	/// and the second query's answer is returned.
	/// </summary>
	public bool IsLogin ()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
				is_login = obj_Activity.Call<bool> ("isLogin");
			}
		}
		// Outside the "engine" scene, the first query's answer is returned without prompting.
		if (Application.loadedLevelName == "engine") {
			if (!is_login) {
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
						obj_Activity.Call ("onSignInButtonClicked");
					}
				}
			}
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
					is_login = obj_Activity.Call<bool> ("isLogin");
				}
			}
		}
		return is_login;
	}
	/// <summary>
	/// Completes the asynchronous cloud load and handles deferred save requests, once per frame.
	/// </summary>
	void Update ()
	{
		if (gamelogic_engine.onloadReturned) {
			// Clearing the flag first means each returned load is handled only once.
			gamelogic_engine.onloadReturned = false;
			if (gamelogic_engine.loadedstring != null) {
				// A returned string is applied only if it contains the header that
				// savegameLocally_island1 writes first, so a null or unrelated payload leaves the
				// local file untouched.
				if (gamelogic_engine.loadedstring.Contains ("#TotalLevelUnlock_mode1#")) {						
					// Order is required: the payload is written to the local file first, because
					// ReadGameDataLocally_island1 parses that file rather than the string.
					saveclouddata ();
					ReadGameDataLocally_island1 ();
				}
			}
		}
		// The request is consumed even when no save happens, for example when "isLoadFromServer"
		// is still true or the user is signed out.
		if (isSaveDataOnServer) {
			isSaveDataOnServer=false;
			if (!PlayerPrefsX.GetBool ("isLoadFromServer")) {
				if (IsLogin ()) {
					saveGameState();
				}		
			}
		}
	}

	//This function reads the local file and stores the data to fileBytes which is then used to send the data to the server
	private void getFile()
	{
		// Reads the whole file as one string; it is called right after savegameLocally_island1
		// closes its writer.
		fileBytes = System.IO.File.ReadAllText(filePath+fileNameLocal+fileExt);

	}

	//This function checks the local file if exist or not 
	private bool CheckLocalSaveFile()
	{
		// True when GameData.txt already exists under filePath.
		return System.IO.File.Exists(filePath+fileNameLocal+fileExt);
	}

	// this function saves the local file and saves it to the server, invoked by saveButton
	public void saveGameState()
	{	
		// The file is rewritten from PlayerPrefs first, so the uploaded text always matches
		// current local values.
		savegameLocally_island1 ();
		getFile();
		if (IsLogin ()) {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
					// Passes the file text with a fixed slot name; the third argument is passed as
					// null.
					obj_Activity.Call ("saveGameState", new object[]{ "ResortTycoon", fileBytes, null, "saveData" });
				}
			}
		}
	}
	// this function reads the file from server , invoked by loadButton
	public void OnLoad()
	{
		// Nothing comes back from this call. Update applies the loaded save only once
		// gamelogic_engine.onloadReturned is set.
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")) {
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("ctx")) {
				obj_Activity.Call ("loadGameState", new object[]{ "ResortTycoon" });
			}
		}
	}
	//This function is called after loaded data is created to locally.
	void saveclouddata()
	{		
		// Replaces the local file with the downloaded text, which becomes the only input of the
		// merge that follows.
		System.IO.File.WriteAllText(filePath+fileNameLocal+fileExt,gamelogic_engine.loadedstring);
	}

	// Mode 3 (Island-1) 	
	public void savegameLocally_island1 ()
	{
		// The file is a sequence of sections, each a "#name#" header line, data lines and an
		// "#end#" line. ReadGameDataLocally_island1 expects the sections in exactly this order.
		StreamWriter saveGWrite = new StreamWriter (filePath + fileNameLocal + fileExt);
		// Case 1 resets the counter and case 2 adds to it, so this pair must run in this order to
		// leave the combined total for the first section.
		countlevel_unlocks (1);// HERE I WRITE COUNT SAVE
		countlevel_unlocks (2);// HERE I WRITE COUNT SAVE
		//____________________________________________totalLevelsUnlock_counting (1 = MODE1) (2=MODE2) (3=MODE3) (4=MODE4) (5=MODE5) (6=MODE6)
		saveGWrite.WriteLine("#TotalLevelUnlock_mode1#");
		saveGWrite.WriteLine(PlayerPrefs.GetInt("totalLevelsUnlock_counting"));
		saveGWrite.WriteLine("#end#");
		//__________________________________________Resort (MODE3)
		saveGWrite.WriteLine("#Resort_levelData#");	
		// Marks level 0 as unlocked in the default array used when the mode3 key is missing.
		temp_level_resort [0] = true;
		if (!PlayerPrefs.HasKey ("mode3_level_unlock_key"))
			PlayerPrefsX.SetBoolArray ("mode3_level_unlock_key", temp_level_resort);
		temp_level_resort = PlayerPrefsX.GetBoolArray ("mode3_level_unlock_key");		
		// Each row is 50 values, each followed by a comma, so splitting it gives 51 fields with an
		// empty last one; only the first 50 are read back.
		for (int i = 0; i < 50; i++) {
			saveGWrite.Write (temp_level_resort [i] + ",");
			if (i == 49) { 
				saveGWrite.WriteLine (); 
				saveGWrite.WriteLine ("#end#");
			}
		}
		//_______________________________________________Resort2 (MODE4)
		saveGWrite.WriteLine ("#Resort2_levelData#");	
		if (!PlayerPrefs.HasKey ("mode4_level_unlock_key"))
			PlayerPrefsX.SetBoolArray ("mode4_level_unlock_key", temp_level_resort2);
		temp_level_resort2 = PlayerPrefsX.GetBoolArray ("mode4_level_unlock_key");		
		for (int i = 0; i < 50; i++) {
			saveGWrite.Write (temp_level_resort2 [i] + ",");
			if (i == 49) { 
				saveGWrite.WriteLine (); 
				saveGWrite.WriteLine ("#end#");
			}
		}
		// Resort (Mode3)_levelStarCount
		saveGWrite.WriteLine ("#Resort_levelStar#");
		if (!PlayerPrefs.HasKey ("mode3_level_star_key"))
			PlayerPrefsX.SetIntArray ("mode3_level_star_key", starCount_resort);
		starCount_resort = PlayerPrefsX.GetIntArray ("mode3_level_star_key");
		for (int i = 0; i < 50; i++) {
			saveGWrite.Write (starCount_resort[i]+",");		
			if (i == 49) { 
				saveGWrite.WriteLine (); 
				saveGWrite.WriteLine ("#end#");
			}
		}
		// Resort (Mode4)_levelStarCount
		saveGWrite.WriteLine ("#Resort2_levelStar#");
		if (!PlayerPrefs.HasKey ("mode4_level_star_key"))
			PlayerPrefsX.SetIntArray ("mode4_level_star_key", starCount_resort2);
		starCount_resort2 = PlayerPrefsX.GetIntArray ("mode4_level_star_key");
		for (int i = 0; i < 50; i++) {
			saveGWrite.Write (starCount_resort2[i]+",");		
			if (i == 49) { 
				saveGWrite.WriteLine (); 
				saveGWrite.WriteLine ("#end#");
			}
		}
		// Resort (Mode3)_Item upgradeValues
		saveGWrite.WriteLine ("#Resort_ItemValues#");
		// Field positions in this row are 0 money, 1 gems, 2 to 6 Food1 to Food5, 7 to 12 room1 to
		// room6, 13 carpet, 14 pool, 15 parrot, 16 entry floor, 17 painting, 18 reception, 19
		// lamp, 20 sofa and 21 player. The reader indexes by these positions.
		saveGWrite.Write (PlayerPrefs.GetInt("Total_money")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("Total_gem")+",");
		for (int i = 1; i <= 5; i++)
			saveGWrite.Write (PlayerPrefs.GetInt("Food"+i+"_upgrade")+",");
		for (int i = 1; i <= 6; i++)
			saveGWrite.Write (PlayerPrefs.GetInt("room"+i+"_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("carpet_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("pool_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("parrot_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("entry_floor_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("painting_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("reception_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("lamp_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("sofa_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort_player_upgrade")+",");
		// Booleans are written through bool.ToString as "True" or "False", which Convert.ToBoolean
		// parses back. These four tutorial flags take positions 22 to 25.
		saveGWrite.Write (PlayerPrefsX.GetBool ("isResortTutorial")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("isUpgradeTutorial")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("isVIPTutorial")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("isVIPTutorial_store")+",");


		// The room purchase flags take positions 26 to 29, and the ready-to-buy flags after them
		// take 30 to 33.
		saveGWrite.Write (PlayerPrefsX.GetBool ("room14_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room16_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room18_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room19_buy")+",");


		saveGWrite.Write (PlayerPrefsX.GetBool ("room14_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room16_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room18_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool ("room19_ready_tobuy")+",");
		saveGWrite.WriteLine (); 
		saveGWrite.WriteLine ("#end#");



		// Resort (Mode4)_Item upgradeValues
		saveGWrite.WriteLine ("#Resort2_ItemValues#");
		// Positions in this row are 0 to 4 food, 5 to 10 rooms, 11 carpet, 12 entry floor, 13
		// painting, 14 reception, 15 lamp, 16 sofa, 17 player, 18 to 21 purchase flags and 22 to
		// 25 ready flags. There is no pool or parrot field.
		for (int i = 1; i <= 5; i++)
			saveGWrite.Write (PlayerPrefs.GetInt("resort2_Food"+i+"_upgrade")+",");
		for (int i = 1; i <= 6; i++)
			saveGWrite.Write (PlayerPrefs.GetInt("resort2_room"+i+"_upgrade")+",");

		saveGWrite.Write (PlayerPrefs.GetInt("resort2_carpet_upgrade")+",");

		saveGWrite.Write (PlayerPrefs.GetInt("resort2_entry_floor_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort2_painting_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort2_reception_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort2_lamp_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort2_sofa_upgrade")+",");
		saveGWrite.Write (PlayerPrefs.GetInt("resort2_player_upgrade")+",");

		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room14_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room16_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room18_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room19_buy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room14_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room16_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room18_ready_tobuy")+",");
		saveGWrite.Write (PlayerPrefsX.GetBool("resort2_room19_ready_tobuy")+",");
		saveGWrite.WriteLine (); 
		saveGWrite.WriteLine ("#end#");
		// The writer must be closed before getFile or a later read opens the same path.
		saveGWrite.Flush ();
		saveGWrite.Close ();
	}
	// Mode3 (Island-1) ReadGameDataLocally
	public void ReadGameDataLocally_island1 ()
	{
		// Merges the local file, normally just overwritten by a download, into PlayerPrefs. The
		// stream only moves forward, so each header search depends on the previous section having
		// been consumed.
		StreamReader saveGRead = new StreamReader (filePath + fileNameLocal + fileExt);
		string line = string.Empty;
		// Skips any lines before the first header.
		while (line != "#TotalLevelUnlock_mode1#") { // COUNT EXIST LEVELS READ
			line = saveGRead.ReadLine ();		
		}
		// Every line up to "#end#" is parsed as an int, and the last one wins. A saved file holds
		// exactly one.
		while((line=saveGRead.ReadLine())!="#end#") 
		{	
			previousLevelsUnlock=Convert.ToInt32(line);
		}
		// Recounts unlocked levels in both modes from the current PlayerPrefs, giving the local
		// total to compare with.
		countlevel_unlocks (1);// HERE I WRITE COUNT SAVE
		countlevel_unlocks (2);// HERE I WRITE COUNT SAVE
		// Level unlocks and stars are taken from the file only when its total is at least the
		// local one. For example, a file total of 7 against a local 5 replaces all four arrays,
		// while 4 against 5 keeps the local arrays.
		if (previousLevelsUnlock >= PlayerPrefs.GetInt ("totalLevelsUnlock_counting")) 
		{	
			while (line != "#Resort_levelData#") { // COUNT EXIST LEVELS READ
				line = saveGRead.ReadLine ();		
			}	
			while((line=saveGRead.ReadLine())!="#end#") 
			{
				// Only the first 50 comma-separated values are used, and each one is written back
				// to the stored array as it is parsed.
				string[] splitline=line.Split(',');
				for(int i=0; i< 50;i++)
				{
					temp_level_resort[i]=Convert.ToBoolean(splitline[i]);
					PlayerPrefsX.SetBoolArray ("mode3_level_unlock_key", temp_level_resort);
				}
			}	
			while (line != "#Resort2_levelData#") { // COUNT EXIST LEVELS READ
				line = saveGRead.ReadLine ();		
			}
			while((line=saveGRead.ReadLine())!="#end#") 
			{
				string[] splitline=line.Split(',');
				for(int i=0; i< 50;i++)
				{
					temp_level_resort2[i]=Convert.ToBoolean(splitline[i]);
					PlayerPrefsX.SetBoolArray ("mode4_level_unlock_key", temp_level_resort2);
				}
			}	
			while (line != "#Resort_levelStar#") { // COUNT EXIST LEVELS READ
				line = saveGRead.ReadLine ();		
			}		
			while((line=saveGRead.ReadLine())!="#end#") 
			{
				string[] splitline=line.Split(',');
				for(int i=0; i< 50;i++)
				{
					starCount_resort[i]=Convert.ToInt32(splitline[i]);
					PlayerPrefsX.SetIntArray ("mode3_level_star_key", starCount_resort);
				}
			}		
			while (line != "#Resort2_levelStar#") { // COUNT EXIST LEVELS READ
				line = saveGRead.ReadLine ();		
			}
			while((line=saveGRead.ReadLine())!="#end#") 
			{
				string[] splitline=line.Split(',');
				for(int i=0; i< 50;i++)
				{
					starCount_resort2[i]=Convert.ToInt32(splitline[i]);
					PlayerPrefsX.SetIntArray ("mode4_level_star_key", starCount_resort2);
				}
			}		
		}
			
			
		// Item values are merged whether or not the level sections were taken, because the search
		// skips past any sections that were not read.
		while (line != "#Resort_ItemValues#") { // COUNT EXIST LEVELS READ
			line = saveGRead.ReadLine ();		
		}
		string[] splitt=null;
		// Only the last data line before "#end#" is kept in splitt.
		while((line=saveGRead.ReadLine())!="#end#") 
		{
			splitt=line.Split(',');
		}
		// Each numeric field keeps the larger of the file and local values. For example, file
		// money 2000 against local 1500 sets 2000, and 1000 against 1500 leaves 1500; ties write
		// the same value. Food i reads position i+1 and room i reads position i+6.
		if (Convert.ToInt32 (splitt [0]) >= PlayerPrefs.GetInt ("Total_money"))
			PlayerPrefs.SetInt ("Total_money", Convert.ToInt32 (splitt [0]));
		if (Convert.ToInt32 (splitt [1]) >= PlayerPrefs.GetInt ("Total_gem"))
			PlayerPrefs.SetInt ("Total_gem", Convert.ToInt32 (splitt [1]));
		//repeating loop 5 times
		for (int i = 1; i <= 5; i++)
			if(Convert.ToInt32 (splitt [i+1]) >=PlayerPrefs.GetInt ("Food"+i+"_upgrade"))
				PlayerPrefs.SetInt ("Food"+i+"_upgrade", Convert.ToInt32 (splitt [i+1]));
		//repeating loop 6 times
		for (int i = 1; i <= 6; i++)
			if (Convert.ToInt32 (splitt [i+6]) >= PlayerPrefs.GetInt ("room" + i + "_upgrade"))
				PlayerPrefs.SetInt ("room" + i + "_upgrade", Convert.ToInt32 (splitt [i+6]));
			
		if (Convert.ToInt32 (splitt [13]) >= PlayerPrefs.GetInt ("carpet_upgrade"))
				PlayerPrefs.SetInt ("carpet_upgrade", Convert.ToInt32 (splitt [13]));
		if (Convert.ToInt32 (splitt [14]) >= PlayerPrefs.GetInt ("pool_upgrade"))
				PlayerPrefs.SetInt ("pool_upgrade", Convert.ToInt32 (splitt [14]));
		if (Convert.ToInt32 (splitt [15]) >= PlayerPrefs.GetInt ("parrot_upgrade"))
				PlayerPrefs.SetInt ("parrot_upgrade", Convert.ToInt32 (splitt [15]));
		if (Convert.ToInt32 (splitt [16]) >= PlayerPrefs.GetInt ("entry_floor_upgrade"))
				PlayerPrefs.SetInt ("entry_floor_upgrade", Convert.ToInt32 (splitt [16]));
		if (Convert.ToInt32 (splitt [17]) >= PlayerPrefs.GetInt ("painting_upgrade"))
				PlayerPrefs.SetInt ("painting_upgrade", Convert.ToInt32 (splitt [17]));
		if (Convert.ToInt32 (splitt [18]) >= PlayerPrefs.GetInt ("reception_upgrade"))
				PlayerPrefs.SetInt ("reception_upgrade", Convert.ToInt32 (splitt [18]));
		if (Convert.ToInt32 (splitt [19]) >= PlayerPrefs.GetInt ("lamp_upgrade"))
				PlayerPrefs.SetInt ("lamp_upgrade", Convert.ToInt32 (splitt [19]));
		if (Convert.ToInt32 (splitt [20]) >= PlayerPrefs.GetInt ("sofa_upgrade"))
				PlayerPrefs.SetInt ("sofa_upgrade", Convert.ToInt32 (splitt [20]));
			
		if (Convert.ToInt32 (splitt [21]) >= PlayerPrefs.GetInt ("resort_player_upgrade"))
				PlayerPrefs.SetInt ("resort_player_upgrade", Convert.ToInt32 (splitt [21]));
			
		// A tutorial flag is copied only when the file holds false, so a flag already false
		// locally can never become true again through a load.
		if (!Convert.ToBoolean (splitt [22]))
				PlayerPrefsX.SetBool ("isResortTutorial", Convert.ToBoolean (splitt [22]));
		if (!Convert.ToBoolean (splitt [23]))
				PlayerPrefsX.SetBool ("isUpgradeTutorial", Convert.ToBoolean (splitt [23]));
		if (!Convert.ToBoolean (splitt [24]))
				PlayerPrefsX.SetBool ("isVIPTutorial", Convert.ToBoolean (splitt [24]));
		if (!Convert.ToBoolean (splitt [25]))
				PlayerPrefsX.SetBool ("isVIPTutorial_store", Convert.ToBoolean (splitt [25]));
		// Purchase and ready flags are copied only when the file holds true, so a load can set
		// them but never clear them.
		if (Convert.ToBoolean (splitt [26]))
				PlayerPrefsX.SetBool ("room14_buy", Convert.ToBoolean (splitt [26]));
		if (Convert.ToBoolean (splitt [27]))
				PlayerPrefsX.SetBool ("room16_buy", Convert.ToBoolean (splitt [27]));
		if (Convert.ToBoolean (splitt [28]))
				PlayerPrefsX.SetBool ("room18_buy", Convert.ToBoolean (splitt [28]));
		if (Convert.ToBoolean (splitt [29]))
				PlayerPrefsX.SetBool ("room19_buy", Convert.ToBoolean (splitt [29]));
		if (Convert.ToBoolean (splitt [30]))
				PlayerPrefsX.SetBool ("room14_ready_tobuy", Convert.ToBoolean (splitt [30]));
		if (Convert.ToBoolean (splitt [31]))
				PlayerPrefsX.SetBool ("room16_ready_tobuy", Convert.ToBoolean (splitt [31]));
		if (Convert.ToBoolean (splitt [32]))
				PlayerPrefsX.SetBool ("room18_ready_tobuy", Convert.ToBoolean (splitt [32]));
		if (Convert.ToBoolean (splitt [33]))
				PlayerPrefsX.SetBool ("room19_ready_tobuy", Convert.ToBoolean (splitt [33]));

		
		
		// Same merge for the second resort, using the positions written under
		// "#Resort2_ItemValues#".
		while (line != "#Resort2_ItemValues#") { // COUNT EXIST LEVELS READ
			line = saveGRead.ReadLine ();		
		}
		splitt=null;
		while((line=saveGRead.ReadLine())!="#end#") 
		{
			splitt=line.Split(',');
		}
		// The reader is closed once the last section is read, before the values are applied.
		saveGRead.Close ();
		// Food i reads position i-1 and room i reads position 4+i. For example, room1 reads
		// position 5 and room6 reads position 10.
		for (int i = 1; i <= 5; i++)
					if(Convert.ToInt32 (splitt [i-1]) >=PlayerPrefs.GetInt ("resort2_Food"+i+"_upgrade"))
			PlayerPrefs.SetInt ("resort2_Food"+i+"_upgrade", Convert.ToInt32 (splitt [i-1]));
				//repeating loop 6 times
				for (int i = 1; i <= 6; i++)
					if (Convert.ToInt32 (splitt [4+i]) >= PlayerPrefs.GetInt ("resort2_room" + i + "_upgrade"))
			PlayerPrefs.SetInt ("resort2_room" + i + "_upgrade", Convert.ToInt32 (splitt [4+i]));
			
		if (Convert.ToInt32 (splitt [11]) >= PlayerPrefs.GetInt ("resort2_carpet_upgrade"))
			PlayerPrefs.SetInt ("resort2_carpet_upgrade", Convert.ToInt32 (splitt [11]));
		if (Convert.ToInt32 (splitt [12]) >= PlayerPrefs.GetInt ("resort2_entry_floor_upgrade"))
			PlayerPrefs.SetInt ("resort2_entry_floor_upgrade", Convert.ToInt32 (splitt [12]));
		if (Convert.ToInt32 (splitt [13]) >= PlayerPrefs.GetInt ("resort2_painting_upgrade"))
			PlayerPrefs.SetInt ("resort2_painting_upgrade", Convert.ToInt32 (splitt [13]));
		if (Convert.ToInt32 (splitt [14]) >= PlayerPrefs.GetInt ("resort2_reception_upgrade"))
			PlayerPrefs.SetInt ("resort2_reception_upgrade", Convert.ToInt32 (splitt [14]));
		if (Convert.ToInt32 (splitt [15]) >= PlayerPrefs.GetInt ("resort2_lamp_upgrade"))
			PlayerPrefs.SetInt ("resort2_lamp_upgrade", Convert.ToInt32 (splitt [15]));
		if (Convert.ToInt32 (splitt [16]) >= PlayerPrefs.GetInt ("resort2_sofa_upgrade"))
			PlayerPrefs.SetInt ("resort2_sofa_upgrade", Convert.ToInt32 (splitt [16]));
			
		if (Convert.ToInt32 (splitt [17]) >= PlayerPrefs.GetInt ("resort2_player_upgrade"))
			PlayerPrefs.SetInt ("resort2_player_upgrade", Convert.ToInt32 (splitt [17]));
			
		// As with the first resort, these flags are only ever set to true from the file.
		if (Convert.ToBoolean (splitt [18]))
				PlayerPrefsX.SetBool ("resort2_room14_buy", Convert.ToBoolean (splitt [18]));
		if (Convert.ToBoolean (splitt [19]))
				PlayerPrefsX.SetBool ("resort2_room16_buy", Convert.ToBoolean (splitt [19]));
		if (Convert.ToBoolean (splitt [20]))
				PlayerPrefsX.SetBool ("resort2_room18_buy", Convert.ToBoolean (splitt [20]));
		if (Convert.ToBoolean (splitt [21]))
				PlayerPrefsX.SetBool ("resort2_room19_buy", Convert.ToBoolean (splitt [21]));
		if (Convert.ToBoolean (splitt [22]))
				PlayerPrefsX.SetBool ("resort2_room14_ready_tobuy", Convert.ToBoolean (splitt [22]));
		if (Convert.ToBoolean (splitt [23]))
				PlayerPrefsX.SetBool ("resort2_room16_ready_tobuy", Convert.ToBoolean (splitt [23]));
		if (Convert.ToBoolean (splitt [24]))
				PlayerPrefsX.SetBool ("resort2_room18_ready_tobuy", Convert.ToBoolean (splitt [24]));
		if (Convert.ToBoolean (splitt [25]))
				PlayerPrefsX.SetBool ("resort2_room19_ready_tobuy", Convert.ToBoolean (splitt [25]));
				
		// In the "home" scene the scene is loaded again after the merge; other scenes are left as
		// they are.
		if (Application.loadedLevelName == "home") {
			Application.LoadLevel ("home");
		}
	}
	// Mode3 (Island-1) checkAllKeys
	void chkAllKeys ()
	{
		// Stores a default for each first-resort key that is absent and loads existing arrays into
		// the fields. Level 0 starts unlocked and stars start at zero.
		temp_level_resort [0] = true;
		if (!PlayerPrefs.HasKey ("mode3_level_unlock_key")) {
			PlayerPrefsX.SetBoolArray ("mode3_level_unlock_key", temp_level_resort);
		} else {
			temp_level_resort = PlayerPrefsX.GetBoolArray ("mode3_level_unlock_key");	
		}
		if (!PlayerPrefs.HasKey ("mode3_level_star_key")) {
			PlayerPrefsX.SetIntArray ("mode3_level_star_key", starCount_resort);
		} else {
			starCount_resort = PlayerPrefsX.GetIntArray ("mode3_level_star_key");
		}
		// A new player starts with 1300 money and 10 gems. Every upgrade level below defaults to
		// 1.
		if (!PlayerPrefs.HasKey ("Total_money")) {
			PlayerPrefs.SetInt ("Total_money", 1300);
		}
		if (!PlayerPrefs.HasKey ("Total_gem")) {
			PlayerPrefs.SetInt ("Total_gem", 10);
		}
		for (int i = 1; i <= 5; i++) {
			if (!PlayerPrefs.HasKey ("Food" + i + "_upgrade")) {
				PlayerPrefs.SetInt ("Food" + i + "_upgrade", 1);
			}
		}
		for (int i = 1; i <= 6; i++) {
			if (!PlayerPrefs.HasKey ("room" + i + "_upgrade")) {
				PlayerPrefs.SetInt ("room" + i + "_upgrade", 1);
			}
		}
		if (!PlayerPrefs.HasKey ("carpet_upgrade")) {
			PlayerPrefs.SetInt ("carpet_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("pool_upgrade")) {
			PlayerPrefs.SetInt ("pool_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("parrot_upgrade")) {
			PlayerPrefs.SetInt ("parrot_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("entry_floor_upgrade")) {
			PlayerPrefs.SetInt ("entry_floor_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("painting_upgrade")) {
			PlayerPrefs.SetInt ("painting_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("reception_upgrade")) {
			PlayerPrefs.SetInt ("reception_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("lamp_upgrade")) {
			PlayerPrefs.SetInt ("lamp_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("sofa_upgrade")) {
			PlayerPrefs.SetInt ("sofa_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort_player_upgrade")) {
			PlayerPrefs.SetInt ("resort_player_upgrade", 1);
		}
		// Tutorial flags default to true, while purchase and ready-to-buy flags default to false.
		if (!PlayerPrefs.HasKey ("isResortTutorial")) {
			PlayerPrefsX.SetBool ("isResortTutorial", true);
		}					
		if (!PlayerPrefs.HasKey ("isUpgradeTutorial")) {
			PlayerPrefsX.SetBool ("isUpgradeTutorial", true);
		}
		if (!PlayerPrefs.HasKey ("isVIPTutorial")) {
			PlayerPrefsX.SetBool ("isVIPTutorial", true);
		}
		if (!PlayerPrefs.HasKey ("isVIPTutorial_store")) {
			PlayerPrefsX.SetBool ("isVIPTutorial_store", true);
		}
		if (!PlayerPrefs.HasKey ("room14_buy")) {
			PlayerPrefsX.SetBool ("room14_buy", false);
		}
		if (!PlayerPrefs.HasKey ("room16_buy")) {
			PlayerPrefsX.SetBool ("room16_buy", false);
		}
		if (!PlayerPrefs.HasKey ("room18_buy")) {
			PlayerPrefsX.SetBool ("room18_buy", false);
		}
		if (!PlayerPrefs.HasKey ("room19_buy")) {
			PlayerPrefsX.SetBool ("room19_buy", false);
		}


		if (!PlayerPrefs.HasKey ("room14_ready_tobuy")) {
			PlayerPrefsX.SetBool ("room14_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("room16_ready_tobuy")) {
			PlayerPrefsX.SetBool ("room16_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("room18_ready_tobuy")) {
			PlayerPrefsX.SetBool ("room18_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("room19_ready_tobuy")) {
			PlayerPrefsX.SetBool ("room19_ready_tobuy", false);
		}
		// Chained so that one call from Awake seeds the keys for both resorts.
		chkAllKeys2 ();
	}
	void chkAllKeys2 ()
	{
		// Seeds the second resort's keys. Its unlock array has no level forced open, so its
		// default is the array's all-false initial contents.
		if (!PlayerPrefs.HasKey ("mode4_level_unlock_key")) {
			PlayerPrefsX.SetBoolArray ("mode4_level_unlock_key", temp_level_resort2);
		} else {
			temp_level_resort2 = PlayerPrefsX.GetBoolArray ("mode4_level_unlock_key");	
		}
		if (!PlayerPrefs.HasKey ("mode4_level_star_key")) {
			PlayerPrefsX.SetIntArray ("mode4_level_star_key", starCount_resort2);
		} else {
			starCount_resort2 = PlayerPrefsX.GetIntArray ("mode4_level_star_key");
		}
		for (int i = 1; i <= 5; i++) {
			if (!PlayerPrefs.HasKey ("resort2_Food" + i + "_upgrade")) {
				PlayerPrefs.SetInt ("resort2_Food" + i + "_upgrade", 1);
			}
		}
		for (int i = 1; i <= 6; i++) {
			if (!PlayerPrefs.HasKey ("resort2_room" + i + "_upgrade")) {
				PlayerPrefs.SetInt ("resort2_room" + i + "_upgrade", 1);
			}
		}
		if (!PlayerPrefs.HasKey ("resort2_carpet_upgrade")) {
			PlayerPrefs.SetInt ("resort2_carpet_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_entry_floor_upgrade")) {
			PlayerPrefs.SetInt ("resort2_entry_floor_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_painting_upgrade")) {
			PlayerPrefs.SetInt ("resort2_painting_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_reception_upgrade")) {
			PlayerPrefs.SetInt ("resort2_reception_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_lamp_upgrade")) {
			PlayerPrefs.SetInt ("resort2_lamp_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_sofa_upgrade")) {
			PlayerPrefs.SetInt ("resort2_sofa_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_player_upgrade")) {
			PlayerPrefs.SetInt ("resort2_player_upgrade", 1);
		}
		if (!PlayerPrefs.HasKey ("resort2_room14_buy")) {
			PlayerPrefsX.SetBool ("resort2_room14_buy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room16_buy")) {
			PlayerPrefsX.SetBool ("resort2_room16_buy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room18_buy")) {
			PlayerPrefsX.SetBool ("resort2_room18_buy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room19_buy")) {
			PlayerPrefsX.SetBool ("resort2_room19_buy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room14_ready_tobuy")) {
			PlayerPrefsX.SetBool ("resort2_room14_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room16_ready_tobuy")) {
			PlayerPrefsX.SetBool ("resort2_room16_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room18_ready_tobuy")) {
			PlayerPrefsX.SetBool ("resort2_room18_ready_tobuy", false);
		}
		if (!PlayerPrefs.HasKey ("resort2_room19_ready_tobuy")) {
			PlayerPrefsX.SetBool ("resort2_room19_ready_tobuy", false);
		}
	}
	// Mode3 (Island-1) countlevel_unlocks
	void countlevel_unlocks (int mode_no)
	{
		// Recomputes the combined unlock count in "totalLevelsUnlock_counting". For example, 3
		// unlocked mode3 levels and 2 unlocked mode4 levels give 3 after case 1 and 5 after case
		// 2.
		switch (mode_no) {
		case 1:
			temp_level_resort [0] = true;
			// Resets the counter, so case 1 always starts the total from zero.
			PlayerPrefs.SetInt ("totalLevelsUnlock_counting", 0);
			if (!PlayerPrefs.HasKey ("mode3_level_unlock_key"))
				PlayerPrefsX.SetBoolArray ("mode3_level_unlock_key", temp_level_resort);
			temp_level_resort = PlayerPrefsX.GetBoolArray ("mode3_level_unlock_key");
			for (int i = 0; i < 50; i++) {		
				if (temp_level_resort [i])
					PlayerPrefs.SetInt ("totalLevelsUnlock_counting", PlayerPrefs.GetInt ("totalLevelsUnlock_counting") + 1); 
			}
			break;
		// Adds to the existing counter without resetting it, so it must follow case 1.
		case 2:
			if (!PlayerPrefs.HasKey ("mode4_level_unlock_key"))
				PlayerPrefsX.SetBoolArray ("mode4_level_unlock_key", temp_level_resort2);
			temp_level_resort2 = PlayerPrefsX.GetBoolArray ("mode4_level_unlock_key");
			for (int i = 0; i < 50; i++) {		
				if (temp_level_resort2 [i])
					PlayerPrefs.SetInt ("totalLevelsUnlock_counting", PlayerPrefs.GetInt ("totalLevelsUnlock_counting") + 1); 
			}
			break;
		}
	}
}
