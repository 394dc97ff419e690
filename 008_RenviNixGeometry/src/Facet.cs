using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Guid("E270FFC0-8A19-4990-8FDB-8C065C91DFFE")]
    public class Facet
    {
        private FacetType _FacetType;
        /// <summary>
        /// -1 is the default for a facet with no long side assigned.
        /// </summary>
        private int _StartPointOfLongSide = -1;
        private Point3dCollection _Vertices = new Point3dCollection();

        #region Constructors

        public Facet()
            : base()
        {
        }

        public Facet(Facet facetCopy)
            : base()
        {
            if (facetCopy == null)
            {
                throw new ArgumentNullException("facetCopy");
            }

            _FacetType = facetCopy._FacetType;
            _StartPointOfLongSide = facetCopy._StartPointOfLongSide;
            // Vertices are copied so the new facet does not share the collection with the source.
            _Vertices = Point3dCollection.CreateCopy(facetCopy._Vertices);
        }

        #endregion Constructors

        #region Object method overrides

        public override string ToString()
        {
            return string.Format("({0}, {1})", _FacetType.ToString(), _StartPointOfLongSide.ToString());
        }

        #endregion Object method overrides

        public FacetType FacetType
        {
            get { return _FacetType; }
            set { _FacetType = value; }
        }

        public int StartPointOfLongSide
        {
            get { return _StartPointOfLongSide; }
            set { _StartPointOfLongSide = value; }
        }

        public Point3dCollection Vertices
        {
            get { return _Vertices; }
            set
            {
                // Null assignments are ignored, so Vertices is never null.
                if (value != null && value != _Vertices)
                {
                    _Vertices = value;
                }
            }
        }

        /// <summary>
        /// Makes this facet's plan projection non-self-intersecting.
        /// Self-intersecting polygons are split into multiple simple polygons,
        /// and multiple polygons are returned.
        /// </summary>
        /// <returns>array of non-self-intersecting facets corresponding to this facet's plan projection</returns>
        public FacetCollection MakeNonSelfIntersecting(Point3d origin, Vector3d normal)
        {
            Plane plane = new Plane(origin, normal);

            Point2d[] pointArray = plane.TransformToAxisPlane(origin, _Vertices.ToArray());

            APolygon poly = new APolygon(pointArray);
            APolygon[] polys = poly.MakeNonSelfIntersecting();

            FacetCollection resultColl = new FacetCollection();

            for (int i = 0; i < polys.Length; ++i)
            {
                Point3d[] points = plane.InverseTransformFromAxisPlane(origin, polys[i].Points);

                Facet result = new Facet();
                result.FacetType = _FacetType;
                result.Vertices = new Point3dCollection(points);

                resultColl.Add(result);
            }
            return resultColl;
        }

        /// <summary>
        /// Represents a 2-dimensional simple(consisting of vertices and segments) polygon.
        /// </summary>
        private class APolygon
        {
            private ASegment[] _segments;

            /// <summary>
            /// Gets an array of points representing this polygon's outline.
            /// </summary>
            public Point2d[] Points
            {
                // Each point is a segment start; closure is implicit because the last segment ends
                // at the first point.
                get
                {
                    Point2d[] points = new Point2d[_segments.Length];
                    for (int i = 0; i < _segments.Length; ++i)
                    {
                        APoint p = _segments[i].P1;
                        points[i] = new Point2d(p.X, p.Y);
                    }
                    return points;
                }
            }

            /// <summary>
            /// Initializes a polygon from an array of points.
            /// </summary>
            public APolygon(Point2d[] points)
            {
                // Builds a closed ring: the first segment runs from the last point to the first,
                // and zero-length edges from repeated points are dropped.
                List<ASegment> segs = new List<ASegment>();
                int n = points.Length;

                APoint p0 = new APoint(points[n - 1]);
                for (int i = 0; i < n; ++i)
                {
                    APoint p1 = p0;
                    p0 = new APoint(points[i]);
                    ASegment seg = ASegment.Create(p1, p0);
                    if (seg == null) continue; // Ignore LENGTH-ZERO segment
                    segs.Add(seg);
                }

                _segments = segs.ToArray();
            }

            /// <summary>
            /// Initializes a polygon from an array of segments.
            /// </summary>
            private APolygon(ASegment[] segs)
            {
                _segments = segs;
            }

            /// <summary>
            /// Makes this polygon non-self-intersecting.
            /// Self-intersecting polygons are split into multiple non-self-intersecting polygons,
            /// and multiple polygons are returned.
            /// </summary>
            /// <returns>an array of non-self-intersecting polygons corresponding to this polygon</returns>
            public APolygon[] MakeNonSelfIntersecting()
            {
                return this.SelfIntersecting();
            }

            /// <summary>
            /// Splits this polygon at its self-intersections.
            /// Self-intersecting polygons are split into multiple non-self-intersecting polygons,
            /// and multiple polygons are returned as the result of SelfIntersecting method.
            /// </summary>
            /// <returns>returns devided polygon(s), this polygon if it is not self-intersecting, or an empty array if it has fewer than three segments.</returns>
            private APolygon[] SelfIntersecting()
            {
                // j starts at i + 2 and, for segment 0, stops before the last segment, which skips
                // neighbours that always share an end point.
                int segCount = _segments.Length;
                for (int i = 0; i < segCount; ++i)
                {
                    ASegment seg_i = _segments[i]; // Target segment (i)
                    for (int j = i + 2; j < (i == 0 ? segCount - 1 : segCount); ++j)
                    {
                        ASegment seg_j = _segments[j]; // Target segment (j)
                        APoint p;
                        double t;
                        if (seg_i.IntersectionScale(seg_j.Line, out p, out t))
                        {
                            double s = seg_j.PointScale(p);
                            // Both scales must lie in [0, 1] so the crossing is on both segments
                            // and not merely on their extended lines.
                            if (0.0 <= t && t <= 1.0 && 0.0 <= s && s <= 1.0)
                            {
                                List<APolygon> resultColl = new List<APolygon>();
                                List<ASegment> poly;

                                // Divide a polygon into two polygons.
                                poly = new List<ASegment>();
                                for (int k = 0; k < i; ++k) // Before i-th segment
                                {
                                    poly.Add(_segments[k]);
                                }
                                ASegment segCross0 = ASegment.Create(seg_i.P0, p); // Cross segment 0
                                if (segCross0 != null) poly.Add(segCross0);
                                ASegment segCross1 = ASegment.Create(p, seg_j.P1); // Cross segment 1
                                if (segCross1 != null) poly.Add(segCross1);
                                for (int k = j + 1; k < segCount; ++k) // After j-th segment
                                {
                                    poly.Add(_segments[k]);
                                }
                                APolygon newPoly0 = new APolygon(poly.ToArray());
                                // Each part is split again recursively until no crossing remains,
                                // so one polygon may become many.
                                resultColl.AddRange(newPoly0.MakeNonSelfIntersecting());

                                // The inner loop goes from the crossing along the rest of segment
                                // i through the segments between, back to the crossing.
                                poly = new List<ASegment>();
                                ASegment segCross2 = ASegment.Create(p, seg_i.P1); // Cross segment 2
                                if (segCross2 != null) poly.Add(segCross2);
                                for (int k = i + 1; k < j; ++k) // Between i-th and j-th segments
                                {
                                    poly.Add(_segments[k]);
                                }
                                ASegment segCross3 = ASegment.Create(seg_j.P0, p); // Cross segment 3
                                if (segCross3 != null) poly.Add(segCross3);
                                APolygon newPoly1 = new APolygon(poly.ToArray());
                                resultColl.AddRange(newPoly1.MakeNonSelfIntersecting());

                                return resultColl.ToArray();
                            }
                        }
                    }
                }

                // Fewer than three segments cannot enclose an area, so such pieces are dropped.
                if (_segments.Length < 3)
                {
                    return new APolygon[0];
                }
                return new APolygon[] { this };
            }

            /// <summary>
            /// Represents a point.
            /// </summary>
            private class APoint
            {
                private readonly double _x;
                private readonly double _y;

                public double X
                {
                    get { return _x; }
                }
                public double Y
                {
                    get { return _y; }
                }

                public APoint(double x, double y)
                {
                    _x = x;
                    _y = y;
                }

                public APoint(Point2d p)
                {
                    _x = p.X;
                    _y = p.Y;
                }
            }

            /// <summary>
            /// Represents a segment.
            /// </summary>
            private class ASegment
            {
                private readonly APoint _p0;
                private readonly APoint _p1;
                private readonly double _dx;
                private readonly double _dy;
                private readonly double _len;
                private readonly double _cos;
                private readonly double _sin;
                private readonly ALine _line;

                public APoint P0 { get { return _p0; } }
                public APoint P1 { get { return _p1; } }
                public double DX { get { return _dx; } }
                public double DY { get { return _dy; } }
                public double Len { get { return _len; } }
                public double Cos { get { return _cos; } }
                public double Sin { get { return _sin; } }
                public ALine Line { get { return _line; } }

                private ASegment(APoint p0, APoint p1, double dx, double dy, double len)
                {
                    _p0 = p0;
                    _p1 = p1;
                    _dx = dx;
                    _dy = dy;
                    _len = len;
                    // Division by _len is safe because Create rejects near-zero lengths.
                    _cos = _dx / _len;
                    _sin = _dy / _len;
                    // The normal (dy, -dx) gives the line a·x + b·y + c = 0 through P0, normalised
                    // by length so that a and b form a unit normal.
                    double a = _dy;
                    double b = -_dx;
                    double c = -(a * _p0.X + b * _p0.Y);
                    _line = ALine.Create(a, b, c, len);
                }

                /// <summary>
                /// Creates a segment instance. Note that LENGHT-ZERO segment is ignored.
                /// </summary>
                /// <returns>a segment instance, or null if length is zero.</returns>
                public static ASegment Create(APoint p0, APoint p1)
                {
                    double dx = p1.X - p0.X;
                    double dy = p1.Y - p0.Y;
                    double len = Math.Sqrt(dx * dx + dy * dy);
                    if (Tolerance.IsNearZero(len)) // Ignore LENGTH-ZERO segment
                        return null;
                    return new ASegment(p0, p1, dx, dy, len);
                }

                /// <summary>
                /// Gets the intersection of this line and specified line.
                /// </summary>
                /// <returns>true if this line is intersected with specified one and a intersection point exists within this line; otherwise false.</returns>
                public bool IntersectionScale(ALine line, out APoint p, out double t)
                {
                    p = line.Intersect(_line);
                    if (p == null)
                    {
                        t = 0.0;
                        return false;
                    }
                    t = this.PointScale(p);
                    return true;
                }

                /// <summary>
                /// Gets the scale rate of specified point on this segment.
                /// </summary>
                /// <returns>0: no distance from P0, 1: at P1, below 0: outside backword, above 1: outside forward.</returns>
                public double PointScale(APoint point)
                {
                    double pdx = point.X - _p0.X;
                    double pdy = point.Y - _p0.Y;
                    // Projection onto the unit direction divided by length, e.g. P0 (0,0), P1
                    // (2,0), point (1,5) gives 0.5.
                    return (pdx * _cos + pdy * _sin) / _len; // Projection line
                }
            }

            /// <summary>
            /// Represents a line.
            /// </summary>
            private class ALine
            {
                private readonly double _a; // Linear equation A
                private readonly double _b; // Linear equation B
                private readonly double _c; // Linear equation C

                public double A { get { return _a; } }
                public double B { get { return _b; } }
                public double C { get { return _c; } }

                private ALine(double a, double b, double c)
                {
                    _a = a;
                    _b = b;
                    _c = c;
                }

                /// <summary>
                /// Gets the intersection of two lines.
                /// </summary>
                /// <returns>an intersection point, or null of two lines are parallel.</returns>
                public APoint Intersect(ALine lineEq)
                {
                    // Cramer's rule on the two line equations; a near-zero determinant means
                    // parallel or coincident lines.
                    double denom = _a * lineEq._b - lineEq._a * _b;
                    if (Tolerance.IsNearZeroSquared(denom))
                        return null; // Parallel
                    return new APoint(
                        (_b * lineEq._c - lineEq._b * _c) / denom,
                        (_c * lineEq._a - lineEq._c * _a) / denom
                        );
                }

                /// <summary>
                /// Judges whether specified point is in a left side from this line, or on this line.
                /// </summary>
                public bool LeftSide(APoint point)
                {
                    // Compares against +c while the equation is a·x + b·y + c = 0, so these side
                    // tests are relative to the mirrored constant.
                    return _a * point.X + _b * point.Y >= _c;
                }

                /// <summary>
                /// Judges whether specified point is in a right side from this line, or on this line.
                /// </summary>
                public bool RightSide(APoint point)
                {
                    return _a * point.X + _b * point.Y <= _c;
                }

                /// <summary>
                /// Creates a linear equation with specified equation coefficients and normalizing constant.
                /// </summary>
                /// <param name="a">coefficient of x</param>
                /// <param name="b">coefficient of y</param>
                /// <param name="c">constant value</param>
                /// <param name="norm">normalizing constant</param>
                /// <returns>A new line instance with normalized coefficients.</returns>
                public static ALine Create(double a, double b, double c, double norm)
                {
                    return new ALine(a / norm, b / norm, c / norm);
                }
            }
        }
    }
}
