/*
 * Returns eased values between a start and an end at elapsed time t over duration d. The vector
 * versions apply the same curve to each axis on its own, and the transition components call them
 * every frame.
 */
using UnityEngine;

public static class Easing
{
	/// <summary>
	/// Turns the target into a change c = to - from, the form the curve functions take. Any
	/// EaseType other than the three handled returns 0.
	/// </summary>
	public static float changeValue(float from, float to, float t, float d, EaseType type)
	{
		float c = to - from;

		if(type == EaseType.Linear)
			return Linear(t, from, c, d);
		else if(type == EaseType.EaseInQuad)
			return EaseInQuad(t, from, c, d);
		else if(type == EaseType.EaseOutQuad)
			return EaseOutQuad(t, from, c, d);
		else
			return 0f;
	}

	public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float d, EaseType type)
	{
		float cx = to.x - from.x;
		float cy = to.y - from.y;

		float x,y;

		if(type == EaseType.Linear)
		{
			x = Linear(t, from.x, cx, d);
			y = Linear(t, from.y, cy, d);
		}
		else if(type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, cx, d);
			y = EaseInQuad(t, from.y, cy, d);
		}
		else if(type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, cx, d);
			y = EaseOutQuad(t, from.y, cy, d);
		}
		else
		{
			x = 0f;
			y = 0f;
		}

		return new Vector2(x, y);
	}

	public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d, EaseType type)
	{
		float cx = to.x - from.x;
		float cy = to.y - from.y;
		float cz = to.z - from.z;

		float x,y,z;

		if(type == EaseType.Linear)
		{
			x = Linear(t, from.x, cx, d);
			y = Linear(t, from.y, cy, d);
			z = Linear(t, from.z, cz, d);
		}
		else if(type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, cx, d);
			y = EaseInQuad(t, from.y, cy, d);
			z = EaseInQuad(t, from.z, cz, d);
		}
		else if(type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, cx, d);
			y = EaseOutQuad(t, from.y, cy, d);
			z = EaseOutQuad(t, from.z, cz, d);
		}
		else
		{
			x = 0f;
			y = 0f;
			z = 0f;
		}

		return new Vector3(x, y, z);
	}

	/// <summary>
	/// Adds the fraction t/d of the change c to b, so d must be nonzero. With t 0.5, b 0, c 10 and
	/// d 1, the result is 5.
	/// </summary>
	public static float Linear(float t, float b, float c, float d)
	{
		return c*t/d + b;
	}
	public static float EaseInQuad(float t,float b , float c, float d)
	{
		// t is divided by d in place, so ts is the squared fraction of time. For t 0.5, d 1, c 10
		// and b 0, ts is 0.25 and the result is 2.5, a slow start.
		float ts = (t/=d)*t;
		return c*ts + b;
	}
	public static float EaseOutQuad(float t, float b, float c, float d)
	{
		// t now holds the fraction, so (t-2) uses it as well. With t 0.5, d 1 and c 10 the result
		// is -10·0.5·(-1.5) = 7.5, a fast start that reaches exactly c at t = d.
		float ts = (t/=d);
		return -c *ts*(t-2) + b;
	}

}
