/*
 * Oscillates a kinematic 2D body along each axis between offsets from its starting local position.
 * Start stores that position, and FixedUpdate sets velocity from speed times direction and
 * reverses a direction past its bound. Without a Rigidbody2D nothing moves.
 */
using UnityEngine;
public class Move_mapitem : MonoBehaviour
{
    private Rigidbody2D rigi;
    private SpriteRenderer render;
    private Vector2 pos;

    // speed to move 
    public float speedX = 10f;
    public float speedY = 10f;

    // direction, -1 minus 1 plus
    public float dirX = -1f;
    public float dirY = -1f;

    //  amount to move
    public float minX = -10f;
    public float maxX = 10f;
    public float minY = -10f;
    public float maxY = 10f;

    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        render = GetComponent<SpriteRenderer>();
        if (rigi == null)
        {
            return;
        }
        rigi.isKinematic = true; // true = by script only false = physics engine

        pos = transform.localPosition;
    }

    void FixedUpdate()
    {
        if(rigi == null)
        {
            return;
        }

        float x = speedX * dirX;
        float y = speedY * dirY;
        
        rigi.velocity = new Vector2(x, y);

        // Checking the direction stops repeated flips while still past a bound; e.g. start x 0,
        // maxX 10, dirX 1 reverses once x reaches 10.
        if ((transform.localPosition.x <= pos.x + minX && dirX <0 )  || (transform.localPosition.x >= pos.x + maxX && dirX>0))
        {
            dirX = -dirX;
        }

        if ((transform.localPosition.y <= pos.y + minY && dirY < 0) || (transform.localPosition.y >= pos.y + maxY && dirY > 0))
        {
            dirY = -dirY;
        }
    }
}
