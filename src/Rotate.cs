using System;
using SharpMap.Geometries;

namespace PlumGen
{
    public class Rotate
    {
        /// <summary>
        /// Turns p about centre clockwise by degrees, as a compass bearing turns: a point north of
        /// the centre goes east at 90.
        /// </summary>
        public static Point Point(Point centre, Point p, double degrees)
        {
            double r = degrees * Math.PI / 180;
            double dx = p.X - centre.X;
            double dy = p.Y - centre.Y;
            return new Point(centre.X + dx * Math.Cos(r) + dy * Math.Sin(r), centre.Y - dx * Math.Sin(r) + dy * Math.Cos(r));
        }
    }
}
