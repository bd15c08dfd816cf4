using UnityEngine;

/// <summary>
/// The arena's player; the menu only holds a reference to it.
/// </summary>
public class scr_playerController : MonoBehaviour {
}
