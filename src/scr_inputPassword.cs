using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores the typed password on the shared controller when editing ends.
/// </summary>
public class scr_inputPassword : MonoBehaviour {
    public scr_gameController gmCtrl;
	// Use this for initialization
	void Start () {
        var InputField = gameObject.GetComponent<InputField>();
        // Requires an object named "GameController" in the scene that carries scr_gameController.
        gmCtrl = GameObject.Find("GameController").GetComponent<scr_gameController>();

        var SubmitEvent = new InputField.SubmitEvent();
        SubmitEvent.AddListener(SubmitName);
        InputField.onEndEdit = SubmitEvent;
    }

    private void SubmitName(string arg0)
    {
        gmCtrl.password = arg0;
        gmCtrl.passwordEntered = true;
        // Logs only that a password came in, not its value.
        Debug.Log("password entered");
    }

    public void openKeyBoard()
    {
        TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
    }
}
