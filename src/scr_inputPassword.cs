/*
 * Stores the password typed into this object's InputField in the shared game controller and marks
 * it as entered. Only a fixed message is logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_inputPassword : MonoBehaviour {
    public scr_gameController gmCtrl;
	// Use this for initialization
	void Start () {
        var inputField = gameObject.GetComponent<InputField>();
        gmCtrl = GameObject.Find("GameController").GetComponent<scr_gameController>();

        var submitEvent = new InputField.SubmitEvent();
        submitEvent.AddListener(SubmitPassword);
        // The new SubmitEvent replaces earlier onEndEdit listeners, leaving SubmitPassword as the
        // only handler.
        inputField.onEndEdit = submitEvent;
    }

    private void SubmitPassword(string password)
    {
        gmCtrl.password = password;
        gmCtrl.passwordEntered = true;
        Debug.Log("password entered");
    }

    public void openKeyBoard()
    {
        TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
    }
}
