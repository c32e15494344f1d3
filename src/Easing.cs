/*
 * Exponential easing curves, each mapping elapsed time t over duration d onto a value that moves
 * from start b by change c. The In and Out curves return the exact endpoint at the boundary,
 * because the exponential formula only comes within c/1024 of it. The OutIn variants split the
 * duration in half: an ease-out reaches b+c/2, then an ease-in finishes at b+c.
 */
using UnityEngine;

/// <summary>
/// Exponential Out.
/// </summary>
public class ExponentialEaseOut: Easings {
	
	public override float Calculate (float t,float b , float c, float d) {
		// At t==d the formula would give b+c*(1-2^-10), so the exact end value is returned
		// instead.
		return (t==d) ? b+c : c * (-Mathf.Pow(2, -10 * t/d) + 1) + b;
	}
}
/// <summary>
/// Exponential In.
/// </summary>
public class ExponentialEaseIn: Easings {
	
	public override float Calculate (float t,float b , float c, float d) {
		return (t==0) ?  b : c * Mathf.Pow(2, 10 * (t/d - 1)) + b;
	}
}
/// <summary>
/// Exponential OutIn.
/// </summary>
public class ExponentialEaseOutIn: Easings {	

	public override float Calculate (float t,float b , float c, float d) {
		if (t < d/2)
		{
			return (t*2==d) ? b+c/2 : c/2 * (-Mathf.Pow(2, -10 * t*2/d) + 1) + b;
		}
		else
		{
			// At the midpoint the formula would give b+c/2+c/1024, so exactly b+c/2 is returned.
			return (t*2-d==0) ? b+c/2 : c/2 * (Mathf.Pow(2, 10 * ((t*2-d)/d - 1))) + b + (c/2);
		}
	}
}

/// <summary>
/// Elastic OutIn.
/// </summary>
public class ElasticEaseOutIn: Easings{
	
	public float a;
	public float p;
	
	public ElasticEaseOutIn ()
	{
		
	}
	
	public ElasticEaseOutIn (float a,float p)
	{
		this.a = a;
		this.p = p;
	}
	
	public override float Calculate (float t,float b , float c, float d) {
		
		// Each half covers half the change, so halving c makes the second half finish at b+c+c,
		// which is the original b+c.
		c /=2f;
		
		if (t < d/2){
			// Doubling t stretches the first half over the full duration before normalising, so
			// t=d/4 becomes d/2 and then 0.5.
			if ((t=t*2)==0) return b;
			if ((t/=d)==1) return b+c;
			// A period or amplitude of zero falls back to a default, 0.3·d or c. The default is
			// written into the field, so later calls reuse it.
			if (p==0) p=d*0.3f;
			float s;
			if (a == 0f || a < Mathf.Abs(c)) {
				a=c;
				s=p/4f;
			} else {
			 	s = p/(2f*Mathf.PI) * Mathf.Asin (c/a);
			}
			return a*Mathf.Pow(2,-10*t) * Mathf.Sin( (t*d-s)*(2f*Mathf.PI)/p ) + c + b;
		}
		else{
			if ((t=t*2-d)==0) return b+c;
			if ((t/=d)==1) return b+c+c;
			if (p==0) p=d*0.3f;
			float s;
			if (a == 0f || a < Mathf.Abs(c))
			{
				a=c;
				s=p/4f;
			}
			else
			{
				s = p/(2f* Mathf.PI) * Mathf.Asin (c/a);
			}
			return -(a*Mathf.Pow(2,10*((t-=1)))*Mathf.Sin ((t*d-s)*(2*Mathf.PI)/p)) + b+c;
		}
	}
	
}
