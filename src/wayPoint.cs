using UnityEngine;

/// <summary>
/// Marks a point that guests walk through; its name ("way 0", "way 14", ...) tells the walkers
/// where they are.
/// </summary>
public class wayPoint : MonoBehaviour {
}
