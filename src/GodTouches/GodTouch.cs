/*
 * Reads the first touch on Android and iOS, or the left mouse button on any other platform, as one
 * phase, position and delta. The platform is checked once, when the class loads.
 */
using UnityEngine;

namespace GodTouches
{
    /// <summary>
    /// A static class that returns the phase and position of the first touch, or of the mouse outside mobile devices.
    /// </summary>
    public static class GodTouch
    {
        private static readonly bool IsAndroid = Application.platform == RuntimePlatform.Android;
		private static readonly bool IsIOS     = Application.platform == RuntimePlatform.IPhonePlayer;
		private static readonly bool IsEditor  = ! IsAndroid && ! IsIOS;

        private static Vector3 prevPosition;

        public static GodPhase GetPhase()
        {
			if (IsEditor)
			{
				// Press is tested first because GetMouseButton is also true on the press frame.
				if( Input.GetMouseButtonDown(0))
				{
                    prevPosition = Input.mousePosition;
					return GodPhase.Began;
				}
				else if( Input.GetMouseButton(0) )
				{
					return GodPhase.Moved;
				}
				else if( Input.GetMouseButtonUp(0) )
				{
					return GodPhase.Ended;
				}
			}
			else
			if (Input.touchCount > 0)
			{
				// The cast requires GodPhase's values to line up with Unity's TouchPhase
				// numbering.
				return (GodPhase)Input.GetTouch(0).phase;
			}

			return GodPhase.None;
        }

        public static Vector3 GetPosition()
        {
            if (IsEditor)
            {
                if (GetPhase() != GodPhase.None)
                {
                    return Input.mousePosition;
                }
            }
             else if (Input.touchCount > 0)  
             {
                 return Input.GetTouch(0).position;
             }

             return Vector3.zero;
        }

        public static Vector3 GetDeltaPosition()
        {
            if( IsEditor )
            {
                // On the press frame this GetPhase call resets the stored position, so the first
                // delta is zero. Each call also moves the stored position, so a second call in the
                // same frame returns zero.
                var phase = GetPhase();
                if (phase != GodPhase.None)
                {
                    var position = Input.mousePosition;
                    var delta= position - prevPosition;
                    prevPosition = position;
                    return delta;
                }
            }
             else if (Input.touchCount > 0)  
             {
                 return Input.GetTouch(0).deltaPosition;
             }

             return Vector3.zero;
        }
    }
}
