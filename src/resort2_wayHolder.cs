/*
 * Drives one resort guest through its visit. It builds a list of wayPoint targets for each leg of
 * the visit (entrance, room, sofa, paying, exit) and hands it to the resort2_waymover on the same
 * object through moving(). Requests come from the resort2_customer lists and are shown one at a
 * time, each with a bubble and a patience bar. The bar's BarProgress coroutine is either ended
 * early by remove_food_item_gen_next or another caller, or runs out and sends the guest onward,
 * with money docked by how far it got. A guest may spawn a companion whose customer_parent points
 * back to it; the two share route lists, and the companion can take over a request on a sofa. Sofa
 * seats are claimed and freed through the player's sofa1_request_customer and
 * sofa2_request_customer names, and leaving updates the manager's static served, lost and level
 * counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class resort2_wayHolder : MonoBehaviour {
	
	public string customer_type=string.Empty;
	/// <summary>
	/// Compared with "vip" in player_collect_money, where a vip in room16 earns 9 extra.
	/// </summary>
	public string customer_category=string.Empty;
	/// <summary>
	/// Running payment for this guest: starts at its Inspector value, is docked 1 or 2 by
	/// remove_food_item_gen_next, and gets 10, 20 or 30 plus bonuses added in player_collect_money.
	/// A value of zero or less sends the guest straight out without paying.
	/// </summary>
	public int total_money_given;
	/// <summary>
	/// Prefab for the patience bar; add_bar_to_customer makes one copy per request and parents it
	/// to this guest.
	/// </summary>
	public GameObject CustomerBar;
	public List<string> get_counter_details=new List<string>();
	public List<wayPoint> waypoints=new List<wayPoint>();
	public GameObject item_lost;
	/// <summary>
	/// Seconds a patience bar takes to fill, passed to BarProgress.
	/// </summary>
	public float wait_time=5.0f;
	public List<GameObject>all_child_go=new List<GameObject>();
	
	/// <summary>
	/// The live bar copy, or null; destroyed on every path that ends a request.
	/// </summary>
	private GameObject fillbar;
	/// <summary>
	/// Set when the guest (or its companion through enable_child) is on its way out.
	/// </summary>
	public bool end_customer=false;
	public float max_time=100.0f;
	private bool go_back_without_entry;
	
	public Sprite happy_smile;
	public Sprite normal_smile;
	public Sprite sad_smile;
	
	public Sprite happy_bar;
	public Sprite normal_bar;
	public Sprite sad_bar;
	
	resort2_counter_details fc_details;
	resort2_customer_manager cust_manage_obj;
	resort2_wayPointHolder wphold;
	resort2_waymover waymove_obj;
	resort2_player ps_obj;
	resort2_customer this_customer;
	public bool gen_next_customer_seq;
	public GameObject img_go;
	/// <summary>
	/// Set when a bar starts; not read in this file.
	/// </summary>
	bool no_bar_check;
	resort2_UIManager uiob;
	public bool exit_customer=false;
	public bool move_to_reception=false;
	/// <summary>
	/// True while the guest is walking to, or staying in, its room. It is cleared while the guest
	/// is headed for or seated on a sofa.
	/// </summary>
	public bool move_to_room;
	public bool iscust_in_room;
	public bool player_serve_room;
	/// <summary>
	/// wayPoint components under way_holder_top, in hierarchy order; room routes walk this array
	/// forwards or backwards, and indices into it mark where a room sits along the corridor.
	/// </summary>
	public Component[]rooms_desti_parent;
	/// <summary>
	/// Set by pay_add_bar_exitcounter. When the bar then runs out, BarProgress sends the guest out
	/// unpaid instead of back to pay.
	/// </summary>
	public bool customer_pay_wait;
	public bool customer_move_up_down;
	public bool onsofa_request;
	/// <summary>
	/// Index in rooms_desti_parent of the allocated room's waypoint, kept so that a sofa trip can
	/// retrace the corridor from that index down to 0.
	/// </summary>
	int save_room_index;
	public bool move_tosofa;
	/// <summary>
	/// Inspector prefab at first; gen_child_customer replaces it with the spawned companion
	/// instance.
	/// </summary>
	public GameObject customer_child;
	public GameObject customer_parent;
	/// <summary>
	/// Counts requests shown by cust_next_request. Its value 2 triggers the sofa move, and a value
	/// above 3 lets a seated guest return to its room.
	/// </summary>
	int onsecond_request;
	/// <summary>
	/// Neither request-counter field is read in this file.
	/// </summary>
	GameObject save_request_counter;
	GameObject save_request_counter_2;
	/// <summary>
	/// Latest bar fill from 0 to 1, used by remove_food_item_gen_next to dock money and reset to 0
	/// there.
	/// </summary>
	float bar_value;
	bool stop_bar_bool;
	/// <summary>
	/// Set by other code to take the bar away; BarProgress checks it each frame, clears it and
	/// destroys the bar.
	/// </summary>
	public bool reception_bar_bool;
	/// <summary>
	/// Set only by player_collect_money; if still false when exit_customer_here runs, the guest
	/// counts as lost.
	/// </summary>
	bool paid_money;
	/// <summary>
	/// Set when the reception bar ran out, so both exit route builders use the short way 0 / way
	/// 0_3 path instead of the way 0_5 path.
	/// </summary>
	bool without_entry_exit;
	// Use this for initialization
	void Start(){
		// Scene objects are looked up by fixed names, so each of these names must exist when the
		// guest starts.
		customer_move_up_down=true;
		iscust_in_room=false;
		player_serve_room=false;
		fc_details=new resort2_counter_details();
		uiob=GameObject.Find("UI Root").GetComponent<resort2_UIManager>();
		cust_manage_obj=GameObject.Find("customer_manager").GetComponent<resort2_customer_manager>();
		wphold=GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>();
		waymove_obj=this.gameObject.GetComponent<resort2_waymover>();
		ps_obj=GameObject.Find("Player").GetComponent<resort2_player>();
		this_customer=this.gameObject.GetComponent<resort2_customer>();
		max_time=100.0f;
		// Only a guest without a parent starts at reception. A spawned companion gets
		// customer_parent from gen_child_customer before its own Start runs, since Unity calls
		// Start after Instantiate returns.
		if(customer_parent==null){
			move_to_reception=true;
		}
		waypoints=new List<wayPoint>();
		// Both branches set the same entrance route; the only difference is that a guest with a
		// companion prefab first schedules the spawn.
		if(customer_child!=null){
			StartCoroutine("gen_child_customer");
			waypoints.Add(GameObject.Find("way 0_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			moving();
		}else{
			waypoints.Add(GameObject.Find("way 0_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			moving();
		}
		transform.FindChild("request_bg").gameObject.SetActive(false);
		transform.FindChild("request_item").gameObject.SetActive(false);
		rooms_desti_parent=GameObject.Find("customer_WayHolder/way_holder_top").transform.GetComponentsInChildren<wayPoint>();
	}
	/// <summary>
	/// Spawns the companion 0.17 s after this guest starts walking, so it trails behind on the same
	/// route. The field then holds the instance, and the child is named after this guest with
	/// "_child".
	/// </summary>
	IEnumerator gen_child_customer(){
		
		yield return new WaitForSeconds(0.17f);
		GameObject go=Instantiate(customer_child) as GameObject;
		customer_child=go;
		customer_child.GetComponent<resort2_wayHolder>().customer_parent=this.gameObject;
		go.name=this.name+"_child";
	}
	
	/// <summary>
	/// Sends the guest to the room the player allocated, by one of two routes picked with even
	/// odds. Both routes add room waypoints one by one until the one named "way " plus
	/// room_no_allocate, and record its index in save_room_index. For example, with five room
	/// waypoints and the target at index 2, the first route adds indices 0, 1, 2 and the second
	/// adds 4, 3, 2. If no name matches, every room waypoint is added and save_room_index keeps its
	/// old value.
	/// </summary>
	public void move_cust_to_room(){
		transform.FindChild("request_bg").gameObject.SetActive(false);
		transform.FindChild("request_item").gameObject.SetActive(false);
		
		
		move_to_room=true;
		int rand_val=Random.Range(0,10);
		if(rand_val<5){
			waypoints=new List<wayPoint>();
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0_2").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 2_1").GetComponent<wayPoint>());
			
			// Setting i past the end stops the loop right after the target is added.
			for(int i=0;i<rooms_desti_parent.Length;i++){
				if(rooms_desti_parent[i].name!="way "+ps_obj.room_no_allocate){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}else if(rooms_desti_parent[i].name=="way "+ps_obj.room_no_allocate){
					waypoints.Add(GameObject.Find("way "+ps_obj.room_no_allocate).GetComponent<wayPoint>());
					save_room_index=i;
					i=rooms_desti_parent.Length+5;
				}
			}
			
			
		}else{
			waypoints=new List<wayPoint>();
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0_2").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 4").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 1_2").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 2_2").GetComponent<wayPoint>());
			
			for(int i=rooms_desti_parent.Length-1;i>=0;i--){
				if(rooms_desti_parent[i].name!="way "+ps_obj.room_no_allocate){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}else if(rooms_desti_parent[i].name=="way "+ps_obj.room_no_allocate){
					save_room_index=i;
					waypoints.Add(GameObject.Find("way "+ps_obj.room_no_allocate).GetComponent<wayPoint>());
					i=-5;
				}
			}
			
			
		}
		// The companion gets the very same list object, so both walk an identical path.
		if(customer_child!=null){
			customer_child.GetComponent<resort2_wayHolder>().waypoints=null;
			
			customer_child.GetComponent<resort2_wayHolder>().waypoints=waypoints;
			customer_child.GetComponent<resort2_wayHolder>().moving();
		}
		moving();
	}
	
	
	
	/// <summary>
	/// Restarts the waymover from waypoint 0 of whatever list is in waypoints. Every route change
	/// in this class assigns the list first and then calls this.
	/// </summary>
	public void moving(){
		waymove_obj.suspended=false;
		waymove_obj.previousWaypoint=0;
		waymove_obj.currentWaypoint=0;
		waymove_obj.customer_StartMoving=true;
		
		
	}
	/// <summary>
	/// Takes a seated guest whose requests are done from the sofa to its room. Sofa 1 uses the way
	/// 30 path and walks the room waypoints forwards; sofa 2 uses way 31 and walks them backwards.
	/// The room number comes from the text after the first four characters of alloted_room_name, so
	/// "room16" gives 16, and a name without a number there makes int.Parse throw.
	/// </summary>
	void move_custSofaToRoom(){
		move_tosofa=false;
		move_to_room=true;
		waypoints=new List<wayPoint>();
		int number_counter_final=int.Parse(this_customer.alloted_room_name.Substring(4));
		if(ps_obj.sofa1_request_customer==this.name){
			waypoints.Add(GameObject.Find("way 30").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 3_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 2_1").GetComponent<wayPoint>());
			for(int i=0;i<rooms_desti_parent.Length;i++){
				if(rooms_desti_parent[i].name!="way "+number_counter_final){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
					waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
					save_room_index=i;
					i=rooms_desti_parent.Length+5;
				}
			}
		}else{
			
			waypoints.Add(GameObject.Find("way 31").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 3_2").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 1_2").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 2_2").GetComponent<wayPoint>());
			for(int i=rooms_desti_parent.Length-1;i>=0;i--){
				if(rooms_desti_parent[i].name!="way "+number_counter_final){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
					save_room_index=i;
					waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
					i=-5;
				}
			}
			
		}
		// The seat is freed only after the route is chosen, because the branch above depends on
		// which seat still holds this guest's name.
		if(ps_obj.sofa1_request_customer==this.name){
			ps_obj.sofa1_request_customer=string.Empty;
		}else{
			ps_obj.sofa2_request_customer=string.Empty;
		}
		
		// Swaps the sitting visuals back to the walking sprite.
		transform.FindChild("sitting_anim").gameObject.SetActive(false);
		transform.FindChild("img/eye").gameObject.SetActive(false);
		transform.FindChild("request_bg").transform.localScale=new Vector3(-0.8f,1.0f,1.0f);
		transform.FindChild("img").gameObject.SetActive(true);
		img_go.SetActive(true);
		img_go.GetComponent<SpriteRenderer>().enabled=true;
		moving();
	}
	/// <summary>
	/// Puts the bubble back in its normal place, since reset_customer_queue_onreception moves
	/// request_item elsewhere.
	/// </summary>
	void reset_requestPos(){
		if(transform.FindChild("request_bg")!=null){
				transform.FindChild("request_bg").transform.localPosition=new Vector3(-0.2697187f,1.959922f,0);
		}
		if(transform.FindChild("request_item")!=null){
			transform.FindChild("request_item").transform.localPosition=new Vector3(-0.28f,2.08f,0);
		}
	}
	/// <summary>
	/// Decides what the guest does after arriving or finishing a request. A lone guest in its room
	/// with no requests left goes on to pay or exit. A guest with requests shows the next one,
	/// unless on its second request it moves to a free sofa (itself or through its companion), or
	/// after its third leaves the sofa for the room. A companion with none left hands control back
	/// to its parent. A guest with no requests that has a companion, or is not headed for a room,
	/// falls through and nothing happens.
	/// </summary>
	public void cust_next_request(){
		if(this_customer.food_req_list.Count==0 && customer_parent==null && customer_child==null && move_to_room==true){
			remove_food_item_gen_next();
		}else {
			if(this_customer.food_req_list.Count>0){
				onsecond_request++;
				// A guest that may request on a sofa does so on its second request, but only when
				// a seat is free.
				if(onsofa_request && onsecond_request==2){
					if(ps_obj.sofa1_request_customer==string.Empty || ps_obj.sofa2_request_customer==string.Empty){
						move_to_room=false;
						transform.FindChild("request_bg").gameObject.SetActive(false);
						transform.FindChild("request_item").gameObject.SetActive(false);
						waypoints=new List<wayPoint>();
						// Retraces the corridor from the room's index down to 0, then heads to the
						// sofa area.
						for(int i=save_room_index;i>=0;i--){
							waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
						}
						waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 3_1").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 30").GetComponent<wayPoint>());
						if(ps_obj.sofa1_request_customer==string.Empty)
						{
							ps_obj.sofa1_request_customer=this.name;
						}else {
							ps_obj.sofa2_request_customer=this.name;
							// Seat 2 sits one waypoint further, at way 31.
							waypoints.Add(GameObject.Find("way 31").GetComponent<wayPoint>());
						}
						move_tosofa=true;
						
						moving();
						return;
					}
				}
				
				// A seated guest past its third request goes back to its room by the same routes
				// as move_custSofaToRoom.
				if(move_tosofa && !move_to_room && onsecond_request>3){
					move_tosofa=false;
					move_to_room=true;
					waypoints=new List<wayPoint>();
					
					int number_counter_final=int.Parse(this_customer.alloted_room_name.Substring(4));
					
		
					if(ps_obj.sofa1_request_customer==this.name){
						waypoints.Add(GameObject.Find("way 30").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 3_1").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 2_1").GetComponent<wayPoint>());
						
						
						for(int i=0;i<rooms_desti_parent.Length;i++){
							if(rooms_desti_parent[i].name!="way "+number_counter_final){
								waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
							}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
								waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
								save_room_index=i;
								i=rooms_desti_parent.Length+5;
							}
						}
						
						
						
						
					}else {
						
						waypoints.Add(GameObject.Find("way 31").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 3_2").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 1_2").GetComponent<wayPoint>());
						waypoints.Add(GameObject.Find("way 2_2").GetComponent<wayPoint>());
						
						for(int i=rooms_desti_parent.Length-1;i>=0;i--){
							
							if(rooms_desti_parent[i].name!="way "+number_counter_final){
								waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
							}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
								save_room_index=i;
								waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
								i=-5;
							}
						}
					}
					transform.FindChild("sitting_anim").gameObject.SetActive(false);
					transform.FindChild("img/eye").gameObject.SetActive(false);
					transform.FindChild("request_bg").transform.localScale=new Vector3(-0.8f,1.0f,1.0f);
					transform.FindChild("img").gameObject.SetActive(true);
					
					if(ps_obj.sofa1_request_customer==this.name){
						ps_obj.sofa1_request_customer=string.Empty;
					}else{
						ps_obj.sofa2_request_customer=string.Empty;
					}
					moving();
				}else {
					
					// Guest with a companion: on the second request the companion goes to a free
					// seat and takes the first request with it, while this guest hides and stops
					// its own mover.
					if(customer_child!=null && onsecond_request==2){
						if(ps_obj.sofa1_request_customer==string.Empty || ps_obj.sofa2_request_customer==string.Empty){
							transform.FindChild("img").gameObject.SetActive(false);
							GetComponent<resort2_waymover>().enabled=false;
							move_to_room=false;
							
							transform.FindChild("request_bg").gameObject.SetActive(false);
							transform.FindChild("request_item").gameObject.SetActive(false);
							waymove_obj.suspended=true;
							waypoints=new List<wayPoint>();
							for(int i=save_room_index;i>=0;i--){
								waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
							}
							waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
							waypoints.Add(GameObject.Find("way 3_1").GetComponent<wayPoint>());
							waypoints.Add(GameObject.Find("way 30").GetComponent<wayPoint>());
							
							if(ps_obj.sofa1_request_customer==string.Empty)
							{
								ps_obj.sofa1_request_customer=customer_child.name;
							}else {
								ps_obj.sofa2_request_customer=customer_child.name;
								waypoints.Add(GameObject.Find("way 31").GetComponent<wayPoint>());
							}
							// The companion is activated and started after it has the route and
							// the flags it needs.
							customer_child.GetComponent<resort2_wayHolder>().waypoints=waypoints;
							customer_child.GetComponent<resort2_wayHolder>().move_tosofa=true;
							customer_child.GetComponent<resort2_wayHolder>().move_to_room=false;
							
							// Copies the first request to the companion, then removes it from this
							// guest, so the request exists in only one list.
							customer_child.GetComponent<resort2_customer>().food_req_list.Add(this_customer.food_req_list[0]);
							customer_child.GetComponent<resort2_customer>().food_counter_list.Add(this_customer.food_counter_list[0]);
							customer_child.GetComponent<resort2_wayHolder>().moving();
							
							if (this_customer.food_req_list.Count>0) {
								this_customer.food_req_list.RemoveAt(0);
							}
							if (this_customer.food_counter_list.Count>0) {
								this_customer.food_counter_list.RemoveAt(0);
							}

							customer_child.SetActive(true);
							
							
							moving();
							return;
						}
					}
					
					// The companion stays hidden while this guest shows a request itself.
					if(customer_child!=null){
						customer_child.SetActive(false);	
					}
					
					
				this_customer.requesting_item=true;
				
				// food_counter_list holds 1-based counter numbers, so counter 1 uses sprite index
				// 0.
				transform.FindChild("request_item").GetComponent<SpriteRenderer>().sprite=cust_manage_obj.total_food_sprite[this_customer.food_counter_list[0]-1];
				transform.FindChild("request_bg").gameObject.SetActive(true);
				transform.FindChild("request_item").gameObject.SetActive(true);
				
				reset_requestPos();
				add_bar_to_customer();	
				
				// Lets the guest be served automatically if the player is already at its spot.
				StartCoroutine("chkForPlayer");
				}	
			}else if(customer_parent!=null && customer_parent.GetComponent<resort2_customer>().food_req_list.Count>0){
		
				GetComponent<resort2_waymover>().enabled=false;
				transform.FindChild("img").gameObject.SetActive(false);
				if(customer_child!=null){
					customer_child.SetActive(false);	
				}
				customer_parent.GetComponent<resort2_wayHolder>().waypoints=null;
				
				customer_parent.GetComponent<resort2_waymover>().enabled=true;
				customer_parent.GetComponent<resort2_waymover>().customer_StartMoving=false;
				customer_parent.transform.FindChild("img").gameObject.SetActive(true);
				customer_parent.GetComponent<resort2_customer>().idle_wait_front_anim();
				customer_parent.GetComponent<resort2_customer>().requesting_item=true;
								
				customer_parent.transform.FindChild("request_item").GetComponent<SpriteRenderer>().sprite=cust_manage_obj.total_food_sprite[customer_parent.GetComponent<resort2_customer>().food_counter_list[0]-1];
	
				customer_parent.transform.FindChild("request_bg").gameObject.SetActive(true);
				customer_parent.transform.FindChild("request_item").gameObject.SetActive(true);
				
				reset_requestPos();
				customer_parent.GetComponent<resort2_wayHolder>().add_bar_to_customer();
			}else if(customer_parent!=null && customer_parent.GetComponent<resort2_customer>().food_req_list.Count==0){
				GetComponent<resort2_waymover>().enabled=false;
				transform.FindChild("img").gameObject.SetActive(false);
				if(customer_child!=null){
					customer_child.SetActive(false);	
				}
				customer_parent.GetComponent<resort2_wayHolder>().waypoints=null;
				
				customer_parent.GetComponent<resort2_waymover>().enabled=true;
				customer_parent.GetComponent<resort2_waymover>().customer_StartMoving=false;
				customer_parent.transform.FindChild("img").gameObject.SetActive(true);
				customer_parent.GetComponent<resort2_customer>().idle_wait_front_anim();
				customer_parent.GetComponent<resort2_wayHolder>().remove_food_item_gen_next();
			}
		}
	}
	
	/// <summary>
	/// After 0.3 s, if the player's destination already is this guest's room or seat, calls that
	/// object's OnMouseDown as if it had been clicked. A room is matched by the last two characters
	/// of alloted_room_name, so "room16" is matched with "16"; a seat is matched by its
	/// counter_number.
	/// </summary>
	IEnumerator chkForPlayer(){
		yield return new WaitForSeconds(0.3f);

		if(!move_tosofa && GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>().destination_point_name==this_customer.alloted_room_name.Substring(this_customer.alloted_room_name.Length-2)){
			GameObject.Find(this_customer.alloted_room_name).GetComponent<resort2_rooms>().OnMouseDown();
		}else if(move_tosofa){
			if(ps_obj.sofa1_request_customer==this.name){
				if(GameObject.Find("sofa30")!=null && GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>().destination_point_name==GameObject.Find("sofa30").GetComponent<resort2_sofa>().counter_number.ToString()){
					GameObject.Find("sofa30").GetComponent<resort2_sofa>().OnMouseDown();
				}
			}else {
				if(GameObject.Find("sofa31")!=null && GameObject.Find("WaypointsHolder").GetComponent<resort2_wayPointHolder>().destination_point_name==GameObject.Find("sofa31").GetComponent<resort2_sofa>().counter_number.ToString()){
					GameObject.Find("sofa31").GetComponent<resort2_sofa>().OnMouseDown();
				}	
			}
		}
		
		StopCoroutine("chkForPlayer");
	}
	/// <summary>
	/// Ends the current request: removes the bar, docks money by bar fill, drops the first entry
	/// from both request lists and picks the next step. With a fill of at least 0.35 and below 0.65
	/// the payment loses 2, above 0.65 it loses 1, and below 0.35 or at exactly 0.65 nothing is
	/// taken. For example, 30 with a fill of 0.5 becomes 28.
	/// </summary>
	public void remove_food_item_gen_next(){
		img_go.GetComponent<SpriteRenderer>().enabled=false;
		if (fillbar!=null) {
			Destroy(fillbar);
		}
		
		StopCoroutine("BarProgress");
		// Makes a BarProgress loop still running quit at its next check.
		stop_bar_bool=true;
		if(bar_value>=0.35f && bar_value<0.65f){
			total_money_given-=2;
		}else if(bar_value>0.65f){
			total_money_given-=1;
		}
		bar_value=0;
		if(this_customer.food_req_list.Count>0){
			this_customer.food_req_list.RemoveAt(0);
		}
		if(this_customer.food_counter_list.Count>0){
			this_customer.food_counter_list.RemoveAt(0);
		}
		this_customer.requesting_item=false;
		transform.FindChild("request_bg").gameObject.SetActive(false);
		transform.FindChild("request_item").gameObject.SetActive(false);
		GetComponent<resort2_waymover>().stop_next_bool=false;
		GetComponent<resort2_waymover>().customer_StartMoving=false;
		// Next step, in order: another request after a 1 s pause, the walk from sofa to room,
		// paying if anything is still owed, otherwise leaving at once.
		if(this_customer.food_req_list.Count>0){
			StartCoroutine("wait_to_gen_next_request");
		}else if (this_customer.food_req_list.Count==0 && move_tosofa){
			move_custSofaToRoom();
		}else if(total_money_given>0){
			StartCoroutine("pay_add_bar_wait");
		}else{
			img_go.GetComponent<SpriteRenderer>().enabled=true;
			exit_customer_here();
		}
	}
	/// <summary>
	/// Leaves a 1 s gap with the face hidden before the next request appears.
	/// </summary>
	IEnumerator wait_to_gen_next_request(){
		yield return new WaitForSeconds(1);
		img_go.GetComponent<SpriteRenderer>().enabled=true;
		cust_next_request();
	}
	/// <summary>
	/// Plays the waiting sound that matches the guest's name, then attaches a new bar above the
	/// guest and starts it. The seat 1 bar sits higher (2.2 instead of 1.9).
	/// </summary>
	public void add_bar_to_customer(){
		if(this_customer.cust_name=="kari" || this_customer.cust_name=="nikki" || this_customer.cust_name=="peppy"
		   || this_customer.cust_name=="shiwi" ||  this_customer.cust_name=="milie" ||  this_customer.cust_name=="kappy" || this_customer.cust_name=="lily"){
			SoundHandler.isfemale_waiting=true;
			
		}else {
			SoundHandler.ismale_waiting=true;
			
		}
		fillbar=Instantiate(CustomerBar) as GameObject;
		fillbar.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		fillbar.transform.parent=this.gameObject.transform;
		fillbar.transform.localPosition=new Vector3(0.2f,1.9f,0);
		if(move_tosofa && ps_obj.sofa1_request_customer==this.name){
			fillbar.transform.localPosition=new Vector3(0.2f,2.2f,0);
		}else if(move_tosofa && ps_obj.sofa2_request_customer==this.name){
			fillbar.transform.localPosition=new Vector3(0.2f,1.9f,0);
		}
		StartCoroutine(BarProgress(wait_time));
	}
	
	/// <summary>
	/// Fills the bar over time seconds. Each frame adds smoothDeltaTime/time, so with time = 5 the
	/// fill reaches 1 after about 5 s. The fill scales the bar's first child vertically and picks
	/// the happy, normal or sad sprite at 0.35 and 0.65. When it runs out, what happens depends on
	/// the guest's state.
	/// </summary>
	IEnumerator BarProgress( float time){
		no_bar_check=true;
		stop_bar_bool=false;
		float rate=1.0f/time;    
		float i=0;
		while(i<1.0){
			
			i+=Time.smoothDeltaTime *rate;  
			bar_value=i;
			if(fillbar!=null){
				
				fillbar.GetComponentInChildren<Transform>().GetChild(0).localScale=new Vector3(1.0f,i,1.0f);
				if(i<0.35f){
					fillbar.GetComponent<SpriteRenderer>().sprite=happy_smile;
					
				if(fillbar.transform.FindChild("FrontBar")!=null){
					fillbar.transform.FindChild("FrontBar").gameObject.GetComponent<SpriteRenderer>().sprite=happy_bar;
				}
				}else if(i>=0.35f && i<0.65f){
					fillbar.GetComponent<SpriteRenderer>().sprite=normal_smile;
				if(fillbar.transform.FindChild("FrontBar")!=null){
					fillbar.transform.FindChild("FrontBar").gameObject.GetComponent<SpriteRenderer>().sprite=normal_bar;
				}
				}else {
					fillbar.GetComponent<SpriteRenderer>().sprite=sad_smile;
				if(fillbar.transform.FindChild("FrontBar")!=null){
					fillbar.transform.FindChild("FrontBar").gameObject.GetComponent<SpriteRenderer>().sprite=sad_bar;
				}

				}
				
				
				
			}
			
			// Another method sets stop_bar_bool to end the bar early, for example when a request
			// is served. The flag is cleared here and when a bar starts, as it is also set after a
			// bar has run out.
			if(stop_bar_bool){
				stop_bar_bool=false;
				yield break;
			}
			// Reception-bar removal ends the bar without any of the timeout handling below.
			if(reception_bar_bool){
				reception_bar_bool=false;
				StopCoroutine("BarProgress");
				Destroy(fillbar);
				yield break;
			}
			yield return 0;
		}
		// Bar ran out. The reference still compares non-null after Destroy in the same frame,
		// because Unity destroys at the end of the frame, so the fillbar != null branch below is
		// reached.
		Destroy(fillbar);
		// Still waiting at reception: the guest leaves the reception list, the others there are
		// told to recheck their wait, and the guest walks straight out the way it came.
		if(move_to_reception){
			cust_manage_obj.customer_onreception.Remove(this.name);
			for(int pp=0;pp<cust_manage_obj.customer_onreception.Count;pp++){
				GameObject.Find(cust_manage_obj.customer_onreception[pp]).GetComponent<resort2_waymover>().reset_check_wait_on_enter=true;
			}
			
			without_entry_exit=true;
			exit_customer_here();
		}else if(fillbar!=null){
			
			// A companion sent to a sofa walks back to the parent's room.
			if(customer_parent!=null ){
				Destroy(fillbar);
				send_childback_room();
			}else if(customer_parent==null && move_tosofa){
				remove_food_item_gen_next();
			}else if(total_money_given>0 && !customer_pay_wait){
				i=10;
				
				bar_value=0;
				if(this_customer.food_req_list.Count>0){
					this_customer.food_req_list.RemoveAt(0);
				}
				if(this_customer.food_counter_list.Count>0){
					this_customer.food_counter_list.RemoveAt(0);
				}
				this_customer.requesting_item=false;
				transform.FindChild("request_bg").gameObject.SetActive(false);
				transform.FindChild("request_item").gameObject.SetActive(false);
				GetComponent<resort2_waymover>().stop_next_bool=false;
				GetComponent<resort2_waymover>().customer_StartMoving=false;
				StartCoroutine("pay_add_bar_wait");
			}else {
				if(cust_manage_obj.customer_onexit_counter.Count>0 && cust_manage_obj.customer_onexit_counter[0].name==this.name){
					cust_manage_obj.customer_onexit_counter.RemoveAt(0);
					if(customer_child!=null){
						cust_manage_obj.customer_onexit_counter.Remove(customer_child);
					}
				}
				ps_obj.bill_img.SetActive(false);
				cust_manage_obj.StopCoroutine("queue_update");
				cust_manage_obj.StartCoroutine("queue_update");
				exit_customer_here();
			}
		}
		
	}
	
	/// <summary>
	/// Sends a guest who has finished to pay, after 0.1 s. If the first request still pending
	/// starts with "lugg", the cart luggage for the room is reset. The room is marked as holding
	/// garbage and freed. The way out starts at the room and walks the corridor to one of two ends,
	/// picked with even odds.
	/// </summary>
	IEnumerator pay_add_bar_wait(){
		
		StopCoroutine("BarProgress");
		yield return new WaitForSeconds(0.1f);
		if(this_customer.food_counter_list.Count>0 && this_customer.food_req_list[0].Substring(0,4)=="lugg"){
			GameObject.Find("player_cart_panel").GetComponent<resort2_cart_slider>().reset_lagguage_ingame(int.Parse(this_customer.alloted_room_name.Substring(4)));
		}
		if(this_customer.alloted_room_name!=string.Empty){
			GameObject.Find(this_customer.alloted_room_name).GetComponent<resort2_rooms>().room_customer=null;
			GameObject.Find(this_customer.alloted_room_name).GetComponent<resort2_rooms>().garbage_in_room=true;
			GameObject.Find(this_customer.alloted_room_name).transform.FindChild("garbage").gameObject.SetActive(true);
			// The room's collider is switched off here and back on by collect_garbage one yield
			// later.
			GameObject.Find(this_customer.alloted_room_name).GetComponent<BoxCollider2D>().enabled=false;
			StartCoroutine("collect_garbage");
		}
		
		waypoints=new List<wayPoint>();

		if(without_entry_exit){
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0_3").GetComponent<wayPoint>());
		}else{
			int random_path=UnityEngine.Random.Range(0,10);
			int get_index=0;
			// get_index counts up to and including the room's waypoint, so get_index-1 is its
			// index. A room at index 2 gives 3, and the first route then walks indices 2, 1, 0.
			// With no match, get_index equals the array length and the route starts from the last
			// waypoint.
			for(int i=0;i<rooms_desti_parent.Length;i++){
				get_index++;
				if(rooms_desti_parent[i].name=="way "+this_customer.alloted_room_name.Substring(4)){
					i=rooms_desti_parent.Length+5;
				}
			}
			if(random_path<5){
				for(int i=get_index-1;i>=0;i--){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}
				waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 4").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 0_4").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way move").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 0_5").GetComponent<wayPoint>());
				
			}else{
				for(int i=get_index-1;i<rooms_desti_parent.Length;i++){
					waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
				}
				waypoints.Add(GameObject.Find("way 1_2").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 0_4").GetComponent<wayPoint>());	
				waypoints.Add(GameObject.Find("way move").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 0_5").GetComponent<wayPoint>());
			}
		}
		// The companion follows 0.17 s later on this same list.
		if(customer_child!=null){
			StartCoroutine("enable_child");	
		}
			
		img_go.GetComponent<SpriteRenderer>().enabled=true;
		moving();
	}
	
	/// <summary>
	/// Called when the player takes the money. It adds 10, 20 or 30 for room upgrade level 1, 2 or
	/// 3, and nothing for other levels. It then adds the vip bonus and the static upgrade bonuses,
	/// credits the player, counts the guest as served, and takes it out of the exit queue before it
	/// leaves.
	/// </summary>
	public void player_collect_money(){
		StopCoroutine("BarProgress");
		if(GameObject.Find(this_customer.alloted_room_name)!=null){
			switch(GameObject.Find(this_customer.alloted_room_name).GetComponent<resort2_rooms>().upgrade_value){
			case 1:
				total_money_given+=10;
				break;
			case 2:
				total_money_given+=20;
				break;
			case 3:
				total_money_given+=30;
				break;
				
			}
		}
		
		if (fillbar!=null) {
			Destroy(fillbar);
		}
		
		
		if(this_customer.alloted_room_name!=string.Empty ){
			if(customer_category=="vip" && this_customer.alloted_room_name=="room16"){
				resort2_customer_manager.bonus_amount+=9;
					total_money_given+=9;
			}
			if(!move_to_reception){
				chk_for_extra_bonus();
			}
			
			uiob.counter_amount_anim(total_money_given,this_customer.alloted_room_name);
		}
		ps_obj.player_collect_money+=total_money_given;
		resort2_customer_manager.customer_served++;
		// Stops exit_customer_here from counting this guest as lost.
		paid_money=true;
		
		if(this_customer.alloted_room_name!=string.Empty ){
			
			uiob.counter_amount_anim(total_money_given,this_customer.alloted_room_name);
		}
		
		
		// Only the head of the exit queue is removed, and its companion with it.
		if(cust_manage_obj.customer_onexit_counter[0].name==this.name){
			cust_manage_obj.customer_onexit_counter.RemoveAt(0);
			if(customer_child!=null){
				cust_manage_obj.customer_onexit_counter.Remove(customer_child);
			}
		}
		ps_obj.bill_img.SetActive(false);
		cust_manage_obj.StopCoroutine("queue_update");
		cust_manage_obj.StartCoroutine("queue_update");
		
		
		exit_customer_here();
		
	}
	/// <summary>
	/// Adds static bonus for decor upgrades through chkBonus. An entry floor at level 1 gives a
	/// random 0 to 2, since the upper bound is exclusive. For example, carpet 3, floor 2 and
	/// painting 0 give 2 + 1 = 3.
	/// </summary>
	void chk_for_extra_bonus(){
		chkBonus("resort2_carpet_upgrade");
		chkBonus("resort2_entry_floor_upgrade");
		chkBonus("resort2_painting_upgrade");
		
		if(PlayerPrefs.GetInt("resort2_entry_floor_upgrade")==1){
			int bonus_val=UnityEngine.Random.Range(0,3);
			resort2_customer_manager.bonus_amount+=bonus_val;
		}
	}
	
	/// <summary>
	/// Upgrade level 2 adds 1 and level 3 adds 2; any other level adds nothing.
	/// </summary>
	void chkBonus(string required_key){
		switch(PlayerPrefs.GetInt(required_key))
		{
		case 2:
			resort2_customer_manager.bonus_amount+=1;
			break;
		case 3:
			resort2_customer_manager.bonus_amount+=2;
			break;
		}
		
	}
	
	
	IEnumerator collect_garbage(){
		yield return new WaitForSeconds(0.0f);
		GameObject.Find(this_customer.alloted_room_name).GetComponent<BoxCollider2D>().enabled=true;
		StopCoroutine("collect_garbage");
	}
	/// <summary>
	/// Sends the guest out and does the level bookkeeping. When level_com_check reaches 0, the
	/// level is completed. After time-out, each leaver counts customer_leftAfterTime down; once it
	/// is 0 the timer stops and the level is marked failed. For example, with 1 left, the decrement
	/// makes it 0 and the second check fires.
	/// </summary>
	void exit_customer_here(){
		// Retags the object "empty".
		this.tag="empty";
		transform.FindChild("request_bg").gameObject.SetActive(false);
		transform.FindChild("request_item").gameObject.SetActive(false);
		if(!paid_money){
			resort2_customer_manager.customer_lost+=1;
		}
		resort2_customer_manager.level_com_check-=1;
		if(resort2_customer_manager.level_com_check==0){
			uiob.comp_level_category();
		}
		
		if(resort2_customer_manager.isTimeOut && resort2_UIManager.customer_leftAfterTime>0){
			resort2_UIManager.customer_leftAfterTime--;
		}
		
		if(resort2_customer_manager.isTimeOut && resort2_UIManager.customer_leftAfterTime==0){
			resort2_UIManager.customer_stopped_fail_level=true;
			resort2_UIManager.customer_stopped=true;
			uiob.stop_timer();
		}
		
		waypoints=new List<wayPoint>();
		// The route and companion follow-up mirror pay_add_bar_wait, but start at the exit path
		// instead of the room.
		if(without_entry_exit){
			waypoints.Add(GameObject.Find("way 0").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0_3").GetComponent<wayPoint>());
		}else{
			waypoints.Add(GameObject.Find("way 0_5").GetComponent<wayPoint>());
			waypoints.Add(GameObject.Find("way 0_6").GetComponent<wayPoint>());
		}
		if(customer_child!=null){
			StartCoroutine("enable_child");	
		}
		end_customer=true;
		exit_customer=true;
		
		// Lets the manager generate another customer.
		if(move_to_reception){
			
			GameObject.Find("customer_manager").GetComponent<resort2_customer_manager>().isGenerateCustomer=true;
		}
		transform.FindChild("img/eye").GetComponent<SpriteRenderer>().sprite=null;
		transform.FindChild("img/eye").gameObject.SetActive(false);
		moving();
		
		
	}
	/// <summary>
	/// Waits 0.17 s, then shows the companion and sends it along the parent's current list, flagged
	/// as ending too, so it trails its parent out.
	/// </summary>
	IEnumerator enable_child(){
		yield return new WaitForSeconds(0.17f);
		customer_child.SetActive(true);
		customer_child.GetComponent<resort2_wayHolder>().waypoints=null;
		customer_child.GetComponent<resort2_wayHolder>().waypoints=waypoints;
		customer_child.GetComponent<resort2_waymover>().enabled=true;
		customer_child.transform.FindChild("img").gameObject.SetActive(true);
		customer_child.transform.FindChild("img/eye").gameObject.SetActive(false);
		customer_child.transform.FindChild("img/eye").GetComponent<SpriteRenderer>().sprite=null;
		
		customer_child.GetComponent<resort2_wayHolder>().move_to_room=false;
		customer_child.GetComponent<resort2_wayHolder>().move_tosofa=false;
		customer_child.GetComponent<resort2_wayHolder>().end_customer=true;
		customer_child.GetComponent<resort2_wayHolder>().moving();
	}
	
	
	/// <summary>
	/// Starts the reception patience bar, using the same bar setup as a request.
	/// </summary>
	public void add_wait_on_reception(){
		
		add_bar_to_customer();
	}
	/// <summary>
	/// Freezes the guest in the reception queue with its animator off and movement suspended. An
	/// invoice image is shown in the request slot, at its own position and scale, and its collider
	/// is enabled.
	/// </summary>
	void reset_customer_queue_onreception(){
		img_go.GetComponent<Animator>().enabled=false;
		GetComponent<resort2_waymover>().suspended=true;
		transform.FindChild("request_item").GetComponent<SpriteRenderer>().sprite=cust_manage_obj.invoice_img;
		transform.FindChild("request_item").transform.localPosition=new Vector3(0.4f,2.16f,0);
		transform.FindChild("request_item").transform.localScale=new Vector3(-0.6f,0.6f,0.6f);
		transform.FindChild("request_item").gameObject.SetActive(true);
		transform.FindChild("request_item").gameObject.GetComponent<BoxCollider>().enabled=true;
	}
	/// <summary>
	/// Companion whose seat bar ran out: restores walking visuals, removes its bar, and if a
	/// request is still pending drops it. It then walks from its seat to the parent's room, whose
	/// number comes from the parent's alloted_room_name, and frees the seat.
	/// </summary>
	public void send_childback_room(){
		StopCoroutine("BarProgress");
		transform.FindChild("sitting_anim").gameObject.SetActive(false);
		transform.FindChild("img/eye").gameObject.SetActive(false);
		transform.FindChild("request_bg").transform.localScale=new Vector3(-0.8f,1.0f,1.0f);
		transform.FindChild("img").gameObject.SetActive(true);
		if (fillbar!=null) {
			Destroy(fillbar);
		}
		int number_counter_final=int.Parse(customer_parent.GetComponent<resort2_customer>().alloted_room_name.Substring(4));
		if(this_customer.food_req_list.Count>0){
			this_customer.food_req_list.RemoveAt(0);
			this_customer.food_counter_list.RemoveAt(0);
			transform.FindChild("request_bg").gameObject.SetActive(false);
			transform.FindChild("request_item").gameObject.SetActive(false);
			move_tosofa=false;
			move_to_room=true;
			waypoints=new List<wayPoint>();
			if(ps_obj.sofa1_request_customer==this.name){
				waypoints.Add(GameObject.Find("way 30").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 3_1").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 1_1").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 2_1").GetComponent<wayPoint>());
				
				
				for(int i=0;i<rooms_desti_parent.Length;i++){
					if(rooms_desti_parent[i].name!="way "+number_counter_final){
						waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
					}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
						waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
						save_room_index=i;
						i=rooms_desti_parent.Length+5;
					}
				}
				
				
				
				
			}else {
				
				waypoints.Add(GameObject.Find("way 31").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 3_2").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 1_2").GetComponent<wayPoint>());
				waypoints.Add(GameObject.Find("way 2_2").GetComponent<wayPoint>());
				
				for(int i=rooms_desti_parent.Length-1;i>=0;i--){
					
					if(rooms_desti_parent[i].name!="way "+number_counter_final){
						waypoints.Add(rooms_desti_parent[i].GetComponent<wayPoint>());
					}else if(rooms_desti_parent[i].name=="way "+number_counter_final){
						save_room_index=i;
						waypoints.Add(GameObject.Find("way "+number_counter_final).GetComponent<wayPoint>());
						i=-5;
					}
				}
				
			}
			if(ps_obj.sofa1_request_customer==this.name){
				ps_obj.sofa1_request_customer=string.Empty;
			}else{
				ps_obj.sofa2_request_customer=string.Empty;
			}
			
			
			moving();
		}
	}
	

	/// <summary>
	/// Marks the guest as waiting to pay. A guest already exiting shows the cash bubble, and the
	/// bill image appears if the player is at the counter. Only a guest without a parent gets a
	/// patience bar, whose timeout then sends it out unpaid.
	/// </summary>
	public void pay_add_bar_exitcounter(){
		customer_pay_wait=true;
		if(exit_customer){
			transform.FindChild("request_item").GetComponent<SpriteRenderer>().sprite=cust_manage_obj.cash_img;
			transform.FindChild("request_bg").gameObject.SetActive(true);
			transform.FindChild("request_item").gameObject.SetActive(true);
			reset_requestPos();
			
			if(ps_obj.is_player_at_counter){
				ps_obj.bill_img.SetActive(true);
			}
		}
		if(customer_parent==null){
			add_bar_to_customer();
		}
	}
}
