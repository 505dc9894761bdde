// Stand-in for the SharpMap members that PlumGen calls: geometries, kept as NetTopologySuite
// geometries underneath.
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace SharpMap.Geometries
{
    public class Geometry
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();
        private readonly NtsGeometry nts;

        internal Geometry(NtsGeometry nts)
        {
            this.nts = nts;
        }

        internal virtual NtsGeometry Nts => nts;

        public string AsText() => Nts.AsText();

        /// <summary>The smallest box holding the geometry; null for an empty geometry.</summary>
        public BoundingBox GetBoundingBox()
        {
            Envelope e = Nts.EnvelopeInternal;
            return e.IsNull ? null : new BoundingBox(e.MinX, e.MinY, e.MaxX, e.MaxY);
        }
    }

    public class Point : Geometry
    {
        public Point(double x, double y) : base(null)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        /// <summary>Ordinate 0 is X, 1 is Y.</summary>
        public double this[uint ordinate] => ordinate == 0 ? X : Y;

        internal override NtsGeometry Nts => Factory.CreatePoint(new Coordinate(X, Y));
    }

    public class GeometryCollection : Geometry
    {
        public GeometryCollection() : base(null)
        {
        }

        public List<Geometry> Collection { get; } = new List<Geometry>();

        internal override NtsGeometry Nts => Factory.CreateGeometryCollection(Collection.Select(g => g.Nts).ToArray());
    }

    public class BoundingBox
    {
        /// <summary>
        /// Bounds are stored as given; SharpMap's BoundingBox swaps a minimum above its maximum, so
        /// a reversed box stays reversed here.
        /// </summary>
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            Left = minX;
            Bottom = minY;
            Right = maxX;
            Top = maxY;
        }

        /// <summary>
        /// SharpMap exposes these four edges publicly; here they are internal, so only this
        /// assembly reads them.
        /// </summary>
        internal double Left { get; }
        internal double Bottom { get; }
        internal double Right { get; }
        internal double Top { get; }

        internal BoundingBox Join(BoundingBox other) =>
            new BoundingBox(System.Math.Min(Left, other.Left), System.Math.Min(Bottom, other.Bottom),
                System.Math.Max(Right, other.Right), System.Math.Max(Top, other.Top));

        internal bool Intersects(BoundingBox other) =>
            Left <= other.Right && other.Left <= Right && Bottom <= other.Top && other.Bottom <= Top;
    }
}

namespace SharpMap.Converters.WellKnownText
{
    public class GeometryFromWKT
    {
        /// <summary>Reads WKT in the invariant culture; rings left open are closed.</summary>
        public static Geometries.Geometry Parse(string wellKnownText) =>
            new Geometries.Geometry(new NetTopologySuite.IO.WKTReader { FixStructure = true }.Read(wellKnownText));
    }
}
