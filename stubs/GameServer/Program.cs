// Stand-in for the game server: not the real server. On 127.0.0.1 it answers the two requests that
// the admin screen sends, with the JSON that SingInManager.ServerAnswer reads, and prints what it
// takes.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class GameServer
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        Start(port);
        Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                Answer(listener.GetContext());
            }
        }) { IsBackground = true }.Start();
    }

    static void Answer(HttpListenerContext context)
    {
        var query = context.Request.QueryString;
        bool success = false;
        switch (context.Request.Url.AbsolutePath)
        {
            case "/change_items":
                // ID,NAME,PRICE;ID,NAME,PRICE;...
                string[][] items = (query["items"] ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(item => item.Split(',')).ToArray();
                success = items.Length > 0 && items.All(item => item.Length == 3 && int.TryParse(item[0], out _) && item[1].Length > 0 && int.TryParse(item[2], out _));
                for (int index = 0; success && index < items.Length; index++)
                {
                    Console.WriteLine("Item " + items[index][0] + " changed: " + items[index][1] + ", price " + items[index][2]);
                }
                break;
            case "/add_news":
                success = int.TryParse(query["type"], out int type) && !string.IsNullOrEmpty(query["text"]);
                if (success)
                {
                    Console.WriteLine("News of type " + type + ": " + query["text"]);
                }
                break;
            default:
                context.Response.StatusCode = 404;
                break;
        }
        byte[] body = Encoding.UTF8.GetBytes("{\"response\":{\"success\":" + (success ? "true" : "false") + "}}");
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }
}
