/*
 * Spins a kinematic body at speed degrees per second, but only sets the spin while its sprite is
 * visible.
 */
using UnityEngine;

public class FengChe_mapitem : MonoBehaviour
{
	private Rigidbody2D rigi;
	private SpriteRenderer render;
	public float speed=10f;
	
	// Start is called before the first frame update
	void Start()
	{
		rigi=GetComponent<Rigidbody2D>();
		render=GetComponent<SpriteRenderer>();

		if(rigi==null)
			return;
		
		rigi.isKinematic=true;
	}

	void FixedUpdate()
	{
		if(rigi==null)
			return;
		if(!render.isVisible)
			return;
		rigi.angularVelocity=speed;
	}
}
