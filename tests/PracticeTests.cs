/*
 * Builds the menu practice scene by hand and runs the host for 0.02 s so that start-up code runs.
 * The scene has a player with a rigidbody, foot and circles, a ball at (1, 2) with its own
 * rigidbody, controller and collider, and a ControlButtons panel. The tests cover keyboard and
 * panel movement and jumping, kicking only with the ball in reach, and the ball's return after
 * entering a gate.
 */
using Stubs;
using UnityEngine;
using Xunit;

// The menu's practice scene: the player with its leg, the ball, and the on-screen control panel.
public class PracticeTests : SceneTest
{
    readonly scr_playerControllerMenu player;
    readonly scr_ballControllerMenu ball;
    readonly Collider2D ballCollider;
    readonly ControlButtons controls;

    public PracticeTests()
    {
        controls = new GameObject("controls").AddComponent<ControlButtons>();
        // These input values are static, so they are reset here; an earlier test may have left
        // them set.
        ControlButtons.buttonSettings = false;
        ButtonsInput.SetMoveValue(0);
        ButtonsInput.SetJumpBool(false);
        GameObject playerObject = new GameObject("playerMenu") { tag = "playerMenu" };
        player = playerObject.AddComponent<scr_playerControllerMenu>();
        player.rb = playerObject.AddComponent<Rigidbody2D>();
        // The tests expect a horizontal speed of 6, which matches 300 × 0.02.
        player.moveSpeed = 300;
        player.jumpSpeed = 1;
        player.kickForce = 500;
        player.foot = new GameObject("foot");
        player.circles = new GameObject("circles");
        GameObject ballObject = new GameObject("ball");
        ballObject.transform.position = new Vector3(1, 2, 0);
        player.ball = ballObject.AddComponent<Rigidbody2D>();
        ball = ballObject.AddComponent<scr_ballControllerMenu>();
        ball.menuPlayer = player;
        ballCollider = ballObject.AddComponent<Collider2D>();
        Host.Run(0.02f);
    }

    [Fact]
    public void KeysAndButtonsMoveAndJump()
    {
        foreach (var (key, side) in new[] { (KeyCode.A, -1), (KeyCode.D, 1) })
        {
            Host.Hold(key, true);
            Host.Run(0.04f);
            // A gives velocity x -6 and foot z 25, D gives 6 and -25; releasing the key sets both
            // back to 0.
            Assert.Equal(6 * side, player.rb.velocity.x, 3);
            Assert.Equal(-25 * side, player.foot.transform.localEulerAngles.z);
            Host.Hold(key, false);
            Host.Run(0.02f);
            Assert.Equal(0, player.rb.velocity.x);
            Assert.Equal(0, player.foot.transform.localEulerAngles.z);
        }
        controls.Move(-1);
        Host.Run(0.04f);
        Assert.Equal(-6, player.rb.velocity.x, 3);
        controls.Move(0);
        Host.Run(0.02f);
        Assert.Equal(0, player.rb.velocity.x);

        // After a floor contact, the four W steps leave velocity y at 9.8. After another floor
        // contact, the panel's Jump brings it to 19.6 and the player is no longer grounded.
        player.gameObject.SendMessage("OnTriggerEnter2D", Tagged("floor"));
        foreach (bool held in new[] { true, false, true, false })
        {
            Host.Hold(KeyCode.W, held);
            Host.Run(0.02f);
        }
        Assert.Equal(9.8f, player.rb.velocity.y, 3);
        player.gameObject.SendMessage("OnTriggerStay2D", Tagged("floor"));
        controls.Jump();
        Host.Run(0.04f);
        Assert.Equal(19.6f, player.rb.velocity.y, 3);
        Assert.False(player.Grounded);
    }

    [Fact]
    public void KicksOnlyInReachAndNotWhileArranging()
    {
        // Kick and O before the player's trigger has met the ball leave it still. Once the ball is
        // in reach, O sends it at (10, 0) and clears canKick.
        controls.Kick();
        Host.Run(0.02f);
        Host.Hold(KeyCode.O, true);
        Host.Run(0.02f);
        Host.Hold(KeyCode.O, false);
        player.gameObject.SendMessage("OnTriggerEnter2D", ballCollider);
        Host.Run(0.02f);
        Assert.Equal(Vector2.zero, player.ball.velocity);

        Host.Hold(KeyCode.O, true);
        Host.Run(0.02f);
        Assert.Equal(new Vector2(10, 0), player.ball.velocity);
        Assert.False(player.canKick);

        player.ball.velocity = Vector2.zero;
        // A HitBox touching the ball makes it kickable again. KickUp sends it at about 7.071 on
        // both axes, a length-10 vector at 45 degrees.
        ball.gameObject.SendMessage("OnTriggerEnter2D", Tagged("HitBox"));
        controls.KickUp();
        Host.Run(0.02f);
        Assert.Equal(7.071f, player.ball.velocity.x, 3);
        Assert.Equal(7.071f, player.ball.velocity.y, 3);
        Assert.False(player.canKick);

        // With buttonSettings true, neither P nor the panel's Kick moves the ball, and canKick
        // stays true.
        ControlButtons.buttonSettings = true;
        ball.gameObject.SendMessage("OnTriggerEnter2D", Tagged("HitBox"));
        Host.Hold(KeyCode.O, false);
        Host.Run(0.02f);
        Host.Hold(KeyCode.P, true);
        controls.Kick();
        Host.Run(0.02f);
        Assert.Equal(7.071f, player.ball.velocity.x, 3);
        Assert.True(player.canKick);
    }

    [Fact]
    public void BallReturnsFromGateAndRelaunches()
    {
        player.ball.velocity = new Vector2(4, 2);
        ball.transform.position = new Vector3(9, 0, 0);
        // The second gate entry has no effect: the velocity is halved only once, from (4, 2) to
        // (2, 1).
        ball.gameObject.SendMessage("OnTriggerEnter2D", Tagged("menuGate"));
        ball.gameObject.SendMessage("OnTriggerEnter2D", Tagged("menuGate"));
        Assert.Equal(new Vector2(2, 1), player.ball.velocity);
        // The ball stays at x 9 through 0.58 s and is back at (1, 2), kinematic, at 0.6 s. One
        // second later it is released with velocity (0, 2) and Gate is false.
        Host.Run(0.58f);
        Assert.Equal(9, ball.transform.position.x);
        Host.Run(0.02f);
        Assert.Equal(new Vector3(1, 2, 0), ball.transform.position);
        Assert.True(player.ball.isKinematic);
        Host.Run(1);
        Assert.Equal(new Vector2(0, 2), player.ball.velocity);
        Assert.False(player.ball.isKinematic);
        Assert.False(ball.Gate);

        ball.Hit = new GameObject("Hit");
        ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player.gameObject });
        // A collision with the player spawns a copy of Hit at the ball's position, found by the
        // engine's "(Clone)" name.
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("Hit(Clone)").transform.position);
    }

    static Collider2D Tagged(string tag)
    {
        // Makes a trigger collider on an object carrying the given tag, which the scene scripts
        // check on contact.
        return new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();
    }
}
