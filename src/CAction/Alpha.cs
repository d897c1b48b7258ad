/*
 * Fades a UI element by tweening one alpha value through InterpolateAction<float>. The constructor
 * picks a single target component in a fixed priority: CanvasGroup, then Image, then UI Text, then
 * TextMeshProUGUI. It keeps that component's color, and Interpolate replaces only the alpha of
 * that kept color at each step. AlphaTo starts from the alpha read at creation.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace CAction
{
	///////////////////////////////////////////////////////////////////////////
	public class Alpha : InterpolateAction<float>
	{
		///////////////////////////////////////////////////////////////////////////
		public GameObject Target;
		protected Image		_TargetSprite = null;
		protected Text		_TargetLabel = null;
		protected TMPro.TextMeshProUGUI		_TargetTextMesh = null;
		protected CanvasGroup	_TargetCanvasGroup = null;
		protected Color		_Color;
		protected Alpha( GameObject target, float second, float start, float end, Easing.Func easeF = null ) : base( second, start, end, easeF )
		{
			this.Target	= target;
			// The else-if chain stops at the first match, so an object with both a CanvasGroup and
			// an Image fades only the group, and the later fields stay null.
			if( _TargetCanvasGroup = target.GetComponent<CanvasGroup>() )
			{
				// A CanvasGroup has no color, so only its alpha is kept, inside a white color.
				_Color	= new Color( 1.0f, 1.0f, 1.0f, _TargetCanvasGroup.alpha ) ;
			}
			else
			if( _TargetSprite = target.GetComponent<Image>() )
			{
				_Color	= _TargetSprite.color ;
			}
			else
			if( _TargetLabel = target.GetComponent<Text>() )
			{
				_Color	= _TargetLabel.color ;
			}
			else
			if( _TargetTextMesh = target.GetComponent<TMPro.TextMeshProUGUI>() )
			{
				_Color	= _TargetTextMesh.color ;
			}
			else
			{
			}
		}
		///////////////////////////////////////////////////////////////////////////
		public static Alpha Create( GameObject target, float second, float start, float end, Easing.Func easeF = null )
		{
			return new Alpha(target, second, start, end, easeF);
		}
		///////////////////////////////////////////////////////////////////////////
		protected override void Interpolate(float start, float end, float f)
		{
			// The RGB comes from the color saved at creation, so a tint set on the target while
			// the fade runs is overwritten on the next step.
			var color = _Color;
			var a = _EaseFunc( start, end, f );
			color.a = a;
			if( _TargetCanvasGroup )
			{
				_TargetCanvasGroup.alpha	= color.a;
			}
			else
			if( _TargetSprite )
			{
				_TargetSprite.color	= color;
			}
			else
			if( _TargetLabel )
			{
				_TargetLabel.color	= color;
			}
			else
			if( _TargetTextMesh )
			{
				_TargetTextMesh.color	= color;
			}
			else
			{
			}
		}
		///////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////
	public class AlphaTo : Alpha
	{
		protected AlphaTo( GameObject target, float second, float end, Easing.Func easeF = null ) : base( target, second, 0, end, easeF )
		{
			Start	= _Color.a;
		}
		///////////////////////////////////////////////////////////////////////////
		public new static AlphaTo Create( GameObject target, float second, float end, Easing.Func easeF = null )
		{
			return new AlphaTo(target, second, end, easeF);
		}
	}
}
