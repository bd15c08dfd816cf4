/*
 * One editable shop row whose ValueChange queues the row in its admin panel's send list.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminItem : MonoBehaviour
{
    public InputField itemName;
    public InputField price;
    public Text id;
    public AdminAppUiController adminUI;

    public void ValueChange()
    {
        adminUI.AddItemToSendList(this);
    }
}
