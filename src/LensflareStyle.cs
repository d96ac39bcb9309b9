/*
 * Declares a serializable three-value enum: Ghosting 0, Hollywood 1, Combined 2.
 */
using System;

[Serializable]
public enum LensflareStyle
{
    Ghosting = 0,

    Hollywood = 1,

    Combined = 2
}
