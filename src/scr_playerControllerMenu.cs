/*
 * Moves a menu player through a Rigidbody2D, from keyboard keys or the ButtonsInput buttons, and
 * lets it kick the ball. Update reads input each frame and calls Move, Jump, SideSweep and HitUp.
 * Floor triggers set Grounded and Jump clears it. canKick is set while the ball is in range, and
 * each kick clears it until the ball enters again. RotateLeg and the kicks do nothing while
 * ControlButtons.buttonSettings is true.
 */
using UnityEngine;

public class scr_playerControllerMenu : MonoBehaviour {
    public float moveSpeed;
    public float jumpSpeed;
    public float Velocity;
    public float kickForce;
    public float hInput = 0;
    public bool Grounded;
    public bool canKick = false;
    public Rigidbody2D rb;
    public Rigidbody2D ball;
    public Vector2 dir;
    public GameObject hitBox;
    public GameObject foot;
    public GameObject circles;

	void Start () {
        // Rotating right by 45 degrees gives a unit vector of about (0.71, 0.71), the direction of
        // HitUp's kick.
        dir = Quaternion.Euler(0, 0, 45) * Vector2.right;
    }
	
	void Update () {
        // Keeps circles half a unit to the right of the player's local x while leaving its own y
        // unchanged.
        circles.transform.localPosition = new Vector3(transform.localPosition.x + 0.5f, circles.transform.localPosition.y, 0);


        if (Input.GetKey(KeyCode.A))
        {
            Move(-1);
            RotateLeg(1);
        }
        // On key release the speed and leg reset; further down, the button input moves the player
        // while neither key is held.
        if (Input.GetKeyUp(KeyCode.A))
        {
            Move(0);
            RotateLeg(0);
        }

        if (Input.GetKey(KeyCode.D))
        {
            Move(1);
            RotateLeg(-1);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            Move(0);
            RotateLeg(0);
        }

        if (Input.GetKeyDown(KeyCode.W) || ButtonsInput.GetJumpBool())
        {
            Jump();
        }

        if ((Input.GetKeyDown(KeyCode.O) || ButtonsInput.GetKickBool(canKick)) && canKick)
        {
            SideSweep();
            RotateLeg(1);
        }

        if ((Input.GetKeyDown(KeyCode.P) || ButtonsInput.GetKickUpBool(canKick)) && canKick)
        {
            HitUp();
        }
        // With neither A nor D held, the button input moves the player, and its release stops it.
        if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
        {
            Move(ButtonsInput.GetMoveValue());
        }
    }

    public void RotateLeg(int side)
    {
        if (!ControlButtons.buttonSettings)
        {
            if (foot.transform.localEulerAngles.z < 25 || foot.transform.localEulerAngles.z > -25)
            {
                // Sets the foot to 25 degrees times side: 1 gives 25, -1 gives -25, and 0
                // straightens it.
                foot.transform.localEulerAngles = new Vector3(0, 0, 25 * side);
            }
        }
    }

    public void SideSweep()
    {
        if (canKick && !ControlButtons.buttonSettings)
        {
            ball.AddForce(Vector2.right * kickForce);
            Debug.Log("SIDESWEEP");
            canKick = false;
        }
    }

    public void HitUp()
    {
        if (canKick && !ControlButtons.buttonSettings)
        {
            ball.AddForce(dir * kickForce);
            Debug.Log("HITUP");
            canKick = false;
        }
    }

    void Move(float horizontalInput)
    {
        Vector2 velocity = rb.velocity;
        // Only x is overwritten, so vertical motion from jumps and gravity carries on. With
        // moveSpeed 300 and a fixedDeltaTime of 0.02, an input of 1 gives 6 units per second.
        velocity.x = horizontalInput * moveSpeed * Time.fixedDeltaTime;
            rb.velocity = velocity;
    }

    public void Jump()
    {
        if (Grounded)
        {
            Vector2 velocity = rb.velocity;
            // Adds to the current vertical speed, then clears Grounded and the button flag so a
            // held button cannot jump again until the floor is touched.
            velocity.y += jumpSpeed * 9.8f;
            rb.velocity = velocity;
            ButtonsInput.SetJumpBool(false);
            Grounded = false;
        }
    }

    public void StartMoving(float horizontalInput)
    {
        Debug.Log(2);
        hInput = horizontalInput;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.GetComponent<scr_ballControllerMenu>())
        {
            canKick = true;
        }
        if (col.tag == "floor")
        {
            Debug.Log("Grounded");
            Grounded = true;
        } 
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.GetComponent<scr_ballControllerMenu>())
        {
            canKick = false;
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        // Staying on the floor restores Grounded even without a fresh enter.
        if(col.tag == "floor" && !Grounded)
        {
            Debug.Log("Grounded");
            Grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D collider)
    {

    }
}
