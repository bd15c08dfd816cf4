/*
 * Drives an admin panel for shop items and news. LoadItems reads Data.json under
 * Application.dataPath with JsonUtility and builds one AdminItem row per entry under content.
 * Editing a row queues it in itemsToSend, and ChangeItems packs the queued rows into a
 * change_items query. SendNews builds an add_news query from newsType and newsText; their setters,
 * like version's, keep the matching button's interactable state in step with the input. Both
 * queries go through the Send coroutine, which issues a GET to SingInManager.url and logs the
 * parsed reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class AdminAppUiController : MonoBehaviour
{
    private string _newsText;
    private int _version;

    /// <summary>
    /// Serializable so JsonUtility can fill wears from a JSON object holding a wears array.
    /// </summary>
    [Serializable]
    public class Items
    {
        static int listSize;
        public List<ShopController.Wear> wears = new List<ShopController.Wear>(listSize);

        public Items(int size) { listSize = size; }
    }

    public List<AdminItem> items;

    public RectTransform content;

    [ContextMenu("Load")]
    void LoadWears()
    {
        LoadItems();
    }

    public GameObject itemPrefab;

    public List<AdminItem> itemsToSend;

    public Button newsButton;
    public Button itemsButton;
    public Button versionButton;

    private int _newstype = 1;

    public string version
    {
        get
        {
            return _version.ToString();
        }
        set
        {
            // A positive number is stored and enables the button, so "3" stores 3. Zero or a
            // negative number keeps the old value and disables the button. Empty input only
            // disables it.
            if (value.Length > 0)
            {
                _version = int.Parse(value) > 0 ? int.Parse(value) : _version;
                versionButton.interactable = int.Parse(value) > 0;
            }
            else
            {
                versionButton.interactable = false;
            }
        }
    }

    public int newsType
    {
        get
        {
            return _newstype;
        }
        set
        {
            _newstype = value;
            // The button needs both a non-negative type and non-empty text.
            if (value >= 0 && !string.IsNullOrEmpty(newsText) && newsText.Length > 0)
                newsButton.interactable = true;
            else
                newsButton.interactable = false;
        }
    }

    public string newsText
    {
        get
        {
            return _newsText;
        }
        set
        {
            // Checks the incoming value rather than the stored text, because the stored text is
            // only updated afterwards.
            if (_newstype >= 0 && value.Length > 0)
                newsButton.interactable = true;
            else
                newsButton.interactable = false;
            _newsText = value;
        }
    }

    public void AddItemToSendList(AdminItem item)
    {
        // Reference comparison keeps each row in the list at most once. Rows hold their
        // InputFields, so their latest edits are read at send time.
        if (itemsToSend.Find((itm) => { return itm == item; }) == null)
        {
            itemsToSend.Add(item);
        }
    }

    public void LoadItems()
    {
        // Each call appends new rows without clearing the rows already under content.
        Items loaded_json = JsonUtility.FromJson<Items>(File.ReadAllText(Application.dataPath + "/Data.json"));
        foreach (ShopController.Wear itm in loaded_json.wears)
        {
            GameObject instance = Instantiate(itemPrefab, content);
            instance.GetComponent<RectTransform>().localScale = Vector3.one;
            instance.GetComponent<AdminItem>().itemName.text = itm.label_ru;
            instance.GetComponent<AdminItem>().price.text = itm.price.ToString();
            // ChangeItems strips the "ID " prefix added here to get the bare id back.
            instance.GetComponent<AdminItem>().id.text = "ID " + itm.id.ToString();
            instance.GetComponent<AdminItem>().adminUI = this;
            items.Add(instance.GetComponent<AdminItem>());
        }
    }

    public void ChangeItems()
    {
        if (itemsToSend.Count > 0)
        {
            string message = "change_items?items=";
            foreach (AdminItem itm in itemsToSend)
            {
                try
                {
                    // Each row becomes id,name,price; with spaces in the name turned into %20, so
                    // ID 7, Red Hat, 120 yields 7,Red%20Hat,120;. A row that throws is logged and
                    // left out, and the other rows are still sent.
                    message += itm.id.text.Replace("ID ", string.Empty) + "," + itm.itemName.text.Replace(" ", "%20") + "," + itm.price.text + ";";
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
            }
            StartCoroutine(Send(message));
        }
    }

    public void ChangeVersion()
    {
        try
        {
            Debug.Log(version);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    public void SendNews()
    {
        try
        {
            // With type 1 and text "Hello all", this builds add_news?type=1&text=Hello%20all.
            string message = "add_news?type=" + newsType.ToString() + "&text=" + newsText.Replace(" ", "%20");
            StartCoroutine(Send(message));
            Debug.Log(message);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    IEnumerator Send(string message)
    {
        string urlForSend = SingInManager.url + "/" + message;
        Debug.Log(urlForSend);
        WWW www = new WWW(urlForSend);
        yield return www;
        while (!www.isDone)
        {
            yield return null;
        }
        Debug.Log(www.text);
        if (!string.IsNullOrEmpty(www.text))
        {
            try
            {
                // If the reply is not valid JSON for ServerAnswer, the exception is caught and
                // logged.
                SingInManager.ServerAnswer itm = JsonUtility.FromJson<SingInManager.ServerAnswer>(www.text);
                Debug.Log("Success: " + itm.response.success);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
    }
}
