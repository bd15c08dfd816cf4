using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores the typed login on the shared controller when editing ends.
/// </summary>
public class scr_inputLogin : MonoBehaviour {
    public scr_gameController gmCtrl;
    // Use this for initialization
    void Start () {
        var InputField = gameObject.GetComponent<InputField>();
        // Requires an object named "GameController" in the scene that carries scr_gameController.
        gmCtrl = GameObject.Find("GameController").GetComponent<scr_gameController>();
        
        var SubmitEvent = new InputField.SubmitEvent();
        SubmitEvent.AddListener(SubmitName);
        // onEndEdit also fires when focus is lost, so the name is stored even without pressing
        // submit.
        InputField.onEndEdit = SubmitEvent;
    }

    private void SubmitName(string arg0)
    {
        gmCtrl.playerName = arg0;
        gmCtrl.loginEntered = true;
        Debug.Log("Login: " + arg0);
    }

    public void openKeyBoard()
    {
        TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
    }
}
