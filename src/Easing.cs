/*
 * Easing functions for the CAction tweens. Each takes a start, an end and a progress t from 0 to
 * 1, and gives start at t = 0 and end at t = 1.
 */
public static class Easing
{
	public delegate float Func( float start, float end, float t );

	public static float Linear( float start, float end, float t )
	{
		return start + ( end - start ) * t ;
	}

	// ゆっくり始まり、最後に速くなる
	public static float CubicIn( float start, float end, float t )
	{
		return start + ( end - start ) * t * t * t ;
	}

	// 速く始まり、最後にゆっくり止まる
	public static float CubicOut( float start, float end, float t )
	{
		t -= 1.0f ;
		return start + ( end - start ) * ( t * t * t + 1.0f ) ;
	}
}
