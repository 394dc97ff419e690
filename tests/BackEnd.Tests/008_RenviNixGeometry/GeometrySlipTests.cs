/*
 * Each test checks one geometry edge case in RenviNix.Geometry, building points with P and
 * comparing with Same from GeometryJobTests through the static using.
 */
using System;
using RenviNix.Geometry;
using Xunit;
using static BackEnd.Tests.RenviNixGeometry.GeometryJobTests;

namespace BackEnd.Tests.RenviNixGeometry
{
    /// <summary>One test per mended slip.</summary>
    [Collection("RenviNix.Geometry")]
    public class GeometrySlipTests
    {
        [Fact]
        public void SegmentsSharingStart_Intersect()
        {
            Point3d hit;
            // Segments that touch only at a shared start point count as intersecting, and the hit
            // is that point.
            Assert.True(new LineSeg3d(P(0, 0), P(1, 0)).IntersectWith(new LineSeg3d(P(0, 0), P(0, 1)), out hit));
            Same(P(0, 0), hit);
        }

        [Fact]
        public void TJunction_Intersects()
        {
            Point3d hit;
            Assert.True(new LineSeg3d(P(1, 0), P(1, 1)).IntersectWith(new LineSeg3d(P(0, 0), P(2, 0)), out hit));
            Same(P(1, 0), hit);
            // This segment lies beyond x=2, past the end of the x-axis segment, so the lines meet
            // but the segments do not.
            Assert.False(new LineSeg3d(P(5, 0), P(5, 1)).IntersectWith(new LineSeg3d(P(0, 0), P(2, 0)), out hit));
        }

        [Fact]
        public void SegmentExtent_OrdersFirstSegment()
        {
            var segs = new LineSeg3dCollection();
            segs.AddSegments(new LineSeg3d(P(5, 5, 5), P(0, 0, 0)), new LineSeg3d(P(1, 1, 1), P(2, 2, 2)));
            // Start is the low corner (0,0,0) even though the first segment runs from (5,5,5)
            // backwards.
            Same(P(0, 0, 0), segs.Extent().Start);
            Same(P(5, 5, 5), segs.Extent().End);
        }

        [Fact]
        public void ArcMidPoint_OffOrigin()
        {
            // The arc has centre (10,0,5) and radius 1 and runs from 0 to 90 degrees, so its
            // midpoint sits at 45 degrees, at (10+√0.5, √0.5, 5).
            Same(P(10 + Math.Sqrt(0.5), Math.Sqrt(0.5), 5), new Arc(P(11, 0, 5), P(10, 1, 5), P(10, 0, 5)).MidPoint);
        }

        [Fact]
        public void PolylineGetArc_RebuildsStoredArc()
        {
            var line = new Polyline();
            line.AddSection(new Arc(P(11, 0, 5), P(10, 1, 5), P(10, 0, 5)));
            Arc arc = line.GetArc(0);
            Same(P(11, 0, 5), arc.From);
            Same(P(10, 1, 5), arc.To);
            Same(P(10, 0, 5), arc.Centre);
        }

        [Fact]
        public void CircleFrom3dPoints_Tilted()
        {
            // All three points satisfy x=z, so the circle is tilted. The centre (0,-0.5,0) lies
            // 1.5 from (0,1,0) and √(1+0.25+1)=1.5 from (1,0,1).
            Circle tilted = Circle.CircleFrom3Points(P(1, 0, 1), P(0, 1, 0), P(-1, 0, -1));
            Same(P(0, -0.5, 0), tilted.Centre);
            Assert.Equal(1.5, tilted.Radius, 9);
        }

        [Fact]
        public void Facet_ClosingEdgeCrossingIsSplit()
        {
            var facet = new Facet { Vertices = new Point3dCollection(new[] { P(0, 0), P(1, 0), P(0, 1), P(1, 1) }) };
            // Edge (1,0)-(0,1) crosses the closing edge (1,1)-(0,0) at (0.5,0.5), so the facet
            // splits into two.
            Assert.Equal(2, facet.MakeNonSelfIntersecting(P(0, 0), Vector3d.ZAxis).Count);
        }

        [Fact]
        public void ShortestLine_AntiParallelOverlap()
        {
            // The segments overlap over x 4 to 8, and the link is expected at the middle of that
            // overlap, x=6, one unit long.
            LineSeg3d link = new LineSeg3d(P(0, 0), P(10, 0)).ShortestLineTo(new LineSeg3d(P(8, 1), P(4, 1)));
            Same(P(6, 0), link.Start);
            Same(P(6, 1), link.End);
        }

        [Fact]
        public void PointInVerticalRing3D_CountsOnlyCrossingsAhead()
        {
            Ring wall = new Ring();
            wall.AddVertices(P(0, 2, 0), P(2, 0, 0), P(2, 0, 2), P(0, 2, 2));
            Assert.True(wall.IsPointInRing3D(P(1, 1, 1)));
        }

        [Fact]
        public void Profile_RightToLeftGableIsSymmetrical()
        {
            Assert.True(new PointList2d(new[] { new Point2d(4, 0), new Point2d(2, 2), new Point2d(0, 0) }).IsSymmetrical());
        }

        [Fact]
        public void Rounding_ValuePastIntRange()
        {
            // 30000000.006 × 100 is about 3,000,000,000, which is past int's maximum of
            // 2,147,483,647, yet the result must still be 30000000.01.
            Assert.Equal(30000000.01m, Tolerance.Rounding(30000000.006, 2));
        }

        [Fact]
        public void RotationToHorizontal_OfHorizontalPlane()
        {
            Point3d p = P(1, 2, 3);
            // The plane is already horizontal, so the transform must leave the point unchanged,
            // including z=3.
            p.TransformBy(new Plane(P(0, 0, 3), Vector3d.ZAxis).ForRotationToHorizontal());
            Same(P(1, 2, 3), p);
        }

        [Fact]
        public void ArcMidPoint_HalfCircle()
        {
            // This half circle from (11,0,5) to (9,0,5) is expected to pass through positive y.
            Same(P(10, 1, 5), new Arc(P(11, 0, 5), P(9, 0, 5), P(10, 0, 5)).MidPoint);
        }

        [Fact]
        public void Segments2d_LinesCrossingOutsideDoNotIntersect()
        {
            Point2d hit;
            LineSeg2d post = new LineSeg2d(new Point2d(2, 1), new Point2d(2, 3));
            Assert.False(LineSeg2d.Intersects(new LineSeg2d(new Point2d(0, 0), new Point2d(1, 0)), post, out hit));
            // The post spans y 1 to 3 at x=2. Both lines lie at y=0, so neither reaches it, while
            // y=2 crosses it at (2,2).
            Assert.False(LineSeg2d.Intersects(Line2d.XAxis, post, out hit));
            Assert.True(LineSeg2d.Intersects(new LineSeg2d(new Point2d(0, 2), new Point2d(4, 2)), post, out hit));
            Assert.True(hit == new Point2d(2, 2), hit.ToString());
        }
    }
}
