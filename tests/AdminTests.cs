/*
 * Drives the admin screen built by Program.AdminScreen against a local game server. It checks that
 * loaded items become rows, that edited rows are queued once and sent, that news goes out with its
 * type and text, and that the buttons follow the entered values. Console output is captured so
 * each test can match request URLs and replies as text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The admin screen as the start builds it, against the game server stand-in on a free port.
public class AdminTests : SceneTest
{
    /// <summary>
    /// Static, so the server starts once for the whole class, before the first test instance is
    /// made.
    /// </summary>
    static readonly string url = StartServer();
    readonly StringWriter log = new StringWriter();
    readonly AdminAppUiController admin;

    /// <summary>
    /// The URL and the console redirect are set before the screen is built, so everything written
    /// from then on lands in this test's own log.
    /// </summary>
    public AdminTests()
    {
        SingInManager.url = url;
        Console.SetOut(log);
        admin = Program.AdminScreen();
    }

    [Fact]
    public void LoadItemsMakesOneRowPerItem()
    {
        admin.LoadItems();
        Assert.Equal(3, admin.content.childCount);
        Assert.Equal(new[] { "Кепка", "Красный шарф", "Бутсы" }, admin.items.Select(row => row.itemName.text));
        Assert.Equal(new[] { "100", "250", "400" }, admin.items.Select(row => row.price.text));
        Assert.Equal(new[] { "ID 1", "ID 2", "ID 3" }, admin.items.Select(row => row.id.text));
        Assert.All(admin.items, row => Assert.Same(admin, row.adminUI));
        Assert.All(admin.items, row => Assert.Same(row.transform.GetChild(0), row.itemName.transform));
    }

    [Fact]
    public void ChangeItemsSendsEditedRowsOnce()
    {
        admin.LoadItems();
        AdminItem row = admin.items[1];
        row.itemName.text = "Blue scarf";
        row.ValueChange();
        row.price.text = "300";
        row.ValueChange();
        // ValueChange ran twice on the same row, yet only one entry is queued.
        Assert.Single(admin.itemsToSend);
        admin.ChangeItems();
        // The request and reply are checked only after Program.RunUntilReplied returns.
        Program.RunUntilReplied();
        // Each item is sent as id,name,price followed by a semicolon, with the space encoded as
        // %20.
        Assert.Contains("/change_items?items=2,Blue%20scarf,300;", log.ToString());
        Assert.Contains("Item 2 changed: Blue scarf, price 300", log.ToString());
        Assert.Contains("Success: True", log.ToString());
    }

    [Fact]
    public void SendNewsSendsTypeAndText()
    {
        admin.newsType = 2;
        admin.newsText = "Cup final today";
        admin.SendNews();
        Program.RunUntilReplied();
        Assert.Contains("/add_news?type=2&text=Cup%20final%20today", log.ToString());
        Assert.Contains("News of type 2: Cup final today", log.ToString());
        Assert.Contains("Success: True", log.ToString());
    }

    [Fact]
    public void ButtonsFollowNewsAndVersion()
    {
        admin.newsType = 1;
        Assert.False(admin.newsButton.interactable);
        admin.newsText = "";
        Assert.False(admin.newsButton.interactable);
        admin.newsText = "Goal";
        Assert.True(admin.newsButton.interactable);
        admin.newsType = -1;
        Assert.False(admin.newsButton.interactable);
        admin.newsType = 0;
        Assert.True(admin.newsButton.interactable);

        admin.version = "7";
        Assert.True(admin.versionButton.interactable);
        // "0" and "" are rejected: the button goes off but version keeps "7", which ChangeVersion
        // then writes as the last log line.
        foreach (string version in new[] { "0", "" })
        {
            admin.version = version;
            Assert.False(admin.versionButton.interactable);
            Assert.Equal("7", admin.version);
        }
        admin.ChangeVersion();
        Assert.EndsWith("7" + Environment.NewLine, log.ToString());
    }

    static string StartServer()
    {
        // Binding to port 0 makes the system pick a free port. The probe is stopped so that
        // GameServer can bind the same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer.Start(port);
        return "http://127.0.0.1:" + port;
    }
}
