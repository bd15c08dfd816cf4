/*
 * Checks the menu flow around the scr_gameController that Program.FirstScene returns, together
 * with its login and password fields. Text entered in those fields lands in the controller. The
 * controller outlives both the startup object and a scene load. Each scr_buttonController press
 * sets controller.section at once, but the named scene becomes active only after Host.Run. Other
 * tests cover carrying the outfit back from the store, stepping and wrapping the bonus and outfit
 * choices, and the player side set by hosting or joining.
 */
using System;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void LoginEndsInController()
    {
        scr_gameController controller = Program.FirstScene(out InputField login, out _);
        // The host runs for one step before the end-edit event is raised, so start-up code has
        // already run; both the value and its entered flag are expected.
        Host.Run(0.02f);
        login.onEndEdit.Invoke("bob");
        Assert.Equal("bob", controller.playerName);
        Assert.True(controller.loginEntered);
    }

    [Fact]
    public void PasswordEndsInController()
    {
        scr_gameController controller = Program.FirstScene(out _, out InputField password);
        Host.Run(0.02f);
        password.onEndEdit.Invoke("secret");
        Assert.Equal("secret", controller.password);
        Assert.True(controller.passwordEntered);
    }

    [Fact]
    public void ControllerOutlivesStartupAndScene()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        controller.netMSG = new GameObject("netMSG").AddComponent<Text>();
        controller.netMSG.text = "offline";
        Host.Run(0.02f);
        // After the first run the controller holds sc_startup and has emptied netMSG's text.
        Assert.Equal("sc_startup", controller.start_up.name);
        Assert.Equal(string.Empty, controller.netMSG.text);
        controller.CloseInputField();
        // Destroyed engine objects compare false, so this shows that CloseInputField destroyed the
        // startup object; Find confirms it is gone.
        Assert.False(controller.start_up);
        Assert.Null(GameObject.Find("sc_startup"));
        SceneManager.LoadScene("sc_main");
        // After sc_main loads, the controller is still alive, but netMSG, made in the old scene,
        // is not.
        Assert.True(controller);
        Assert.False(controller.netMSG);
    }

    [Fact]
    public void NavigationLoadsNamedScenes()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        // StartGame and ExitToMenu both leave section "Game", yet they load the scenes Game and
        // Menu respectively.
        var presses = new (Action<scr_buttonController> press, string section, string scene)[]
        {
            (menu => menu.GoToArena(), "arena", "sc_arena"),
            (menu => menu.GoToStore(), "store", "sc_store"),
            (menu => menu.GoToSettings(), "settings", "sc_settings"),
            (menu => menu.GoToMenu(), "main", "sc_main"),
            (menu => menu.StartGame(), "Game", "Game"),
            (menu => menu.ExitToMenu(), "Game", "Menu"),
        };
        foreach (var (press, section, scene) in presses)
        {
            // A fresh menu is built for each press, because every scene load destroys the previous
            // one, as Assert.False(menu) checks.
            scr_buttonController menu = Program.Menu(controller);
            press(menu);
            Assert.Equal(section, controller.section);
            Host.Run(0.02f);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.False(menu);
        }
    }

    [Fact]
    public void BackFromStoreKeepsOutfit()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        scr_buttonController menu = Program.Menu(controller);
        menu.menuPlayerHead = Worn("head");
        menu.menuPlayerCollar = Worn("collar");
        menu.menuPlayerShoe = Worn("shoe");
        menu.GoToMenuFromShop();
        Host.Run(0.02f);
        Assert.Equal("main", controller.section);
        Assert.Equal("sc_main", SceneManager.GetActiveScene().name);
        Assert.NotNull(controller.head);
        // GoToMenuFromShop copies the same Sprite instances that the head, collar and shoe objects
        // show into the controller.
        Assert.Same(menu.menuPlayerHead.GetComponent<SpriteRenderer>().sprite, controller.head);
        Assert.Same(menu.menuPlayerCollar.GetComponent<SpriteRenderer>().sprite, controller.collar);
        Assert.Same(menu.menuPlayerShoe.GetComponent<SpriteRenderer>().sprite, controller.shoe);
    }

    [Fact]
    public void BonusSlotsStepAndWrap()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        scr_buttonController menu = Program.Menu(controller);
        // Seventeen bonuses give indexes 0 to 16. In each slot the first Left lands on 0, a second
        // Left on 1, Right goes back to 0, and Right from 0 wraps to 16.
        controller.BonusList = Enumerable.Range(0, 17).Select(index => "bonus" + index).ToArray();
        for (int slot = 1; slot <= 3; slot++)
        {
            Text text = new GameObject("Bonus" + slot).AddComponent<Text>();
            // Fields and methods are reached by reflection through their numbered names, so
            // renaming any of them fails the test only at run time.
            typeof(scr_buttonController).GetField("Bonus" + slot).SetValue(menu, text);
            foreach (var (side, index) in new[] { ("Left", 0), ("Left", 1), ("Right", 0), ("Right", 16) })
            {
                typeof(scr_buttonController).GetMethod("BonusChange" + side + slot).Invoke(menu, null);
                Assert.Equal(index, typeof(scr_gameController).GetField("n" + slot).GetValue(controller));
                Assert.Equal("bonus" + index, typeof(scr_gameController).GetField("bonus" + slot).GetValue(controller));
                Assert.Equal("bonus" + index, text.text);
            }
        }
    }

    [Fact]
    public void StoreOutfitStepsAndWraps()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        scr_storeItemsSelection store = new GameObject("store").AddComponent<scr_storeItemsSelection>();
        store.gmCtrl = controller;
        store.Head = Worn("Head");
        store.Collar = Worn("Collar");
        store.Shoe = Worn("Shoe");
        // Every array slot gets its own Sprite, so Assert.Same can tell the entries apart.
        foreach (Sprite[] sprites in new[] { store.heads, store.collars, store.shoes })
        {
            for (int index = 0; index < sprites.Length; index++)
            {
                sprites[index] = new Sprite();
            }
        }
        // With imgNum 1, the first run puts heads[1] on the controller but collars[0] and
        // shoes[0].
        store.imgNum = 1;
        Host.Run(0.02f);
        Assert.Same(store.heads[1], controller.head);
        Assert.Same(store.collars[0], controller.collar);
        Assert.Same(store.shoes[0], controller.shoe);
        // Heads start at 1: Right goes to 0, Right again wraps to 17, and Left from 17 wraps to 0.
        // Right from 0 wraps to 16 for collars and to 15 for shoes.
        var presses = new (Action press, GameObject part, Func<Sprite> copied, Sprite[] sprites, int index)[]
        {
            (store.HeadsRight, store.Head, () => controller.head, store.heads, 0),
            (store.HeadsRight, store.Head, () => controller.head, store.heads, 17),
            (store.HeadsLeft, store.Head, () => controller.head, store.heads, 0),
            (store.CollarRight, store.Collar, () => controller.collar, store.collars, 16),
            (store.CollarLeft, store.Collar, () => controller.collar, store.collars, 0),
            (store.CollarLeft, store.Collar, () => controller.collar, store.collars, 1),
            (store.ShoesRight, store.Shoe, () => controller.shoe, store.shoes, 15),
            (store.ShoesLeft, store.Shoe, () => controller.shoe, store.shoes, 0),
            (store.ShoesLeft, store.Shoe, () => controller.shoe, store.shoes, 1),
        };
        foreach (var (press, part, copied, sprites, index) in presses)
        {
            press();
            // Each press changes both the sprite shown on the part and the controller's copy.
            Assert.Same(sprites[index], part.GetComponent<SpriteRenderer>().sprite);
            Assert.Same(sprites[index], copied());
        }
    }

    [Fact]
    public void HostAndJoinSetPlayerSide()
    {
        scr_gameController controller = Program.FirstScene(out _, out _);
        scr_buttonController menu = Program.Menu(controller);
        // StartServer is expected to set port 27000 on BoltLauncher, side 1 and isServer;
        // StartClient then sets side 2.
        menu.StartServer();
        Assert.Equal(27000, BoltLauncher.serverPort);
        Assert.Equal(1, controller.playerSide);
        Assert.True(controller.isServer);
        menu.StartClient();
        Assert.True(BoltLauncher.clientStarted);
        Assert.Equal(2, controller.playerSide);
    }

    // An outfit part as the scene holds it: an object with a sprite shown.
    static GameObject Worn(string name)
    {
        GameObject part = new GameObject(name);
        part.AddComponent<SpriteRenderer>().sprite = new Sprite();
        return part;
    }
}
