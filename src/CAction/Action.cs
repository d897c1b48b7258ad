/*
 * Base of the CAction tweens. Apply advances an action by a frame's time and returns a negative
 * value while it runs, and zero or more once it has reached its end. InterpolateAction hands its
 * subclass the progress f = elapsed / second, never above 1, so the last step lands on the end value.
 */
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public abstract class Action
	{
		public abstract float Apply( float deltaTime );
	}
	///////////////////////////////////////////////////////////////////////////
	public abstract class InterpolateAction<T> : Action
	{
		///////////////////////////////////////////////////////////////////////////
		protected float		_Second;
		protected float		_Elapsed = 0.0f;
		protected T		_End;
		protected Easing.Func	_EaseFunc;
		// 実行時に読まれるので、生成後に書き換えた値から始まる
		public T Start { get; set; }
		///////////////////////////////////////////////////////////////////////////
		protected InterpolateAction( float second, T start, T end, Easing.Func easeF = null )
		{
			_Second		= second;
			Start		= start;
			_End		= end;
			_EaseFunc	= easeF ?? Easing.Linear;
		}
		///////////////////////////////////////////////////////////////////////////
		protected abstract void Interpolate( T start, T end, float f );
		///////////////////////////////////////////////////////////////////////////
		public override float Apply( float deltaTime )
		{
			_Elapsed += deltaTime;
			var f = ( _Second > 0.0f ) ? Math.Min( _Elapsed / _Second, 1.0f ) : 1.0f;
			Interpolate( Start, _End, f );
			return ( f < 1.0f ) ? -1.0f : Math.Max( _Elapsed - _Second, 0.0f );
		}
	}
}
