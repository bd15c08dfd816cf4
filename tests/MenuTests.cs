using Stubs;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void LoginEndsInController()
    {
        scr_gameController controller = Program.FirstScene(out InputField login, out _);
        Host.Run(0.02f);
        login.onEndEdit.Invoke("bob");
        Assert.Equal("bob", controller.playerName);
        Assert.True(controller.loginEntered);
    }
}
