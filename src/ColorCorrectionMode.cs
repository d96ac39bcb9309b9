/*
 * Declares two serializable option values, Simple as 0 and Advanced as 1.
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0,

    Advanced = 1
}
