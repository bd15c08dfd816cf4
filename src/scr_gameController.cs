/*
 * Shared game state that outlives scene changes: Awake marks the object DontDestroyOnLoad, and the
 * menu scripts read and write its player, bonus and cosmetic fields. n1 to n3 start at 16, the
 * last index of the 17-slot BonusList.
 */
using UnityEngine;
using Bolt;
using UdpKit;
using UnityEngine.UI;

public class scr_gameController : Bolt.GlobalEventListener {
    public Map<System.Guid, UdpSession> SessionsList;
    public string section = "menu";
    public string playerName = "Bobchan";
    public string player2Name = "Asdadas";
    public string password;
    public int score;
    public int rating;
    public int playerSide;
    public string bonus1 = "grow";
    public string bonus2 = "freeze";
    public string bonus3 = "smallGoal";
    public string[] BonusList = new string[17];
    public bool passwordEntered = false;
    public bool loginEntered = false;
    public int n1 = 16;
    public int n2 = 16;
    public int n3 = 16;
    public bool isServer = false;
    public Text netMSG;
    public scr_ball_game ball;

    public GameObject start_up;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {
        // Finds the startup object by name so that CloseInputField can destroy it later.
        start_up = GameObject.Find("sc_startup");
        if (netMSG != null)
        {
            netMSG.text = string.Empty;
        }

	}

    public void CloseInputField()
    {
        Destroy(start_up);
    }

    public Sprite head;
    public Sprite collar;
    public Sprite shoe;
}
