using UnityEngine;

/// <summary>
/// The arena's ball; the game controller only holds a reference to it.
/// </summary>
public class scr_ball_game : MonoBehaviour {
}
