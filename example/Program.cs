// The start: does the engine's part for the game's first scene, or with "admin" for the admin
// screen, and no more. It creates the scene's objects with the game's own classes, as the scene
// would hold them, and runs the frames of the engine stand-in.
using System;
using System.Threading;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 1 && args[0] == "admin")
        {
            Admin();
            return;
        }
        if (args.Length < 2)
        {
            Console.WriteLine("usage: dotnet run --project example -- LOGIN PASSWORD | admin");
            return;
        }
        scr_gameController controller = FirstScene(out InputField login, out InputField password);
        scr_buttonController menu = Menu(controller);
        Host.Run(0.02f);
        login.onEndEdit.Invoke(args[0]);
        password.onEndEdit.Invoke(args[1]);
        controller.CloseInputField();
        menu.GoToStore();
        while (SceneManager.GetActiveScene().name != menu.transitionEffect.nextLevel)
        {
            Host.Run(0.02f);
        }
        Console.WriteLine("playerName: " + controller.playerName);
        Console.WriteLine("loginEntered: " + controller.loginEntered);
        Console.WriteLine("passwordEntered: " + controller.passwordEntered);
        Console.WriteLine("section: " + controller.section);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
    }

    // The controller, and the startup object holding the login and password fields.
    public static scr_gameController FirstScene(out InputField login, out InputField password)
    {
        scr_gameController controller = new GameObject("GameController").AddComponent<scr_gameController>();
        GameObject startup = new GameObject("sc_startup");
        login = Child<InputField>(startup, "login");
        login.gameObject.AddComponent<scr_inputLogin>();
        password = Child<InputField>(startup, "password");
        password.gameObject.AddComponent<scr_inputPassword>();
        return controller;
    }

    // The menu's buttons with their scene transition, joined to the controller.
    public static scr_buttonController Menu(scr_gameController controller)
    {
        GameObject menu = new GameObject("menu");
        scr_buttonController buttons = menu.AddComponent<scr_buttonController>();
        buttons.gmCtrl = controller;
        buttons.transitionEffect = menu.AddComponent<scr_transitionEffect>();
        return buttons;
    }

    // Loads the items, edits one row's price, and sends the change and one news item to the server.
    static void Admin()
    {
        AdminAppUiController admin = AdminScreen();
        admin.LoadItems();
        admin.items[0].price.text = "150";
        admin.items[0].ValueChange();
        admin.ChangeItems();
        admin.newsText = "New season";
        admin.SendNews();
        RunUntilReplied();
    }

    // The admin screen's controller with its content, the row prefab and the three buttons.
    public static AdminAppUiController AdminScreen()
    {
        AdminAppUiController admin = new GameObject("AdminUI").AddComponent<AdminAppUiController>();
        admin.content = new GameObject("content").AddComponent<RectTransform>();
        admin.itemPrefab = new GameObject("item");
        admin.itemPrefab.AddComponent<RectTransform>();
        AdminItem row = admin.itemPrefab.AddComponent<AdminItem>();
        row.itemName = Child<InputField>(admin.itemPrefab, "name");
        row.price = Child<InputField>(admin.itemPrefab, "price");
        row.id = Child<Text>(admin.itemPrefab, "id");
        admin.newsButton = new GameObject("newsButton").AddComponent<Button>();
        admin.itemsButton = new GameObject("itemsButton").AddComponent<Button>();
        admin.versionButton = new GameObject("versionButton").AddComponent<Button>();
        return admin;
    }

    // Runs frames until every request has its reply.
    public static void RunUntilReplied()
    {
        while (Host.Busy)
        {
            Host.Run(0.02f);
            Thread.Sleep(1);
        }
    }

    static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
