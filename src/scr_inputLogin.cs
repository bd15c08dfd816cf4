/*
 * Stores the login typed into this object's InputField in the shared game controller and marks it
 * as entered.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_inputLogin : MonoBehaviour {
    public scr_gameController gmCtrl;
    // Use this for initialization
    void Start () {
        var inputField = gameObject.GetComponent<InputField>();
        gmCtrl = GameObject.Find("GameController").GetComponent<scr_gameController>();
        
        var submitEvent = new InputField.SubmitEvent();
        submitEvent.AddListener(SubmitName);
        // Assigning a new SubmitEvent replaces any listeners the field already had, so SubmitName
        // is the only handler when editing ends.
        inputField.onEndEdit = submitEvent;
    }

    private void SubmitName(string login)
    {
        gmCtrl.playerName = login;
        gmCtrl.loginEntered = true;
        Debug.Log("Login: " + login);
    }

    public void openKeyBoard()
    {
        TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
    }
}
