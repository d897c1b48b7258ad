/*
 * Tweens a fill value, chiefly an Image's fillAmount, from a start to an end float through
 * InterpolateAction<float>. The constructor decides once which component to drive and reads its
 * current value into _Value. Interpolate writes the eased value to that same component at each
 * step, and SliderTo uses the value read at creation as its start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public class Slider : InterpolateAction<float>
	{
		///////////////////////////////////////////////////////////////////////////
		public GameObject Target;
		protected Image _TargetSprite = null;
		protected UnityEngine.UI.Slider _TargetSlider = null;
		protected float _Value;

		///////////////////////////////////////////////////////////////////////////
		protected Slider( GameObject target, float second, float start, float end, Easing.Func easeF = null ) : base( second, start, end, easeF )
		{
			this.Target	= target;
			// The assignment inside the condition relies on Unity's object truth test, so a
			// missing Image leaves _TargetSprite null and falls through to the next lookup.
			if( _TargetSprite = target.GetComponent<Image>() )
			{
				_Value = _TargetSprite.fillAmount;
			}
			else if( ( _TargetSlider = target.GetComponent<UnityEngine.UI.Slider>() ) != null )
			{
				_Value = _TargetSlider.value;
			}
			else
			{
			}
		}
		///////////////////////////////////////////////////////////////////////////
		public static Slider Create( GameObject target, float second, float start, float end, Easing.Func easeF = null )
		{
			return new Slider( target, second, start, end, easeF );
		}
		///////////////////////////////////////////////////////////////////////////
		protected override void Interpolate(float start, float end, float f)
		{
			var  sl = _EaseFunc(start, end, f);

			// The Image branch wins whenever one was found at construction; if no component was
			// found, each step computes the value but writes it nowhere.
			if( _TargetSprite )
			{
				_TargetSprite.fillAmount	= sl;
			}
			else if( _TargetSlider != null )
			{
				_TargetSlider.value	= sl;
			}
			else
			{
			}
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public class SliderTo : Slider
	{
		protected SliderTo( GameObject target, float second, float end, Easing.Func easeF = null ) : base( target, second, 0, end, easeF )
		{
			// If no component was found, _Value keeps its default of 0, so the tween starts from
			// 0.
			Start = _Value;
		}
		///////////////////////////////////////////////////////////////////////////
		public new static SliderTo Create( GameObject target, float second, float end, Easing.Func easeF = null )
		{
			return new SliderTo(target, second, end, easeF);
		}
	}
}
