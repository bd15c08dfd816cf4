using UnityEngine;

/// <summary>
/// The on-screen control panel: each button hands its press on to ButtonsInput.
/// </summary>
public class ControlButtons : MonoBehaviour
{
    // While the panel's buttons are being arranged, the menu player neither kicks nor turns the leg.
    public static bool buttonSettings;

    // -1 or 1 while left or right is pressed, 0 on release.
    public void Move(float value)
    {
        ButtonsInput.SetMoveValue(value);
    }

    public void Jump()
    {
        ButtonsInput.SetJumpBool(true);
    }

    public void Kick()
    {
        ButtonsInput.SetKickBool(true);
    }

    public void KickUp()
    {
        ButtonsInput.SetKickUpBool(true);
    }
}
