// The start: does the engine's part for the game's first scene, and no more. It creates the
// scene's objects with the game's own classes, as the scene would hold them, and runs the frames
// of the engine stand-in.
using System;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: dotnet run --project example -- LOGIN PASSWORD");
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

    static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
