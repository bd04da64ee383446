/*
 * Each time the object is enabled, its "arrow" child is hidden and then shown again after five
 * seconds, if that child exists.
 */
using UnityEngine;
using System.Collections;

public class resort2_garbage_handling : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		if (transform.FindChild ("arrow") != null) {
			transform.FindChild ("arrow").gameObject.SetActive (false);
		}
		StartCoroutine ("active_arrow");
	}

	IEnumerator active_arrow(){
		yield return new WaitForSeconds (5);
		if (transform.FindChild ("arrow") != null) {
			transform.FindChild ("arrow").gameObject.SetActive (true);
		}
		StopCoroutine ("active_arrow");
	}
}
