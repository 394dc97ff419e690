/*
 * Exercises each area of RenviNix.Geometry with one or two worked cases: tolerance, vectors,
 * segments, planes, transformations, rings, point sets, 2D profiles, circles, arcs, polylines,
 * facets, angles and intervals. P and Same are shared helpers that GeometrySlipTests imports
 * statically. Same compares points with Point3d's == operator. Tolerance is configured through
 * static calls, and the shared xUnit collection keeps these classes from running in parallel with
 * each other.
 */
using System;
using RenviNix.Geometry;
using RenviNix.Geometry.Trigonometry;
using Xunit;

namespace BackEnd.Tests.RenviNixGeometry
{
    [Collection("RenviNix.Geometry")]
    public class GeometryJobTests
    {
        /// <summary>
        /// z defaults to 0 so that plane cases read as P(x, y).
        /// </summary>
        internal static Point3d P(double x, double y, double z = 0) { return new Point3d(x, y, z); }
        /// <summary>
        /// The failure message shows both points, since the Boolean assertion alone would not.
        /// </summary>
        internal static void Same(Point3d expected, Point3d actual) { Assert.True(expected == actual, expected + " != " + actual); }

        [Fact]
        public void Tolerance_SetConvertRoundAndRestore()
        {
            // Disposing the saved state must restore the earlier settings, which the check after
            // the block confirms as a comparison tolerance of 0.0001.
            using (Tolerance.SaveState())
            {
                Tolerance.SetTolerance(0.1, 1000);                // internal unit: mm
                Assert.Equal(5.0, Tolerance.ConvertToMilliMetres(5), 9);
                // With a tolerance of 0.1, the values 10.0 and 10.05 differ by only 0.05, so
                // Compare reports them as equal.
                Assert.Equal(0, Tolerance.Compare(10.0, 10.05));
                var e = Assert.Throws<ArgumentOutOfRangeException>(() => Tolerance.SetTolerance(0, 1));
                Assert.Contains("greater than zero", e.Message);  // read from the embedded resources
            }
            Assert.Equal(0.0001, Tolerance.ComparisonTolerance);
            // 2.345 is expected to round to 2.35, so a midpoint must round away from zero;
            // banker's rounding would give 2.34.
            Assert.Equal(2.35m, Tolerance.Rounding(2.345, 2));
        }

        [Fact]
        public void PointsAndVectors()
        {
            Vector3d x = new Vector3d(2, 0, 0), y = new Vector3d(0, 3, 0);
            // (2,0,0) crossed with (0,3,0) gives (0,0,2·3) = (0,0,6).
            Assert.True(x.CrossProduct(y) == new Vector3d(0, 0, 6));
            Assert.Equal(0.0, x.DotProduct(y));
            Assert.True(x.Normal() == Vector3d.XAxis);
            Assert.Equal(5.0, P(0, 0).DistanceTo(P(3, 4)), 9);
            // A zero-length vector has no direction, so Normal must throw instead of dividing by
            // zero.
            var e = Assert.Throws<InvalidOperationException>(() => new Vector3d(0, 0, 0).Normal());
            Assert.Contains("zero length", e.Message);
        }

        [Fact]
        public void LinesAndSegments()
        {
            Point3d hit;
            Assert.True(new LineSeg3d(P(1, -1), P(1, 1)).IntersectWith(new LineSeg3d(P(0, 0), P(2, 0)), out hit));
            Same(P(1, 0), hit);
            // The segments lie 3 apart in z and cross in plan at (1,0), so the shortest link runs
            // straight up from (1,0,0) to (1,0,3).
            LineSeg3d link = new LineSeg3d(P(0, 0, 0), P(2, 0, 0)).ShortestLineTo(new LineSeg3d(P(1, -1, 3), P(1, 1, 3)));
            Same(P(1, 0, 0), link.Start);
            Same(P(1, 0, 3), link.End);
            // The point (7,3) projects past the segment's end, so the closest point is clamped to
            // the endpoint (2,0).
            Same(P(2, 0), new LineSeg3d(P(0, 0), P(2, 0)).ClosestPointTo(P(7, 3)));
        }

        [Fact]
        public void Planes()
        {
            // Through these points z = 1 + y, so the vertical line at y = 3 meets the plane at z =
            // 4.
            Plane roof = new Plane(P(0, 0, 1), P(1, 0, 1), P(0, 1, 2));
            Point3d hit;
            Assert.True(roof.IntersectWith(new Line3d(P(0, 3, 0), Vector3d.ZAxis), out hit));
            Same(P(0, 3, 4), hit);
            // z = 0, y = 0 and x = 2 meet only at (2,0,0).
            Assert.True(Plane.Intersect(Plane.XYPlane, Plane.XZPlane, new Plane(P(2, 0, 0), Vector3d.XAxis), out hit));
            Same(P(2, 0, 0), hit);
        }

        [Fact]
        public void Transformations_FrameAndInverse()
        {
            // The frame maps (1,1,1) to (1,2,3) + (2,0,0) + (0,3,0) + (1,0,1) = (4,5,4).
            var frame = new TransformationMatrix(P(1, 2, 3), new Vector3d(2, 0, 0), new Vector3d(0, 3, 0), new Vector3d(1, 0, 1));
            Point3d p = P(1, 1, 1);
            p.TransformBy(frame);
            Same(P(4, 5, 4), p);
            p.TransformBy(frame.Inverse());
            Same(P(1, 1, 1), p);
            Vector3d n = new Vector3d(1, 0, 1);
            // The rotation must carry the plane's own normal onto the Z axis.
            n.TransformBy(new Plane(P(0, 0), n).ForRotationToHorizontal());
            Assert.True(n.Normal() == Vector3d.ZAxis, n.ToString());
        }

