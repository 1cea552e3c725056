/// <summary>
/// 1.70158 gives the standard back-ease overshoot of about 10% of c.
/// </summary>
public class Easing {

	// Back ease-out: b at t = 0, overshoots past b + c, settles on b + c at t = d.
	public static float BackEaseOut (float t, float b, float c, float d) {
		float s = 1.70158f;
		t = t / d - 1;
		return c * (t * t * ((s + 1) * t + s) + 1) + b;
	}
}
