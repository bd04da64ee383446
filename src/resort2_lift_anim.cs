/*
 * Animates a lift door by driving the "_Fill" float on this sprite's material. open_door lowers
 * the value from 1 to 0, close_door waits briefly and then door_close raises it back to 1, and the
 * shared fill_value carries the level between these coroutines.
 */
using UnityEngine;
using System.Collections;

public class resort2_lift_anim : MonoBehaviour {

	private float fill_value;

	private void Start()
	{
		this.fill_value = 1f;
	}

	private void Update()
	{
	}

	public void open_door()
	{
		this.fill_value = 1f;
		// The fill is reset to fully closed first, so a call made mid-animation restarts the
		// opening from 1.
		base.StartCoroutine("door_open");
	}

	private IEnumerator close_door()
	{
		yield return new WaitForSeconds(0.1f);
		this.fill_value = 0f;
		base.StartCoroutine("door_close");
	}

	private IEnumerator door_open()
	{
		yield return new WaitForSeconds(0.02f);
		if (this.fill_value > 0f)
		{
			// Each tick lowers the fill by 0.1 every 0.02 s, so a full opening takes about ten
			// ticks; the coroutine restarts itself by name instead of looping.
			this.fill_value -= 0.1f;
			base.GetComponent<SpriteRenderer>().material.SetFloat("_Fill", this.fill_value);
			base.StartCoroutine("door_open");
		}
		else
		{
			base.GetComponent<SpriteRenderer>().material.SetFloat("_Fill", 0f);
			base.StopCoroutine("door_open");
			// Forcing the material to exactly 0 guards against float drift from the repeated 0.1
			// steps before the closing pass starts.
			base.StartCoroutine("close_door");
		}
		yield break;
	}

	private IEnumerator door_close()
	{
		yield return new WaitForSeconds(0.02f);
		if (this.fill_value < 1f)
		{
			this.fill_value += 0.1f;
			base.GetComponent<SpriteRenderer>().material.SetFloat("_Fill", this.fill_value);
			base.StartCoroutine("door_close");
		}
		else
		{
			base.GetComponent<SpriteRenderer>().material.SetFloat("_Fill", 1f);
			base.StopCoroutine("door_close");
		}
		yield break;
	}
}
