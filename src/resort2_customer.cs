/*
 * Holds one guest's requested items and switches its sprite animation and facing in the second
 * resort. Start finds the customer manager and switches on the resort2_waymover component, so
 * movement begins once the object is live. Facing comes from the sign of the x scale: -0.7 mirrors
 * the body. request_item gets a matching sign, so when both are negative their product (-0.7 ×
 * -1.2 = 0.84) keeps the request icon unmirrored. Every pose also shows or hides the "eye" child,
 * and only the room-waiting pose turns it on.
 */
using UnityEngine;
using System.Collections.Generic;

public class resort2_customer : MonoBehaviour {
	public Sprite char_image1;
	public Sprite char_image2;
	public GameObject request_item;
	public GameObject img_go;
	public string cust_name = string.Empty;
	/// <summary>
	/// The manager fills this in step with food_counter_list, which holds the integer after the
	/// first four characters of each entry.
	/// </summary>
	public List<string> food_req_list  = new List<string>();
	public List<int> food_counter_list = new List<int>();
	public int customer_max_time;
	public string alloted_room_name = string.Empty;
	private resort2_customer_manager cust_manage_obj;
	public Sprite request_sprite;
	public bool requesting_item;


	void Start () {
        cust_manage_obj = GameObject.Find("customer_manager").GetComponent<resort2_customer_manager>();
		gameObject.GetComponent<resort2_waymover> ().enabled = true;
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void change_img_to_1(){
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		img_go.GetComponent<Animator>().Play("front_walk"); 
		transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
		request_item.transform.localScale = new Vector3 (-1.2f, 1.2f, 1.2f);
	}
	public void change_img_to_1_rotate(){
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		img_go.GetComponent<Animator>().Play("front_walk");
		transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		request_item.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}
	
	public void change_img_to_2(){

		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		img_go.GetComponent<Animator>().Play("back_walk");
		// Facing flips only while the Animator is enabled; otherwise the scale stays as it was.
		if (img_go.GetComponent<Animator>().enabled) {
			transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
			request_item.transform.localScale = new Vector3 (-1.2f, 1.2f, 1.2f);
		}
	}
	public void change_img_to_2_rotate(){
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		img_go.GetComponent<Animator>().Play("back_walk");
		transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		request_item.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}

	public void counter_wait_anim(){
		
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		request_item.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		img_go.GetComponent<Animator>().Play("counter_wait");
	}

	public void Exitcounter_wait_anim()
	{
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
		request_item.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		img_go.GetComponent<Animator>().Play("counter_wait");
	}

	public void idle_wait_front_anim(){
		
		img_go.transform.FindChild ("eye").gameObject.SetActive (true);
		// These three rooms get the mirrored pose; every other room faces unmirrored.
		if(alloted_room_name == "room16" || alloted_room_name == "room18" || alloted_room_name == "room19"){
			transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
			request_item.transform.localScale = new Vector3 (-1.2f, 1.2f, 1.2f);
		}
		else{
			transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			request_item.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		}	
		img_go.GetComponent<Animator>().Play("room_waiting");
	}
	

	public void waiting_counter_anim(){
		img_go.transform.FindChild ("eye").gameObject.SetActive (false);
		// Unlike the other poses, this one leaves request_item's scale untouched.
		transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
		img_go.GetComponent<Animator>().Play("waiting_counter");
	}
}
