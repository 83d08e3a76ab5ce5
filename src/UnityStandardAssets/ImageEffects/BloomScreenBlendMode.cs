/*
 * Defines two blend choices: Screen as 0 and Add as 1.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode {
        Screen = 0,
        Add = 1,
    }
}
