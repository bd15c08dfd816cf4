/*
 * Menu ball that resets itself when it enters a menuGate trigger. It sets the menu player's
 * canKick while the ball is inside a HitBox, and spawns the Hit object when it collides with the
 * player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Bolt;

public class scr_ballControllerMenu : Bolt.GlobalEventListener {
    public Vector2 origPos;
    public Rigidbody2D rb;
    public scr_playerControllerMenu menuPlayer;
    public int hitMultiplier;
    public GameObject Hit;
    public GameObject Test;
    public int CoinCount;
    public bool Gate;
	
	void Start () {
        rb = GetComponent<Rigidbody2D>();
        origPos = transform.position;
	}
	
	void Update () {

    }

    void LaunchBall()
    {
        rb.isKinematic = false;
        rb.AddForce(Vector2.up * 100);
    }

    public IEnumerator ResetBall()
    {
        // After 0.6 s the ball is frozen as kinematic at its start position, and one second later
        // it is relaunched upward.
        yield return new WaitForSeconds(0.6f);
        rb.velocity = Vector2.zero;
        transform.position = origPos;
        rb.isKinematic = true;
        yield return new WaitForSeconds(1);
        LaunchBall();
        Gate = false;
        Debug.Log("BALL RESET");
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Gate stays set until ResetBall finishes, so further gate triggers during the reset start
        // no second coroutine. Halving the velocity and cutting spin to a fifth slows the ball
        // meanwhile.
        if (coll.tag == "menuGate" && !Gate)
        {
            StartCoroutine(ResetBall());
            Gate = true;
            rb.velocity = rb.velocity / 2;
            rb.angularVelocity = rb.angularVelocity / 5;
        }

        if (coll.gameObject.tag == "HitBox")
        {
            menuPlayer.canKick = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "HitBox")
        {
            menuPlayer.canKick = false;
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "playerMenu")
        {
            Instantiate(Hit, transform.position, transform.rotation);
        }
    }
}
