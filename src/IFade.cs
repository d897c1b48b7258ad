/*
 * Declares one member: a readable and writable float Range.
 */
using System;

public interface IFade
{
    float Range
    {
        get;
        set;
    }
}
