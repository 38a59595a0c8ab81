/*
 * Three camera modes: free directional, fixed angle and fixed point.
 */
using Invector;
using UnityEngine;

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint           
}
