/*
 * Builds timed tweens that move a GameObject from a start to an end position, in world space,
 * local space, or as a UI anchored position. Move derives from InterpolateAction<Vector3>, which
 * is given the duration, both ends and an easing function. Move's Interpolate then eases each axis
 * and writes the result to the chosen coordinate. The small static classes only pick the
 * coordinate space, or derive start and end from the target's current local position. A tween
 * built with them therefore captures that position when it is created, not when it starts playing.
 */
using UnityEngine;
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public class Move : InterpolateAction<Vector3>
	{
        ///////////////////////////////////////////////////////////////////////////
		public enum CroodinateSpace
		{
			World = 0,
			Local,
			AnchorPos,
		}
        /// <summary>
        /// Chosen once in the constructor and switched on by Interpolate at every step; defaults to
        /// world space.
        /// </summary>
        CroodinateSpace __Crood = CroodinateSpace.World;
		///////////////////////////////////////////////////////////////////////////
		public GameObject Target;

		///////////////////////////////////////////////////////////////////////////
		protected Move( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null, CroodinateSpace crood = CroodinateSpace.World ) : base( second, start, end, easeF )
		{
			this.Target	= target;
			this.Crood	= crood ;
		}
		///////////////////////////////////////////////////////////////////////////
		public CroodinateSpace	Crood { get{ return __Crood; } protected set { __Crood = value; } }
		public static Move Create(GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null, CroodinateSpace crood = CroodinateSpace.World )
		{
			return new Move(target, second, start, end, easeF, crood);
		}
		///////////////////////////////////////////////////////////////////////////
		protected override void Interpolate(Vector3 start, Vector3 end, float f)
		{
			// Each axis is eased separately between its own start and end, using the progress
			// value f passed in.
			var x	= _EaseFunc( start.x, end.x, f ) ;
			var y	= _EaseFunc( start.y, end.y, f ) ;
			var z	= _EaseFunc( start.z, end.z, f ) ;
			// A NaN axis is written as 0 so a bad easing result never reaches the transform; a NaN
			// x with y 2 and z 5 lands at (0, 2, 5).
			if( float.IsNaN( x ) )	x	= 0.0f ;
			if( float.IsNaN( y ) )	y	= 0.0f ;
			if( float.IsNaN( z ) )	z	= 0.0f ;
			var pos	= new Vector3( x, y, z ) ;
			switch( this.Crood )
			{
			case CroodinateSpace.World:
				{
					Target.transform.position = pos ;
				}
				break ;
			case CroodinateSpace.Local:
				{
					Target.transform.localPosition = pos ;
				}
				break ;
			case CroodinateSpace.AnchorPos:
				{
					// Anchored mode needs a RectTransform on the target, since on a plain
					// Transform this cast throws InvalidCastException. anchoredPosition is a
					// Vector2, so the eased z is dropped.
					var rect	= (RectTransform)Target.transform ;
					rect.anchoredPosition = pos ;
				}
				break ;
			}
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		static public Move CreateWithSpeed(GameObject target, float speed, Vector3 start, Vector3 end, Easing.Func easeF = null, CroodinateSpace crood = CroodinateSpace.World )
		{
			// The duration is distance divided by speed: from (0,0,0) to (3,4,0) at speed 2 the
			// distance is 5 and the tween lasts 2.5 seconds. By float division, a zero speed gives
			// an infinite duration, or NaN when start equals end.
			var dist = end - start;
			var second = ( dist.magnitude / speed);

			return new Move(target, second, start, end, easeF, crood);
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public class MoveLocal
	{
		static public Move Create( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return Move.Create( target, second, start, end, easeF, Move.CroodinateSpace.Local ) ;
		}
		static public Move CreateWithSpeed( GameObject target, float speed, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return Move.CreateWithSpeed( target, speed, start, end, easeF, Move.CroodinateSpace.Local ) ;
		}
	}
	///////////////////////////////////////////////////////////////////////////
	public class MoveLocalTo
	{
		static public Move Create( GameObject target, float second, Vector3 end, Easing.Func easeF = null )
		{
			// The start is the target's local position read now, so moving the target between
			// creation and playback does not change where the tween begins.
			return MoveLocal.Create( target, second, target.transform.localPosition, end, easeF ) ;
		}
		static public Move CreateWithSpeed( GameObject target, float speed, Vector3 end, Easing.Func easeF = null )
		{
			return MoveLocal.CreateWithSpeed( target, speed, target.transform.localPosition, end, easeF ) ;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	public class MoveLocalPlus
	{
		///////////////////////////////////////////////////////////////////////////
		protected MoveLocalPlus( GameObject target, float second, Vector3 add, Easing.Func easeF = null )
		{
		}
		///////////////////////////////////////////////////////////////////////////
		static public Move Create( GameObject target, float second, Vector3 add, Easing.Func easeF = null )
		{
			// The end is the current local position plus the offset: at (1,0,0) with add (0,2,0)
			// the tween runs to (1,2,0).
			return MoveLocal.Create( target, second, target.transform.localPosition, target.transform.localPosition + add, easeF ) ;
		}
		static public Move CreateWithSpeed( GameObject target, float speed, Vector3 add, Easing.Func easeF = null )
		{
			return MoveLocal.CreateWithSpeed( target, speed, target.transform.localPosition, target.transform.localPosition + add, easeF ) ;
		}
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public class MoveAnchorPos
	{
		static public Move Create( GameObject target, float second, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return Move.Create( target, second, start, end, easeF, Move.CroodinateSpace.AnchorPos ) ;
		}
		static public Move CreateWithSpeed( GameObject target, float speed, Vector3 start, Vector3 end, Easing.Func easeF = null )
		{
			return Move.CreateWithSpeed( target, speed, start, end, easeF, Move.CroodinateSpace.AnchorPos ) ;
		}
	}
}
