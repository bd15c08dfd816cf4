// Stand-in for the game engine (Unity): bodies, colliders and sprites. There is no physics engine:
// the host delivers trigger and collision messages with GameObject.SendMessage.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float angularVelocity;

        // Mass 1: the force acts for one fixed step.
        public void AddForce(Vector2 force)
        {
            if (!isKinematic)
            {
                velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color;
    }

    // A blank placeholder for the game's art.
    public class Sprite : Object
    {
    }
}
