/*
 * Touch phases stored as Int32, with None at -1 and the rest numbered 0 to 4.
 */
using System;
using UnityEngine;

namespace GodTouches
{
    public enum GodPhase : Int32
    {
        None       = -1,
        Began      = 0,
        Moved      = 1,
        Stationary = 2,
        Ended      = 3,
        Canceled   = 4
    }
}
