/*
 * Value types for positions: four clip-plane corners, a box's top, center and bottom, and a flags
 * enum that selects those three.
 */
using UnityEngine;
namespace Invector
{
    [System.Flags]
    public enum HitBarPoints
    {
        None,
        /// <summary>
        /// Powers of two so the flags combine, e.g. Top | Bottom is 5.
        /// </summary>
        Top = 1, Center = 2, Bottom = 4
    }
    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft;
        public Vector3 UpperRight;
        public Vector3 LowerLeft;
        public Vector3 LowerRight;
    }
    public struct BoxPoint
    {
        public Vector3 top, center, botton;
    }
}
