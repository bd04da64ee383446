/*
 * Flashes the shine object for 0.5 s every 5 s, resetting its sprite to initial_img each time, in
 * a self-restarting coroutine.
 */
using System.Collections;
using UnityEngine;

public class resort2_shine_home : MonoBehaviour
{
	public GameObject shine;

	public Sprite initial_img;

	private void Start()
	{
		base.StartCoroutine("controll_shine");
	}

	private IEnumerator controll_shine()
	{
		yield return new WaitForSeconds(5f);
		this.shine.SetActive(true);
		this.shine.GetComponent<UI2DSprite>().sprite2D = this.initial_img;
		yield return new WaitForSeconds(0.5f);
		this.shine.SetActive(false);
		base.StartCoroutine("controll_shine");
		yield break;
	}
}
