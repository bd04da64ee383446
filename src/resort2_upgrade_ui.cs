/*
 * Runs the screen shown before a resort2 level. It rebuilds which rooms and food counters are
 * unlocked from PlayerPrefs, shows a briefing for home_script.mode4_level_no, and handles two
 * prompts: buying a counter upgrade with money, and finishing a running upgrade early with gems.
 * Awake sets the saved flags and scene objects first; Start then loads the balances, fetches
 * resort2_store and animates the base buttons in. Each prompt disables the counter colliders while
 * it is open, and its close path turns them back on. counter_name_pressed carries the chosen
 * counter from the call that opens a prompt to the handler that confirms it. Upgrade state lives
 * both on each counter's resort2_upgrade_detail and in resort2_store arrays that are saved to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class resort2_upgrade_ui : MonoBehaviour
{
	public UILabel money_label, gem_label;
	public GameObject briefing_panel, upgrade_panel, finish_now_panel, sprite_no_touch;
	
	public UILabel upgrade_amount_label, finish_time_label, finish_gem_val;
	public UI2DSprite upgrade_img1, upgrade_img2;
	
	/// <summary>
	/// The three upgrade-picture arrays are indexed by counter number minus one, so counter 1 uses
	/// slot 0 and counter 12 uses slot 11. The initializers create 16 slots in each array.
	/// </summary>
	public Sprite[] First_upgrade = new Sprite[16];
	public Sprite[] second_upgrade = new Sprite[16];
	public Sprite[] third_upgrade = new Sprite[16];
	
	public Sprite star_enable, star_disable;
	public UILabel Upgrade_Text1, Upgrade_Text2;
	
	/// <summary>
	/// Holds the price passed to set_details_in_prompt, because buy_yes takes no arguments and must
	/// charge that price after the player confirms.
	/// </summary>
	private int local_upgrade_amount;
	/// <summary>
	/// Holds a name such as "counter12", built from the counter number. buy_yes and finish_gem_fn
	/// get the number back with Substring(7), which drops the seven letters of "counter":
	/// "counter12" gives 12.
	/// </summary>
	private string counter_name_pressed;
	
	private int local_current_upgrade;
	
	/// <summary>
	/// In the rooms list, the entries 5, 25, 12 and 19 match the level thresholds Awake uses for
	/// the ready flags of room14, room16, room18 and room19. The food list holds 4, 15, 9 and 21,
	/// the thresholds chk_counters uses.
	/// </summary>
	public static List<int> floor_food_item_intro_level_no = new List<int>(){4,15,9,1,21,1};
	public static List<int> rooms_intro_level_no = new List<int>(){1,1,5,25,12,19};
	
	private int[] food_item_intro_key_arr=new int[6];
	private int[] rooms_intro_key_arr=new int[6];
	
	private resort2_store store_mode_obj;
	private int local_gems_amount;
	/// <summary>
	/// While this is true, Update copies the timer text and gem price of the counter cached by
	/// finish_now_fn into the finish-now prompt every frame.
	/// </summary>
	public bool timer_show=false;
	
	public GameObject home_btn,money_bg,diamond_bg,start_btn,INAppHandler;
	
	private resort2_Level_manager Level_manager_resort_obj;
	/// <summary>
	/// Four food counter objects. chk_counters shows or hides them from the saved food1, food2,
	/// food3 and food5 flags, in that order.
	/// </summary>
	public GameObject[] foodCounter;
	public GameObject notify_panel;
	void Awake(){
		
		// Needs an active object named "Engine" that carries resort2_Level_manager. Awake reads
		// that manager below, so the lookup must come first.
		Level_manager_resort_obj=GameObject.Find("Engine").GetComponent<resort2_Level_manager>();
		
		// A missing key is written as false, so the GetBool reads below always find a stored
		// value. Keys that already exist, including those set to true, are left unchanged.
		if (!PlayerPrefs.HasKey ("resort2_room14_buy"))
			PlayerPrefsX.SetBool("resort2_room14_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_room16_buy"))
			PlayerPrefsX.SetBool("resort2_room16_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_room18_buy"))
			PlayerPrefsX.SetBool("resort2_room18_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_room19_buy"))
			PlayerPrefsX.SetBool("resort2_room19_buy",false);
		
		if (!PlayerPrefs.HasKey ("resort2_room14_ready_tobuy"))
			PlayerPrefsX.SetBool("resort2_room14_ready_tobuy",false);
		if (!PlayerPrefs.HasKey ("resort2_room16_ready_tobuy"))
			PlayerPrefsX.SetBool("resort2_room16_ready_tobuy",false);
		if (!PlayerPrefs.HasKey ("resort2_room18_ready_tobuy"))
			PlayerPrefsX.SetBool("resort2_room18_ready_tobuy",false);
		if (!PlayerPrefs.HasKey ("resort2_room19_ready_tobuy"))
			PlayerPrefsX.SetBool("resort2_room19_ready_tobuy",false);
		
		
		// Readiness depends only on the current level, and this code only ever raises it. At level
		// 12, for example, room14 (threshold 5) and room18 (threshold 12) become ready, while
		// room16 (25) and room19 (19) keep their stored value. Once a ready flag is true, nothing
		// here sets it back to false.
		if(home_script.mode4_level_no>=5){
			PlayerPrefsX.SetBool("resort2_room14_ready_tobuy",true);}
		if(home_script.mode4_level_no>=25){
			PlayerPrefsX.SetBool("resort2_room16_ready_tobuy",true);}
		if(home_script.mode4_level_no>=12){
			PlayerPrefsX.SetBool("resort2_room18_ready_tobuy",true);}
		if(home_script.mode4_level_no>=19){
			PlayerPrefsX.SetBool("resort2_room19_ready_tobuy",true);}
		
		
		
		
		// For an unbought room, the room object is shown and the matching counter (counter9 to
		// counter12) is hidden. For a bought room, the room object is hidden and the counter stays
		// as the scene has it. GameObject.Find only returns active objects, so a counter hidden
		// here cannot be found by name later; the lookups by name below check for null for that
		// reason.
		if(!PlayerPrefsX.GetBool("resort2_room14_buy")){
			GameObject.Find("counter9").SetActive(false);
			GameObject.Find("room14").SetActive(true);
		}else
			GameObject.Find("room14").SetActive(false);
		if(!PlayerPrefsX.GetBool("resort2_room16_buy")){
			GameObject.Find("counter10").SetActive(false);
			GameObject.Find("room16").SetActive(true);
		}else
			GameObject.Find("room16").SetActive(false);
		if(!PlayerPrefsX.GetBool("resort2_room18_buy")){
			GameObject.Find("counter11").SetActive(false);
			GameObject.Find("room18").SetActive(true);
		}else
			GameObject.Find("room18").SetActive(false);
		if(!PlayerPrefsX.GetBool("resort2_room19_buy")){
			GameObject.Find("counter12").SetActive(false);
			GameObject.Find("room19").SetActive(true);
		}else
			GameObject.Find("room19").SetActive(false);
		
		// Counters stay untouchable while the briefing is open. close_brief_anim turns them back
		// on after the briefing closes.
		set_counter_collider_false();
		
		// level_details must run before the next lines, because they read level_target and
		// total_customer from the level manager to fill the briefing.
		Level_manager_resort_obj.level_details(home_script.mode4_level_no);
		
		// The briefing panel must contain Panel/level_no, Panel/target_value and
		// Panel/customer_value, each with a UILabel.
		briefing_panel.transform.FindChild("Panel/level_no").GetComponent<UILabel>().text=(home_script.mode4_level_no).ToString();
		briefing_panel.transform.FindChild("Panel/target_value").GetComponent<UILabel>().text=Level_manager_resort_obj.level_target.ToString();
		briefing_panel.transform.FindChild("Panel/customer_value").GetComponent<UILabel>().text=Level_manager_resort_obj.total_customer.ToString();
		
		briefing_panel.SetActive(true);
		
		// lang_change looks up "play_loading" by name, so that object must be active when Awake
		// runs.
		lang_change();
		SoundHandler.SoundChange=false;
		
		// chk_counters runs last in Awake, after the room setup, and controls the four food
		// counters.
		chk_counters();
	}
	
	/// <summary>
	/// Food counters unlock by level alone: food1 at level 4, food3 at 9, food2 at 15 and food5 at
	/// 21. At level 10, food1 and food3 are true, so foodCounter[0] and foodCounter[2] show. Flags
	/// that were stored as true earlier stay true.
	/// </summary>
	private void chk_counters(){
		if (!PlayerPrefs.HasKey ("resort2_food1_buy"))
				PlayerPrefsX.SetBool("resort2_food1_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_food2_buy"))
				PlayerPrefsX.SetBool("resort2_food2_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_food3_buy"))
				PlayerPrefsX.SetBool("resort2_food3_buy",false);
		if (!PlayerPrefs.HasKey ("resort2_food5_buy"))
				PlayerPrefsX.SetBool("resort2_food5_buy",false);
		
		// These lines only set flags to true, so a counter unlocked once stays unlocked even if a
		// lower level number is loaded later.
		if(home_script.mode4_level_no>=4)
			PlayerPrefsX.SetBool("resort2_food1_buy",true);
		if(home_script.mode4_level_no>=9)
			PlayerPrefsX.SetBool("resort2_food3_buy",true);
		if(home_script.mode4_level_no>=15)
			PlayerPrefsX.SetBool("resort2_food2_buy",true);
		if(home_script.mode4_level_no>=21)
			PlayerPrefsX.SetBool("resort2_food5_buy",true);
		
		
		// foodCounter[0] to [3] follow food1, food2, food3 and food5 in that order, which is not
		// the order in which they unlock by level.
		if(PlayerPrefsX.GetBool("resort2_food1_buy"))
			foodCounter[0].SetActive(true);
		else
			foodCounter[0].SetActive(false);
		if(PlayerPrefsX.GetBool("resort2_food2_buy"))
			foodCounter[1].SetActive(true);
		else
			foodCounter[1].SetActive(false);
		if(PlayerPrefsX.GetBool("resort2_food3_buy"))
			foodCounter[2].SetActive(true);
		else
			foodCounter[2].SetActive(false);
		if(PlayerPrefsX.GetBool("resort2_food5_buy"))
			foodCounter[3].SetActive(true);
		else
			foodCounter[3].SetActive(false);
		
		
		
	}
	
	/// <summary>
	/// Disables the 2D colliders on counter1 through counter21 and on each room's child
	/// "GameObject", so taps behind an open prompt hit nothing. Any name that Find does not return,
	/// because the object is inactive or absent, is skipped.
	/// </summary>
	public void set_counter_collider_false(){
		for (int m=1; m<=21; m++) {
			if(GameObject.Find("counter"+(m)) != null){
				GameObject.Find("counter"+(m)).GetComponent<BoxCollider2D>().enabled = false;}
		}
		if(GameObject.Find("room14/GameObject") != null){
		  	GameObject.Find("room14/GameObject").GetComponent<BoxCollider2D>().enabled = false;}
		if(GameObject.Find("room16/GameObject") != null){
		  	GameObject.Find("room16/GameObject").GetComponent<BoxCollider2D>().enabled = false;}
		if(GameObject.Find("room18/GameObject") != null){
		 	GameObject.Find("room18/GameObject").GetComponent<BoxCollider2D>().enabled = false;}
		if(GameObject.Find("room19/GameObject") != null){
		 	GameObject.Find("room19/GameObject").GetComponent<BoxCollider2D>().enabled = false;}
	
	}
	
	/// <summary>
	/// Re-enables every counter collider that can be found. A room's tap collider comes back only
	/// once that room's ready_tobuy flag is true, so a room still locked by level stays untouchable
	/// after any prompt closes.
	/// </summary>
	public void set_counter_collider_true(){
		
		for (int m=1; m<=21; m++) {
			if(GameObject.Find("counter"+(m)) != null){
				GameObject.Find("counter"+(m)).GetComponent<BoxCollider2D>().enabled = true;}
		}
		
		if(PlayerPrefsX.GetBool("resort2_room14_ready_tobuy")){
			if(GameObject.Find("room14/GameObject") != null){
		  		GameObject.Find("room14/GameObject").GetComponent<BoxCollider2D>().enabled = true;}
	  	}
		
		if(PlayerPrefsX.GetBool("resort2_room16_ready_tobuy")){
			if(GameObject.Find("room16/GameObject") != null){
		  		GameObject.Find("room16/GameObject").GetComponent<BoxCollider2D>().enabled = true;}
	  	}
		if(PlayerPrefsX.GetBool("resort2_room18_ready_tobuy")){
			if(GameObject.Find("room18/GameObject") != null){
		 		GameObject.Find("room18/GameObject").GetComponent<BoxCollider2D>().enabled = true;}
	  	}
		if(PlayerPrefsX.GetBool("resort2_room19_ready_tobuy")){
			if(GameObject.Find("room19/GameObject") != null){
		 		GameObject.Find("room19/GameObject").GetComponent<BoxCollider2D>().enabled = true;}
	  	}	
		
	}
	
	/// <summary>
	/// Calls upgrade_amount_set on each found counter that has resort2_upgrade_detail; counters
	/// without that component are skipped. It runs after a paid upgrade starts and after a gem
	/// finish.
	/// </summary>
	public void set_counter_anim_up_true(){
		
		for (int m=1; m<=21; m++) {
			if(GameObject.Find("counter"+(m)) != null ){
				if( GameObject.Find("counter"+(m)).GetComponent<resort2_upgrade_detail>()!=null)
					GameObject.Find("counter"+(m)).GetComponent<resort2_upgrade_detail>().upgrade_amount_set();
			}
		}
	}
	
	
	
	/// <summary>
	/// Start runs after Awake, so the briefing is already open and the colliders are already off
	/// when this begins.
	/// </summary>
	void Start () {
		
		// Calls into the Android activity's static "ctx" object to hide a button and then the ads.
		// The using blocks dispose each Java handle once its call returns.
		using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("hideplusOneButton", true);
			}
		}
		using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("hideAds", true);
			}
		}
		
		// Needs an active "Loading_root" with a child LoadingPanel. Hiding that child removes the
		// loading screen once this scene is running.
		GameObject.Find("Loading_root").transform.FindChild("LoadingPanel").gameObject.SetActive(false);
		
		set_counter_collider_false();
		// store_mode_obj is assigned only here, so buy_yes and finish_gem_fn depend on Start
		// having run.
		store_mode_obj=GameObject.Find("Engine").GetComponent<resort2_store>();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved balance sees 0
		// coins and 0 gems.
		money_label.text=(PlayerPrefs.GetInt("Total_money")).ToString();
		gem_label.text=PlayerPrefs.GetInt("Total_gem").ToString();
		
		// The four base controls start hidden, and btn_anin_start brings them back one at a time.
		home_btn.SetActive(false);
		money_bg.SetActive(false);
		diamond_bg.SetActive(false);
		start_btn.SetActive(false);
		StartCoroutine("btn_anin_start");
	}
	
	/// <summary>
	/// Reveals the home button, money bar, diamond bar and start button 0.1 s apart, about 0.4 s in
	/// total. It raises the popup sound flag once for each control.
	/// </summary>
	IEnumerator btn_anin_start(){
		yield return new WaitForSeconds(0.1F);
		home_btn.SetActive(true);
		SoundHandler.isButton_popup=true;
		yield return new WaitForSeconds(0.1F);
		money_bg.SetActive(true);
		SoundHandler.isButton_popup=true;
		yield return new WaitForSeconds(0.1F);
		diamond_bg.SetActive(true);
		SoundHandler.isButton_popup=true;
		yield return new WaitForSeconds(0.1F);
		start_btn.SetActive(true);
		SoundHandler.isButton_popup=true;
	}
	
	/// <summary>
	/// Fills the upgrade prompt for one counter and opens it. It stores the counter name, price and
	/// gem amount in fields because the confirm handler receives no arguments. max_upgrade picks
	/// the layout: 2 shows type2 with pictures for steps 1 to 2; 3 shows type3 with stars, and
	/// current_upgrade picks the step pictures. With any other max_upgrade, both layouts and images
	/// keep whatever the last prompt left.
	/// </summary>
	public void set_details_in_prompt(int upgrade_amount,int counter_no,int max_upgrade, int current_upgrade,int gems_amount, bool istextChange){
		SoundHandler.isopen_prompt=true;
		
		counter_name_pressed="counter"+counter_no.ToString();
		
		local_upgrade_amount=upgrade_amount;
		local_current_upgrade=current_upgrade;
		
		local_gems_amount=gems_amount;
		
		upgrade_amount_label.text=upgrade_amount.ToString();
		
		switch(max_upgrade){
			case 2:
				upgrade_panel.transform.FindChild("Panel/type2").gameObject.SetActive(true);
				upgrade_panel.transform.FindChild("Panel/type3").gameObject.SetActive(false);
			
				upgrade_img1.sprite2D=First_upgrade[counter_no-1];
				upgrade_img2.sprite2D=second_upgrade[counter_no-1];
			
				Upgrade_Text1.text="1";
				Upgrade_Text2.text="2";
			break;
			case 3:
				upgrade_panel.transform.FindChild("Panel/type2").gameObject.SetActive(false);
				upgrade_panel.transform.FindChild("Panel/type3").gameObject.SetActive(true);
			
				// Stars up to current_upgrade are lit. With current_upgrade 2, star1 and star2 use
				// star_enable and star3 uses star_disable.
				for (int i=1; i<=3; i++) {
					if(i<=current_upgrade){
						upgrade_panel.transform.FindChild("Panel/type3/star"+(i)).GetComponent<UI2DSprite>().sprite2D=star_enable;}
					else{
						upgrade_panel.transform.FindChild("Panel/type3/star"+(i)).GetComponent<UI2DSprite>().sprite2D=star_disable;}
				}
				
				// current_upgrade 1 shows pictures for steps 1 to 2; current_upgrade 2 shows steps
				// 2 to 3. Any other value, such as 3, leaves the pictures and numbers from the
				// previous prompt.
				switch(current_upgrade){
					case 1:
						upgrade_img1.sprite2D=First_upgrade[counter_no-1];
						upgrade_img2.sprite2D=second_upgrade[counter_no-1];
						
						Upgrade_Text1.text="1";
						Upgrade_Text2.text="2";
					break;
					case 2:
						upgrade_img1.sprite2D=second_upgrade[counter_no-1];
						upgrade_img2.sprite2D=third_upgrade[counter_no-1];
					
						Upgrade_Text1.text="2";
						Upgrade_Text2.text="3";
					break;
				}
			break;
		}
		
		// The body text is set after the layout. The touch blocker and collider shutdown then
		// follow, so nothing outside the panel can be tapped until a close path reverses both.
		upgrade_prompt_text(istextChange);
		
		sprite_no_touch.SetActive(true);
		set_counter_collider_false();
		upgrade_panel.SetActive(true);
		
	}
	
	/// <summary>
	/// istextChange chooses the capacity wording over the profit wording. For a language key not
	/// listed here, up_text keeps what lang_change or the last prompt wrote into it.
	/// </summary>
	private void upgrade_prompt_text(bool istextChange){
		switch(PlayerPrefs.GetString("language_select")){
			case "english":
				if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade will increase capacity by 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade will increase your profit by 25%";
			break;
			case "france":
				 if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La mise à niveau augmentera la capacité de 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La mise à niveau augmentera votre bénéfice de 25%";
			break;
			case "russian":
				 if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Модернизация увеличит мощность на 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Обновление повысит вашу прибыль на 25%";
			break;
			case "korean":
				 if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="업그레이드하면 용량이 2 씩 증가합니다.";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="업그레이드하면 수익이 25 % 증가합니다.";
			break;
			case "japenese":
				if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="アップグレードにより容量が2増加します";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="アップグレードにより利益が25％増加します";
			break;
			case "spanish":
				if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La actualización aumentará la capacidad en 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La actualización aumentará sus ganancias en un 25%";
			break;
			case "german":
				if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade erhöht die Kapazität um 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade erhöht Ihren Gewinn um 25%";
			break;
			case "portuguese":
				 if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="O upgrade aumentará a capacidade em 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade irá aumentar o seu lucro em 25%";
			break;
			case "italian":
				if(istextChange)
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="L'aggiornamento aumenta la capacità di 2";
				else
					upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Aggiornare aumenterà il vostro profitto del 25%";
			break;
		}
		
	}
	
	void buy_yes(){
		
		// On level 2, the upgrade tutorial step is hidden and its flag cleared before the money
		// check, so the tutorial ends even when the player cannot pay.
		if(home_script.mode4_level_no==2 && PlayerPrefsX.GetBool("isUpgradeTutorial")){
			if(GameObject.Find("tutorial").transform.FindChild("tut_upgrade_burger2")!=null){
				GameObject.Find("tutorial").transform.FindChild("tut_upgrade_burger2").gameObject.SetActive(false);
			}
			PlayerPrefsX.SetBool("isUpgradeTutorial",false);
		}
		
		// A balance exactly equal to the price is enough. With 500 money and a price of 500, the
		// balance drops to 0.
		if(PlayerPrefs.GetInt("Total_money")>=local_upgrade_amount){
			
			SoundHandler.isamount_transfer=true;
			
			// The new balance is saved and shown at once, before the timer is started.
			int total_money=PlayerPrefs.GetInt("Total_money")-local_upgrade_amount;
			PlayerPrefs.SetInt("Total_money",total_money);
			money_label.text=total_money.ToString();
			
			// For "counter12", Substring(7) gives "12", so index 11 of counter_timer_check is set.
			// The whole array is then saved under counter_timer_on_resort2.
			store_mode_obj.counter_timer_check[(int.Parse(counter_name_pressed.Substring(7)))-1]=true;
			PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",store_mode_obj.counter_timer_check);
			
			// Marks the counter's own resort2_upgrade_detail as timing, alongside the store array
			// set just above.
			if(GameObject.Find(counter_name_pressed).GetComponent<resort2_upgrade_detail>()!=null){
				 GameObject.Find(counter_name_pressed).GetComponent<resort2_upgrade_detail>().timer_on=true;
			}
			else{
				 GameObject.Find(counter_name_pressed).GetComponent<resort2_upgrade_detail>().timer_on=true;
			}
			// The notification id is the counter number plus 1000: counter 3 uses 1003.
			// finish_gem_fn builds the same id to cancel it. The gem amount from the prompt is
			// passed along too.
			store_mode_obj.NotificationCalling(int.Parse(counter_name_pressed.Substring(7))+1000,counter_name_pressed,local_gems_amount);
			store_mode_obj.CallBackTimer();
			
			// Closing steps: the touch blocker is removed, the counters refresh, the panel is
			// hidden, and the colliders are re-enabled.
			sprite_no_touch.SetActive(false);
			
			set_counter_anim_up_true();
			upgrade_panel.SetActive(false);
			SoundHandler.isclose_prompt=true;
			set_counter_collider_true();
		}
		else{
			// Without enough money, the upgrade prompt stays open and the in-app money purchase is
			// called instead.
			INAppHandler.GetComponent<inAppScript>().moneyBuy_fn_call();
		}
	}
	
	
	/// <summary>
	/// Removes the touch blocker and re-enables the colliders at once. It then sets the panel
	/// Animator's "exit" flag and hides the panel after a short wait.
	/// </summary>
	void close_upgrade(){
		SoundHandler.isclose_prompt=true;
		sprite_no_touch.SetActive(false);
		set_counter_collider_true();
		upgrade_panel.transform.FindChild("Panel").GetComponent<Animator>().SetBool("exit",true);
		StartCoroutine("close_upgrade_anim");
	}
	
	/// <summary>
	/// The 0.1 s wait lets the exit animation start before the panel is deactivated. Deactivating
	/// right away would stop its Animator.
	/// </summary>
	IEnumerator close_upgrade_anim(){
		yield return new WaitForSeconds(0.1f);
		upgrade_panel.SetActive(false);
		set_counter_collider_true();
	}
	
	/// <summary>
	/// Same close pattern as the upgrade prompt, but the briefing's exit animation gets 0.3 s.
	/// </summary>
	void close_brief1(){
		SoundHandler.isclose_prompt=true;
		sprite_no_touch.SetActive(false);
		briefing_panel.transform.FindChild("Panel").GetComponent<Animator>().SetBool("exit",true);
		StartCoroutine("close_brief_anim");
	}
	
	/// <summary>
	/// The colliders come back and chkForNotify runs on the resort2_store_notifyChk on this same
	/// object only after the briefing is hidden. This is where counters first become touchable on
	/// this screen.
	/// </summary>
	IEnumerator close_brief_anim(){
		yield return new WaitForSeconds(0.3f);
		briefing_panel.SetActive(false);
		set_counter_collider_true();
		GetComponent<resort2_store_notifyChk>().chkForNotify();
	}
	
	/// <summary>
	/// Closes the notify panel with the same exit-animation pattern and a 0.3 s wait.
	/// </summary>
	void close_notifyPanel(){
		SoundHandler.isclose_prompt=true;
		sprite_no_touch.SetActive(false);
		notify_panel.transform.FindChild("Panel").GetComponent<Animator>().SetBool("exit",true);
		StartCoroutine("close_notify_anim");
	}
	/// <summary>
	/// Hides the notify panel after its exit animation and re-enables the counter colliders.
	/// </summary>
	IEnumerator close_notify_anim(){
		yield return new WaitForSeconds(0.3f);
		notify_panel.SetActive(false);
		set_counter_collider_true();
	}
	
	/// <summary>
	/// While timer_show is true, the prompt mirrors the counter's live timer text. The gem price
	/// shown is min_remaining plus one: a value of 4 shows 5, and 0 still shows 1. go_obj and
	/// go_parent must already be set; finish_now_fn sets them before it turns timer_show on.
	/// </summary>
	void Update(){
		if(timer_show){
			finish_time_label.text=go_obj.GetComponent<TextMesh>().text;
			if(go_parent.GetComponent<resort2_upgrade_detail>()!=null){
				finish_gem_val.text=(go_parent.GetComponent<resort2_upgrade_detail>().min_remaining+1).ToString();
			}
			
		}
	}
	
	/// <summary>
	/// Cached by finish_now_fn: go_obj is the counter's timer_on/timer_value text object and
	/// go_parent is the counter itself. Update and finish_gem_fn both read them.
	/// </summary>
	GameObject go_obj,go_parent;
	/// <summary>
	/// Opens the finish-now prompt for a counter whose upgrade is running. That counter must be
	/// active and have a timer_on/timer_value child with a TextMesh. The picture shows the level
	/// being built: current_upgrade 1 shows second_upgrade and 2 shows third_upgrade. Other values
	/// keep the previous picture.
	/// </summary>
	public void finish_now_fn(int current_upgrade,int counter_no){
		SoundHandler.isopen_prompt=true;
		
		counter_name_pressed="counter"+counter_no.ToString();
		go_obj=GameObject.Find("counter"+counter_no).transform.FindChild("timer_on/timer_value").gameObject;
		finish_time_label.text=go_obj.GetComponent<TextMesh>().text;
		go_parent=GameObject.Find("counter"+counter_no);
		switch(current_upgrade){
			case 1:
				finish_now_panel.transform.FindChild("Panel/counter_img").GetComponent<UI2DSprite>().sprite2D=second_upgrade[counter_no-1];
			break;
			case 2:
				finish_now_panel.transform.FindChild("Panel/counter_img").GetComponent<UI2DSprite>().sprite2D=third_upgrade[counter_no-1];
			break;
		}
		
		// timer_show is set before the panel appears, so the time and price keep updating from the
		// next frame on.
		timer_show=true;
		finish_now_panel.SetActive(true);
		sprite_no_touch.SetActive(true);
		set_counter_collider_false();
		
	}
	
	/// <summary>
	/// Clearing timer_show stops Update from writing into the labels of the hidden panel. This
	/// method also undoes the touch blocking added by finish_now_fn.
	/// </summary>
	public void finish_now_stop_prompt(){
		SoundHandler.isclose_prompt=true;
		timer_show=false;
		finish_now_panel.SetActive(false);
		sprite_no_touch.SetActive(false);
		set_counter_collider_true();
	}
	
	/// <summary>
	/// Does the same as finish_now_stop_prompt, then re-enables the 3D BoxColliders on the four
	/// base_ui buttons under this object.
	/// </summary>
	public void upgrade_tut_false(){
		SoundHandler.isclose_prompt=true;
		timer_show=false;
		finish_now_panel.SetActive(false);
		sprite_no_touch.SetActive(false);
		set_counter_collider_true();
		
		
		transform.FindChild("base_ui/money_bg/buy_coin").GetComponent<BoxCollider>().enabled=true;
		transform.FindChild("base_ui/diamond_bg/buy_gems").GetComponent<BoxCollider>().enabled=true;
		transform.FindChild("base_ui/start_btn").GetComponent<BoxCollider>().enabled=true;
		transform.FindChild("base_ui/home_btn").GetComponent<BoxCollider>().enabled=true;
	
	}
	
	
	
	/// <summary>
	/// Closes the finish-now prompt without changing timer_show, so Update keeps refreshing its
	/// labels until finish_now_stop_prompt or another handler clears the flag.
	/// </summary>
	void close_finish_now(){
		SoundHandler.isclose_prompt=true;
		
		set_counter_collider_true();
		finish_now_panel.SetActive(false);
		sprite_no_touch.SetActive(false);
		set_counter_collider_true();
		
		
	}
	
	/// <summary>
	/// Runs only when the cached counter has resort2_upgrade_detail; otherwise nothing happens. The
	/// price is min_remaining plus one, and a gem balance equal to the price is enough. With 10
	/// gems and min_remaining 4, the player pays 5 and keeps 5.
	/// </summary>
	void finish_gem_fn(){
		
		if(go_parent.GetComponent<resort2_upgrade_detail>()!=null){
			
			if(go_parent.GetComponent<resort2_upgrade_detail>().min_remaining+1 <= PlayerPrefs.GetInt("Total_gem")){
				SoundHandler.isamount_transfer=true;
				// timer_show is cleared first, so Update no longer overwrites the prompt labels
				// while the counter is being completed.
				timer_show=false;
				
				int total_gem=PlayerPrefs.GetInt("Total_gem")-(go_parent.GetComponent<resort2_upgrade_detail>().min_remaining+1);
				PlayerPrefs.SetInt("Total_gem",total_gem);
				gem_label.text=total_gem.ToString();
				
				// Recovers the number from counter_name_pressed, just as buy_yes does. For
				// "counter7" this gives 7, which means array index 6 and notification id 1007.
				int counter_no=int.Parse(counter_name_pressed.Substring(7));
				
				int notification_no=counter_no+1000;
				
				// When notifications are blocked, the pending notification exists only as the two
				// stored keys named after notification_no. Deleting those keys takes the place of
				// stopping the notification.
				if(gamelogic_engine.isnotification_block)
				{	
					// When isnotification_block is set, the stored keys named after the id are
					// deleted. Otherwise the store is asked to stop notification number
					// notification_no.
					PlayerPrefs.DeleteKey((notification_no).ToString());
					PlayerPrefs.DeleteKey("Date2_"+(notification_no));
				}else{
					store_mode_obj.stop_notification(notification_no);
				}
				
				// The upgrade level rises by one both on the counter component and in
				// store_mode_obj.upgrade_value, so the scene state and the saved array stay in
				// step. Its timer is cleared in both places as well.
				go_parent.GetComponent<resort2_upgrade_detail>().min_remaining=0;
				go_parent.GetComponent<resort2_upgrade_detail>().timer_on=false;
				go_parent.GetComponent<resort2_upgrade_detail>().current_upgrade++;
				go_parent.GetComponent<resort2_upgrade_detail>().show_effect();
				go_parent.GetComponent<resort2_upgrade_detail>().set_updated_counter();
				store_mode_obj.upgrade_value[counter_no-1]++;
				
				// Both arrays are saved in full: upgrade levels under resort2_upgrade_value_key,
				// and timer flags under the same counter_timer_on_resort2 key that buy_yes writes.
				PlayerPrefsX.SetIntArray("resort2_upgrade_value_key",store_mode_obj.upgrade_value);
				store_mode_obj.counter_timer_check[counter_no-1]=false;
				
				PlayerPrefsX.SetBoolArray("counter_timer_on_resort2",store_mode_obj.counter_timer_check);
				// Closes the prompt and removes the touch blocking before the counter's visible
				// timer is reset.
				finish_now_stop_prompt();
				
				// The timer text is set to "0:00" and the timer_on child is hidden. Because
				// timer_show is already false, Update will not copy this text into the prompt.
				go_obj.GetComponent<TextMesh>().text="0:00";
				
				go_parent.transform.FindChild("timer_on").gameObject.SetActive(false);
				set_counter_anim_up_true();
				set_counter_collider_true();
			}
			else{
				// Without enough gems, the prompt stays open and the in-app gem purchase is
				// called.
				INAppHandler.GetComponent<inAppScript>().gemsBuy_fun_call();
			}
		}
	}
	
	/// <summary>
	/// Blocks input, hides the start button, shows the loading overlay's no_touch child, and starts
	/// the loading sequence. The server-save flag is raised only when isLoadFromServer is false.
	/// </summary>
	void start_game(){
		
		sprite_no_touch.SetActive(true);
		SoundHandler.isButtonClick=true;
		GameObject.Find("UI Root").transform.FindChild("base_ui/start_btn").gameObject.SetActive(false);
		GameObject.Find("play_loading").transform.FindChild("no_touch").gameObject.SetActive(true);
		StartCoroutine("anim_play_before_start");
		
		if(!PlayerPrefsX.GetBool("isLoadFromServer")){
			saveDATA.isSaveDataOnServer=true;
		}
		
	}
	
	/// <summary>
	/// Disables the counter colliders, then shows loading labels 1 to 4 one at a time, 0.15 s
	/// apart, before loading "resort2_gameplay". The whole sequence takes about 0.6 s. The
	/// zero-second wait still suspends the coroutine, so Label1 appears on a later frame.
	/// </summary>
	IEnumerator anim_play_before_start(){
		set_counter_collider_false();
		yield return new WaitForSeconds(0F);
		GameObject.Find("play_loading").transform.FindChild("Label1").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15F);
		GameObject.Find("play_loading").transform.FindChild("Label1").gameObject.SetActive(false);
		GameObject.Find("play_loading").transform.FindChild("Label2").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15F);
		GameObject.Find("play_loading").transform.FindChild("Label2").gameObject.SetActive(false);
		GameObject.Find("play_loading").transform.FindChild("Label3").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15F);
		GameObject.Find("play_loading").transform.FindChild("Label3").gameObject.SetActive(false);
		GameObject.Find("play_loading").transform.FindChild("Label4").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15F);
		Application.LoadLevel("resort2_gameplay");
	}
	
	/// <summary>
	/// Loads the "home" scene directly, with no animation and without closing any prompt first.
	/// </summary>
	void home_back(){
		Application.LoadLevel("home");
	}
	
	/// <summary>
	/// Hides the no_enough_coins child under this object.
	/// </summary>
	void close_enough_coin(){
		transform.FindChild("no_enough_coins").gameObject.SetActive(false);
	}
	/// <summary>
	/// Hides the no_enough_gems child under this object.
	/// </summary>
	void close_enough_gems(){
		transform.FindChild("no_enough_gems").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Writes localized text into the loading labels, the upgrade, briefing and finish-now panels,
	/// and the start button. An unrecognized language key leaves the scene's own text. up_text gets
	/// the profit wording here; upgrade_prompt_text rewrites it each time a prompt opens.
	/// </summary>
	private void lang_change(){
		switch(PlayerPrefs.GetString("language_select")){
		case "english":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Opening Market...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Filling store...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Loading counters...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Getting Ready...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Upgrades";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Upgrade-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Upgrade-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade will increase your profit by 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Briefing";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Target :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="Customers :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Level";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Finish Now";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Do You Want To Finish Now ?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Play";
			break;
		case "france":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Marché d'ouverture...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Magasin de remplissage...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Chargement des compteurs...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Se préparer...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Mises à jour";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Surclassement-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Surclassement-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La mise à niveau augmentera votre bénéfice de 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Briefing";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Cible :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="les clients :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Niveau";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="terminer à présent";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Voulez-vous finir maintenant?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Jouer";
			break;
		case "russian":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Открытие рынка...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Заполнение магазина...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Счетчики загрузки...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Готовиться...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Обновления";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Обновить-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Обновить-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Обновление повысит вашу прибыль на 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Брифинг";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Цель :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="Клиенты :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Уровень";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Конец Теперь";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Вы хотите закончить сейчас?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Играть";
			break;
		case "korean":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="시장 개방...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="충진 저장소...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="로딩 카운터...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="준비하기...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="업그레이드";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="업그레이드-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="업그레이드-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="업그레이드하면 수익이 25 % 증가합니다.";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="요약 보고";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="목표 :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="고객 :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="수평";
	
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="끝 지금";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="지금 끝내시겠습니까?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="놀이";
			break;
		case "japenese":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="開店市場...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="充填店...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="カウンターの読み込み...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="準備をする...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="アップグレード";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="アップグレード-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="アップグレード-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="アップグレードにより利益が25％増加します";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="ブリーフィング";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="ターゲット :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="顧客 :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="レベル";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="今すぐ終了";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="あなたは今終了するのですか？";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="遊びます";
			break;
		case "spanish":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Apertura del mercado...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Tienda de relleno...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Contadores de carga...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Preparándose...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Actualizaciones";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Mejorar-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Mejorar-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="La actualización aumentará sus ganancias en un 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Instrucciones";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Objetivo :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="Clientes :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Nivel";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Termina ahora";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="¿Quieres terminar ahora?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Jugar";
			break;
		case "german":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Eröffnungsmarkt...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Abfüllungslager...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Ladezähler...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Fertig werden...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Upgrades";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Upgrade-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Upgrade-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade erhöht Ihren Gewinn um 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Anweisung";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Ziel :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="Kunden :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Ebene";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Beende es jetzt";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Willst du jetzt beenden ?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Spielen";
			break;
		case "portuguese":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="Mercado de abertura...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="Loja de enchimento...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Contadores de carregamento...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Preparando-se...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="Atualizações";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="Atualizar-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="Atualizar-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Upgrade irá aumentar o seu lucro em 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Briefing";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Alvo :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="clientes :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Nível";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Termina agora";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Você quer terminar agora?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Toque";
			break;
		case "italian":
			GameObject.Find("play_loading").transform.FindChild("Label1").GetComponent<UILabel>().text="mercato di apertura...";
			GameObject.Find("play_loading").transform.FindChild("Label2").GetComponent<UILabel>().text="negozio di riempimento...";
			GameObject.Find("play_loading").transform.FindChild("Label3").GetComponent<UILabel>().text="Caricamento contatori...";
			GameObject.Find("play_loading").transform.FindChild("Label4").GetComponent<UILabel>().text="Prepararsi...";
			
			upgrade_panel.transform.FindChild("Panel/upgrade").GetComponent<UILabel>().text="aggiornamenti";
			upgrade_panel.transform.FindChild("Panel/utt1").GetComponent<UILabel>().text="aggiornamento-";
			upgrade_panel.transform.FindChild("Panel/utt2").GetComponent<UILabel>().text="aggiornamento-";
			upgrade_panel.transform.FindChild("Panel/up_text").GetComponent<UILabel>().text="Aggiornare aumenterà il vostro profitto del 25%";
			
			briefing_panel.transform.FindChild("Panel/Briefing_text").GetComponent<UILabel>().text="Riunione";
			briefing_panel.transform.FindChild("Panel/Target_text").GetComponent<UILabel>().text="Bersaglio :";
			briefing_panel.transform.FindChild("Panel/customer_text").GetComponent<UILabel>().text="Clienti :";
			briefing_panel.transform.FindChild("Panel/level_text").GetComponent<UILabel>().text="Livello";
			
			finish_now_panel.transform.FindChild("Panel/finish_text").GetComponent<UILabel>().text="Finisci ora";
			finish_now_panel.transform.FindChild("Panel/text").GetComponent<UILabel>().text="Vuoi Finire Ora ?";
			
			start_btn.transform.FindChild("Label").GetComponent<UILabel>().text="Giocare";
			break;
		}
	}
	
	
	/// <summary>
	/// Hides the tut_vipRoom child of "tutorial" if it exists. The "tutorial" object itself must be
	/// active, because GameObject.Find does not return inactive objects.
	/// </summary>
	private void tut_vipRoom_false(){
		if(GameObject.Find("tutorial").transform.FindChild("tut_vipRoom")!=null){
			GameObject.Find("tutorial").transform.FindChild("tut_vipRoom").gameObject.SetActive(false);
		}
		
	}
}
