/*
 * Spawns the second resort's customers from queues held by resort2_Level_manager and walks them
 * into the exit-counter queue. Awake has the level manager load the level before Start reads its
 * customer total. Raising isGenerateCustomer makes Update recount free rooms and restart
 * gen_customer. Each pass of gen_customer spawns one customer from the front of the type,
 * order-count and item queues, then restarts itself until the room budget runs out. queue_update
 * moves the customer_onexit_counter entries into their slots one at a time and starts payment for
 * the front one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class resort2_customer_manager : MonoBehaviour {

	private List<int> shuffle_list;
	public Sprite cash_img;
	public Sprite invoice_img;
	public List<GameObject> normal_customer = new List<GameObject>();
	public List<GameObject> normal_sofa = new List<GameObject>();
	public List<GameObject> couple_cutsomers = new List<GameObject>();
	public List<int> total_customer   = new List<int>();
	public List<string> total_food_counter_name = new List<string>();
	public List<int> total_food_index_number = new List<int>();
	public List<string> total_food_items = new List<string>();
	public List<string> total_requested_item = new List<string>();
	public List<int> total_food_counter_number   = new List<int>();
	public List<int> request_types_customer_no = new List<int>();
	public List<Sprite> total_food_sprite = new List<Sprite>();
	public List<Sprite> trolly_imgs = new List<Sprite>();
	public List<Sprite> drink2_imgs = new List<Sprite>();

	public static int customer_total      ;
	public static int customer_lost    ;
	public static int customer_served     ;
	public static int level_com_check    ;
	public static int bonus_amount     ;
    public static int level_no  = 1;
	public static bool gen_static  ;
	public static bool isTimeOut;

	private string save_last_name_gen = string.Empty;
	private float gen_next_cust_time    ;
	private int gen_cust   ;
	private int count_gen   ;
	private int count_cust   ;
	private int normal_customer_index    ;
	private int normal_sofa_index  ;
	private int couple_customer_index    ;

	private resort2_counter_details fc_details;
	private object[] arguments;
	public  bool isGenerateCustomer;
	public int initial_customer;
    public  List<int> customer_request_count = new List<int>();
    public List<int> customers_request_queue = new List<int>();
	public List<string> customer_onreception = new List<string>();
	private GameObject gen;
	private GameObject gen_child;
	private resort2_Level_manager LMR;
	public List<GameObject> customer_onexit_counter = new List<GameObject>();
	private resort2_player RP;
	
	void Awake () {
		isTimeOut = false;
        LMR = GetComponent<resort2_Level_manager>();
		LMR.level_details(home_script.mode4_level_no);
	}

	void Start () {
		bonus_amount = 0;
		customer_served = 0;
        RP = GameObject.Find("Player").GetComponent<resort2_player>();
		// Below level 25, the last prefab of the normal and couple lists is dropped from this
		// run's pool.
		if (home_script.mode4_level_no < 25) {
			normal_customer.RemoveAt (normal_customer.Count-1);
			couple_cutsomers.RemoveAt (couple_cutsomers.Count-1);
		}

		// Random.Range with ints excludes the upper bound, so each starting index falls from 0 to
		// Count-2. The last prefab is reached only through the wrap-around increments in
		// gen_customer.
		normal_customer_index = UnityEngine.Random.Range (0, normal_customer.Count - 1);
		normal_sofa_index = UnityEngine.Random.Range (0, normal_sofa.Count - 1);
		couple_customer_index = UnityEngine.Random.Range (0, couple_cutsomers.Count - 1);

        customer_total = LMR.total_customer;
		level_com_check = customer_total;


		if (!PlayerPrefs.HasKey ("resort2_Food4_upgrade")) {
			PlayerPrefs.SetInt("resort2_Food4_upgrade",1);
		}
		// Slot 4's sprite follows the Food5 tier: tier 1 picks drink2_imgs[0] and tier 2 picks
		// [1].
		total_food_sprite[4] = drink2_imgs[PlayerPrefs.GetInt("resort2_Food5_upgrade")-1];
	}

	public IEnumerator gen_customer()
    {
		int wait_seconds = Random.Range(3, 5);
        yield return new WaitForSeconds(wait_seconds);
		if (count_gen < customer_total && initial_customer > 0 && !isTimeOut)
		{
			count_gen++;
			if (LMR.custType.Count > 0)
			{
				switch (LMR.custType[0])
				{
					// Type 1 is a plain customer and type 2 a sofa customer flagged
					// onsofa_request. Type 3 is a couple that also receives the current sofa
					// prefab as customer_child, so it advances both the couple and sofa indices.
					// Each index wraps to 0 past the end of its list.
					case 1:
						gen = Instantiate(normal_customer[normal_customer_index]) as GameObject;
						normal_customer_index++;

						if (normal_customer_index >= normal_customer.Count)
						{
							normal_customer_index = 0;
						}
						break;
					case 2:
						gen = Instantiate(normal_sofa[normal_sofa_index]) as GameObject;
						gen.GetComponent<resort2_wayHolder>().onsofa_request = true;
						normal_sofa_index++;
						if (normal_sofa_index >= normal_sofa.Count)
						{
							normal_sofa_index = 0;
						}
						break;
					case 3:
						gen = Instantiate(couple_cutsomers[couple_customer_index]) as GameObject;
						gen.GetComponent<resort2_wayHolder>().customer_child = normal_sofa[normal_sofa_index];
						couple_customer_index++;
						if (couple_customer_index >= couple_cutsomers.Count)
						{
							couple_customer_index = 0;
						}
						normal_sofa_index++;
						if (normal_sofa_index >= normal_sofa.Count)
						{
							normal_sofa_index = 0;
						}
						break;
				}
				LMR.custType.RemoveAt(0);
			}
			int request_noCount = 0;
			if (LMR.custOrderNO.Count > 0)
			{
				request_noCount = LMR.custOrderNO[0];
				LMR.custOrderNO.RemoveAt(0);
			}
			// Pops one item per requested count while items remain. The counter number is parsed
			// from the characters after the fourth, so an entry of "Food3" yields 3.
			for (int i = 0; i < request_noCount; i++)
			{
				if (LMR.custItemNO.Count > 0)
				{
					gen.GetComponent<resort2_customer>().food_req_list.Add(LMR.custItemNO[0]);
					gen.GetComponent<resort2_customer>().food_counter_list.Add(int.Parse(LMR.custItemNO[0].Substring(4)));
					LMR.custItemNO.RemoveAt(0);
				}
			}
			gen.name = "cust"+count_gen;
			// The coroutine chains itself by string name so that Update's StopCoroutine can cancel
			// it. Example with initial_customer 3: it spawns, drops to 2 and restarts; spawns,
			// drops to 1 and restarts; then spawns and stops. That gives three customers, each
			// after a 3- or 4-second wait.
			if (initial_customer > 1)
			{
				initial_customer--;
				StartCoroutine("gen_customer");
			}
			else
			{
				StopCoroutine("gen_customer");
			}
		}
		
	}
	
	void Update(){
		if (isGenerateCustomer)
		{
			StopCoroutine("gen_customer");
			isGenerateCustomer = false;
			chk_available_rooms();
			StartCoroutine("gen_customer");
		}
	}


	/// <summary>
	/// The spawn budget is the empty rooms minus the customers already at reception, e.g. 4 empty
	/// rooms and 1 waiting customer give 3. A result of 0 or less lets gen_customer spawn nobody.
	/// </summary>
	void chk_available_rooms()
	{
		initial_customer = 0;
		for (int a = 0; a < RP.all_rooms.Count; a++)
		{
			if (RP.all_rooms[a].GetComponent<resort2_rooms>().isroom_empty)
				initial_customer++;
		}
		initial_customer -= customer_onreception.Count;
	}
	/// <summary>
	/// Slot 0 is (8, -3). Slot i after it sits at x = 8 - 0.5(i+1), y = -3 - 0.3(i+1), so slot 1 is
	/// (7, -3.6) and slot 2 is (6.5, -3.9). Customers move one at a time at 8 units per second
	/// until within 0.05, yielding each frame, so each one starts only after the one before it
	/// arrives.
	/// </summary>
	public IEnumerator queue_update()
	{
		Vector3 initial_pos = new Vector3(8f, -3f, 0f);
		Vector3 target = Vector3.zero;
		for (int i = 0; i < customer_onexit_counter.Count; i++)
		{
			if (i == 0)
			{
				target.x = initial_pos.x;
				target.y = initial_pos.y;
			}
			else
			{
				target.x = initial_pos.x - 0.5f * (i + 1);
				target.y = initial_pos.y - 0.3f * (i + 1);
			}
			float dist = Vector3.Distance(customer_onexit_counter[i].transform.position, target);
			// With more than two queued, the "way move" object is placed at the last slot; with
			// two or fewer, it goes back to a fixed local position.
			if (customer_onexit_counter.Count > 2 && i == customer_onexit_counter.Count - 1)
			{
				GameObject.Find("way move").transform.position = target;
			}
			else if (customer_onexit_counter.Count <= 2)
			{
				GameObject.Find("way move").transform.localPosition = new Vector3(6.34f,-0.61f,0f);
			}
			while (dist > 0.05f)
			{
				customer_onexit_counter[i].transform.position = Vector3.MoveTowards(customer_onexit_counter[i].transform.position, target, 8f * Time.deltaTime);
				dist = Vector3.Distance(customer_onexit_counter[i].transform.position, target);
				yield return 0;
			}

			// The front customer gets exit_customer set, the exit pose and
			// pay_add_bar_exitcounter. With a cashier, player_collect_money runs on it one second
			// later.
			if (i == 0)
			{
				customer_onexit_counter[i].GetComponent<resort2_wayHolder>().exit_customer = true;
				customer_onexit_counter[i].GetComponent<resort2_customer>().Exitcounter_wait_anim();
				customer_onexit_counter[i].GetComponent<resort2_wayHolder>().pay_add_bar_exitcounter();
				if (StoreManagerScript.is_Cashier)
				{
					StartCoroutine("pay_bill_by_cashier");
				}
			}
			else
			{
				customer_onexit_counter[i].GetComponent<resort2_customer>().counter_wait_anim();
			}
		}
		StopCoroutine("queue_update");
	}

	IEnumerator pay_bill_by_cashier()
	{
		yield return new WaitForSeconds(1);
		customer_onexit_counter[0].GetComponent<resort2_wayHolder>().player_collect_money();
		StopCoroutine("pay_bill_by_cashier");
	}
}
