/*
 * Declares two serializable options, Simple numbered 0 and Advanced numbered 1.
 */
using System;

[Serializable]
public enum TweakMode
{
    Simple = 0,

    Advanced = 1
}
