/*
 * Tweens a GameObject's local rotation by easing three Euler angles and rebuilding a quaternion at
 * each step. The constructor records the target's current local Euler angles. RotateTo uses them
 * as its start in place of the zero vector it passes to the base.
 */
using UnityEngine;
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public class Rotate : InterpolateAction<Vector3>
	{
		///////////////////////////////////////////////////////////////////////////
		public GameObject Target;
		protected Vector3 _Value = Vector3.zero;

		///////////////////////////////////////////////////////////////////////////
		protected Rotate( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null ) : base( second, start, end, easeF )
		{
			this.Target	= target;
			// Unity reports localEulerAngles in the 0 to 360 range, so a RotateTo from a rotation
			// of -30 degrees starts at 330.
			_Value = target.transform.localEulerAngles;
		}
		///////////////////////////////////////////////////////////////////////////
		public static Rotate Create( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return new Rotate(target, second, start, end, easeF);
		}
		///////////////////////////////////////////////////////////////////////////
		protected override void Interpolate(Vector3 start, Vector3 end, float f)
		{
			// Angles are eased as plain numbers, not along the shortest arc: going from 350 to 10
			// turns back through 180 degrees instead of crossing 0.
			var rotate = new Vector3(
				_EaseFunc(start.x, end.x, f),
				_EaseFunc(start.y, end.y, f),
				_EaseFunc(start.z, end.z, f)
			);
			Target.transform.localRotation = Quaternion.Euler(rotate.x, rotate.y, rotate.z);
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public class RotateTo : Rotate
	{
		protected RotateTo( GameObject target, float second, Vector3 end, Easing.Func easeF = null ) : base( target, second, Vector3.zero, end, easeF )
		{
			Start = _Value;
		}
		///////////////////////////////////////////////////////////////////////////
		public new static RotateTo Create( GameObject target, float second, Vector3 end, Easing.Func easeF = null )
		{
			return new RotateTo(target, second, end, easeF);
		}
	}
}