        [Fact]
        public void RingsAndProfiles()
        {
            Ring square = new Ring();
            square.AddVertices(P(0, 0), P(2, 0), P(2, 2), P(0, 2));
            Assert.Equal(4.0, square.Area(), 9);
            Assert.True(square.IsPointInRing(P(1, 1)));
            Assert.False(square.IsPointInRing(P(3, 1)));
            Ring tilted = new Ring();
            tilted.AddVertices(P(0, 0, 0), P(1, 0, 0), P(1, 1, 1), P(0, 1, 1));
            // The tilted square has sides 1 and √2, so its area is √2; Abs keeps the test
            // independent of the sign.
            Assert.Equal(Math.Sqrt(2), Math.Abs(tilted.Area3D()), 9);
            Profile profile = new Profile { square };
            Assert.Equal(4.0, profile.Area(), 9);
            Assert.Throws<InvalidOperationException>(() => profile.UnionWith(new Profile()));
        }

        [Fact]
        public void PointSets()
        {
            // The repeated (3,0,1) is adjacent, so removing duplicates leaves 4 points; in plan
            // they run anticlockwise in z = 1, giving the normal +Z.
            var pts = new Point3dCollection(new[] { P(0, 0, 1), P(3, 0, 1), P(3, 0, 1), P(3, 2, 1), P(0, 2, 1) });
            Assert.True(pts.Normal == Vector3d.ZAxis);
            Assert.True(pts.AreCoPlanar());
            pts.RemoveAdjacentDuplicatePoints();
            Assert.Equal(4, pts.Count);
            // The extent runs from the minimum corner to the maximum corner.
            LineSeg3d box = pts.Extent();
            Same(P(0, 0, 1), box.Start);
            Same(P(3, 2, 1), box.End);
        }

        [Fact]
        public void Profiles2d()
        {
            // The vertices are given right to left, and OrderLeftToRight must reverse them before
            // the symmetry and pitch checks.
            var gable = new PointList2d(new[] { new Point2d(4, 0), new Point2d(2, 2), new Point2d(0, 0) });
            gable.OrderLeftToRight();
            Assert.True(gable.IsSymmetrical());
            Point2d at;
            Assert.True(gable.PointAtOffset(1, true, out at));
            Assert.Equal(1.0, at.Y, 9);
            // The first slope rises 2 over a run of 2, so its pitch is π/4.
            Assert.Equal(Math.PI / 4, gable.Pitch(0), 9);
        }

        [Fact]
        public void CirclesArcsAndPolylines()
        {
            // All three points lie on the unit circle about the origin.
            Circle c = Circle.CircleFrom3Points(new Point2d(1, 0), new Point2d(-1, 0), new Point2d(0, 1));
            Assert.Equal(1.0, c.Radius, 9);
            Same(P(0, 0), c.Centre);
            bool valid;
            // The arc runs anticlockwise from (2,0) to (0,2) through (√2,√2) on the radius-2
            // circle about the origin.
            Arc arc = new Arc(P(2, 0), P(0, 2), P(Math.Sqrt(2), Math.Sqrt(2)), out valid);
            Assert.True(valid);
            Same(P(0, 0), arc.Centre);
            Assert.False(arc.Clockwise);
            var line = new Polyline();
            Assert.True(line.AddSection(new LineSeg3d(P(0, 0), P(2, 0))));
            // This arc starts at (2,0), where the first section ends, so AddSection accepts it.
            Assert.True(line.AddSection(new Arc(P(2, 0), P(0, 2), P(0, 0))));
            Assert.Equal(Polyline.SectionType.Arc, line.GetSectionType(1));
            Same(P(2, 0), line.GetSegment(0).End);
        }

        [Fact]
        public void Facets_SplitBowTie()
        {
            // In this vertex order the edges (0,0)-(1,1) and (1,0)-(0,1) cross at (0.5,0.5), so
            // the facet splits into two parts.
            var bowTie = new Facet { Vertices = new Point3dCollection(new[] { P(0, 0), P(1, 1), P(1, 0), P(0, 1) }) };
            FacetCollection parts = bowTie.MakeNonSelfIntersecting(P(0, 0), Vector3d.ZAxis);
            Assert.Equal(2, parts.Count);
        }

        [Fact]
        public void AnglesAndRightTriangles()
        {
            Assert.Equal(270.0, new Angle(-90).ToPositive.Degrees, 9);
            Assert.Equal(Quadrant.Q3, new Angle(200).GetQuadrant());
            // 90.1 lies within 0.5 of 90, so it counts as the A90 axis instead of a quadrant.
            Assert.Equal(Quadrant.A90, new Angle(90.1).GetQuadrant(new Angle(0.5)));
            // The gap from 350 to 10 is measured across zero, giving 20 and not 340.
            Assert.Equal(20.0, new Angle(350).Gap(new Angle(10)).Degrees, 9);
            Assert.Equal(5.0, RAT.HypFromOppAndAdj(3, 4), 9);
        }

        [Fact]
        public void Intervals()
        {
            // Interval(5,0) is given reversed, and the overlap with [3,8] is expected as [3,5].
            Interval overlap = new Interval(5, 0).IntersectWith(new Interval(3, 8), 0.0);
            Assert.Equal(3.0, overlap.Minimum);
            Assert.Equal(5.0, overlap.Maximum);
            // The gap of 1 between the intervals exceeds the 0.5 allowance, so there is no
            // intersection.
            Assert.Null(new Interval(0, 1).IntersectWith(new Interval(2, 3), 0.5));
        }
    }
}
