/*
 * Moves a kinematic body up at speed force until it is posY above its starting local height. It
 * then moves down at speedDown until it is back at the start, and repeats. While the sprite is not
 * visible it holds still.
 */
using UnityEngine;

public class Force_mapitem : MonoBehaviour
{
    private Rigidbody2D rigi;
    private SpriteRenderer render;
    public float posY=10f;
    public float force = 50f;
    public float speedDown = 10f;
    private int dir=1;
    private float _posy;
	// Start is called before the first frame update
	void Start()
	{
		rigi=GetComponent<Rigidbody2D>();
		render=GetComponent<SpriteRenderer>();

		if(rigi==null)
			return;

		// The starting height is captured once, and it is the lower bound of the travel.
		_posy= transform.localPosition.y;
		rigi.isKinematic=true;
	}

	void FixedUpdate()
	{
		if(rigi==null)
			return;
		if(!render.isVisible)
		{
			rigi.velocity=new Vector2(0,0);
			return;
		}
		if(dir==1)
		{
			rigi.velocity=new Vector2(0,force);
		}
		else
		{
			rigi.velocity=new Vector2(0,-speedDown);
		}

		if(transform.localPosition.y>=_posy+posY&&dir==1)
		{
			dir=-1;
		}
		else if(transform.localPosition.y<=_posy&&dir==-1)
		{
			dir=1;
		}
	}
}
