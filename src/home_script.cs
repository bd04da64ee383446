using UnityEngine;

/// <summary>
/// The level-select screen is not part of this code; it only leaves the chosen level of this
/// resort here, where the upgrade and gameplay scenes read it.
/// </summary>
public class home_script : MonoBehaviour
{
	public static int mode4_level_no = 1;
}
