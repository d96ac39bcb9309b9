/*
 * Declares two serializable three-level enums whose values run from 0 to 2.
 */
using System;

[Serializable]
public enum DofQualitySetting
{
    Low = 0,

    Medium = 1,

    High = 2
}

[Serializable]
public enum DofResolutionSetting
{
    Low = 0,

    Normal = 1,

    High = 2
}
