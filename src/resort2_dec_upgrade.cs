/*
 * Shows only the "upgrade{n}" child that matches this decoration's stored tier, seeding tier 1
 * when no key exists; the key uses the public name field, which hides the object's own name.
 */
using UnityEngine;


public class resort2_dec_upgrade : MonoBehaviour {
	public string name;
	public int max_upgrade;
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey ("resort2_" + name + "_upgrade")) {
			PlayerPrefs.SetInt("resort2_"+name+"_upgrade",1);
		}
		for(int a=1;a<=max_upgrade;a++){
			transform.FindChild("upgrade"+a).gameObject.SetActive(false);
		}
		transform.FindChild("upgrade"+PlayerPrefs.GetInt("resort2_"+name+"_upgrade")).gameObject.SetActive(true);
	}

}
