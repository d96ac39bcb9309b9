/*
 * Declares a serializable enum of three levels, Low 0 through High 2.
 */
using System;

[Serializable]
public enum SunShaftsResolution
{
    Low = 0,

    Normal = 1,

    High = 2
}
