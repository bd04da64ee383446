/*
 * Scripts raise static flags, and each frame Update plays the clip of every raised flag once, in a
 * fixed order, then lowers it.
 */
using UnityEngine;

/// <summary>
/// Scripts raise these flags; each frame every raised flag plays its clip (while sound is on)
/// and is lowered again.
/// </summary>
public class SoundHandler : MonoBehaviour
{
	public static bool ishand_full;
	public static bool isfemale_waiting;
	public static bool ismale_waiting;
	public static bool isupgrade_item;
	public static bool SoundChange;
	public static bool isButton_popup;
	public static bool isopen_prompt;
	public static bool isclose_prompt;
	public static bool isamount_transfer;
	public static bool isButtonClick;

	public AudioClip hand_full, female_waiting, male_waiting, upgrade_item, button_popup, open_prompt, close_prompt, amount_transfer, button_click;

	private void Update()
	{
		play(ref ishand_full, hand_full);
		play(ref isfemale_waiting, female_waiting);
		play(ref ismale_waiting, male_waiting);
		play(ref isupgrade_item, upgrade_item);
		play(ref isButton_popup, button_popup);
		play(ref isopen_prompt, open_prompt);
		play(ref isclose_prompt, close_prompt);
		play(ref isamount_transfer, amount_transfer);
		play(ref isButtonClick, button_click);
	}

	private void play(ref bool flag, AudioClip clip)
	{
		if (flag)
		{
			// The flag is lowered even with sound off, so a raised flag never plays later when
			// sound returns.
			flag = false;
			if (gamelogic_engine.isSound)
			{
				GetComponent<AudioSource>().PlayOneShot(clip);
			}
		}
	}
}
