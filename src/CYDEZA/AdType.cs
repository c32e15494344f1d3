/*
 * Lists the ad placements: a top banner, a bottom banner or an interstitial.
 */
using UnityEngine;
using CYDEZA;

namespace CYDEZA
{
    public enum AdType
    {
        BANNER_TOP,
        BANNER_BOTTOM,
        INTERSTITIAL
    }

}
