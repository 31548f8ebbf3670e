/*
 * Holds a pair of boolean flags, marked serializable so Unity can store it, with shared all-false
 * and all-true values.
 */
using System;
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    [Serializable]
    public struct Point2B
    {
        public bool X;
        public bool Y;

        public Point2B(bool x, bool y)
        {
            X = x;
            Y = y;
        }

        public Point2B(Point2B p)
        {
            X = p.X;
            Y = p.Y;
        }

        public static readonly Point2B False = new Point2B(false, false);
        public static readonly Point2B True = new Point2B(true, true);
    }
}
