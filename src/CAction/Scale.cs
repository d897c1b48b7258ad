/*
 * Tweens a GameObject's localScale from a start to an end vector, easing each axis through the
 * InterpolateAction<Vector3> base. ScaleTo starts from whatever scale the target has when the
 * tween is created.
 */
using UnityEngine;
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public class Scale : InterpolateAction<Vector3>
	{
		///////////////////////////////////////////////////////////////////////////
		public GameObject Target;

		///////////////////////////////////////////////////////////////////////////
		protected Scale( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null ) : base( second, start, end, easeF )
		{
			this.Target	= target;
		}
		///////////////////////////////////////////////////////////////////////////
		public static Scale Create(GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return new Scale(target, second, start, end, easeF);
		}
		///////////////////////////////////////////////////////////////////////////
		protected override void Interpolate(Vector3 start, Vector3 end, float f)
		{
			// Axes are eased independently, so going from (1,1,1) to (2,1,1) stretches only along
			// x.
			var scale = new Vector3(
				_EaseFunc(start.x, end.x, f),
				_EaseFunc(start.y, end.y, f),
				_EaseFunc(start.z, end.z, f)
			);
			Target.transform.localScale = scale;
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public static class ScaleTo
	{
		public static Scale Create(GameObject target, float second, Vector3 end, Easing.Func easeF = null)
		{
			// The start scale is read here, at creation, so a change to the target's scale made
			// before playback is overwritten once the tween runs.
			return Scale.Create( target, second, target.transform.localScale, end, easeF );
		}
	}
}
