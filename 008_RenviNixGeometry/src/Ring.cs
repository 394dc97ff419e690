using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a ring in three dimensions.
    /// </summary>
    /// <remarks>
    /// A ring is a sequence of vertices where adjacent ordered pairs of points form segments.
    /// If the first and last point are an equal length apart and in the same direction as
    /// the intermediate segments, then the ring forms an enclosure.
    /// </remarks>
    [Guid("A0545809-E5C7-4fb0-AC38-C53A1B956508")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Ring
    {
        private bool _IsVoid;
        /// <summary>
        /// Never null: it starts as an empty collection and the Vertices setter ignores null.
        /// </summary>
        private Point3dCollection _Vertices = new Point3dCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="Ring"/> class.
        /// </summary>
        public Ring()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Ring"/> class.
        /// </summary>
        /// <param name="ring">The Ring from which to initialize</param>
        public Ring(Ring ring)
        {
            if (ring == null)
            {
                throw new ArgumentNullException("ring");
            }

            // The copy gets its own collection, so adding or removing vertices on one ring leaves
            // the other's vertex list unchanged.
            IsVoid = ring.IsVoid;
            foreach (Point3d point in ring._Vertices)
            {
                _Vertices.Add(point);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Ring"/> class.
        /// </summary>
        /// <param name="facet">
        /// The <see cref="Facet"/> from which to initialize.
        /// </param>
        /// <remarks>
        /// Note that if the facet has any voids, this copy constructor will ignore
        /// them copy only the unvoided region to the new ring.
        /// </remarks>
        public Ring(Facet facet)
        {
            if (facet == null)
            {
                throw new ArgumentNullException("facet");
            }

            // A ring built from a facet always starts as a non-void ring.
            IsVoid = false;
            foreach (Point3d point in facet.Vertices)
            {
                _Vertices.Add(point);
            }
        }

        /// <summary>
        /// Get or set the indicator of whether the ring is a void or not.
        /// </summary>
        public bool IsVoid
        {
            get { return _IsVoid; }
            set { _IsVoid = value; }
        }

        /// <summary>
        /// Get or set the ring's vertices.
        /// </summary>
        public Point3dCollection Vertices
        {
            get { return _Vertices; }
            set
            {
                // Null is ignored and the current vertices are kept. Otherwise the ring keeps the
                // caller's collection itself, not a copy, so later edits through either reference
                // affect both. Points set this way skip the duplicate filtering done by AddPoints.
                if (!object.ReferenceEquals(_Vertices, value) && value != null)
                {
                    _Vertices = value;
                }
            }
        }

        /// <summary>
        /// Creates and returns the indicated segment.
        /// </summary>
        /// <param name="segmentNumber">The segment number.</param>
        /// <returns>The segment.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// If <paramref name="segmentNumber"/> is out of range.
        /// </exception>
        public LineSeg3d Segment(int segmentNumber)
        {
            // Valid numbers run from 0 to SegmentCount() - 1. An empty ring has no valid segment
            // number.
            if ((segmentNumber < 0) || (segmentNumber >= SegmentCount()))
            {
                throw new ArgumentOutOfRangeException("segmentNumber", segmentNumber, Resource.SegmentNumOutOfRange);
            }

            int startValue = segmentNumber;
            int endValue = segmentNumber + 1;

            // The last segment closes the ring back to vertex 0. With 4 vertices, segment 3 runs
            // from vertex 3 to vertex 0. With a single vertex, segment 0 runs from that vertex to
            // itself.
            if (endValue == SegmentCount())
            {
                endValue = 0;
            }

            return new LineSeg3d(_Vertices[startValue], _Vertices[endValue]);
        }

        /// <summary>
        /// Number of segments on the ring.
        /// </summary>
        /// <returns>The number of segments in this <see cref="Ring"/>.</returns>
        public int SegmentCount()
        {
            // This equals the vertex count because the closing point is never stored; the last
            // vertex joins back to the first. Two vertices give two segments, A to B and B to A.
            return _Vertices.Count;
        }

        /// <summary>
        /// Initialize this <see cref="Ring"/> instance's <see cref="Vertices"/> from the specified points.
        /// </summary>
        /// <param name="points">
        /// An <see cref="IEnumerable"/> of points that must be cast to <see cref="Point3d"/>.
        /// </param>
        public void AddPoints3D(IEnumerable points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            try
            {
                Point3d lastPoint;
                // Each entry is cast to Point3d, so any other element type raises
                // InvalidCastException. Points added before the bad entry stay in the ring.
                foreach (Point3d point in points)
                {
                    if (_Vertices.Count > 0)
                    {
                        lastPoint = _Vertices[_Vertices.Count - 1];

                        // A point equal to the current last vertex is dropped, including the last
                        // vertex left by an earlier call. Adjacent repeats therefore never add a
                        // zero-length segment here.
                        if (point != lastPoint)
                        {
                            _Vertices.Add(point);
                        }
                    }
                    else
                    {
                        _Vertices.Add(point);
                    }
                }
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(Resource.EntriesNotPoint3D);
            }

            // Remove last point if it is the same as the first
            if ((_Vertices.Count > 1) && (_Vertices[0] == _Vertices[_Vertices.Count - 1]))
            {
                // The ring closes implicitly, so an explicit closing point is removed. Input A, B,
                // C, A is stored as A, B, C, and segment 2 runs from C to A. Only one trailing
                // copy is removed.
                _Vertices.RemoveAt(_Vertices.Count - 1);
            }
        }

        /// <summary>
        /// Iniitalize the segments from the points in the specified ArrayList of points.
        /// </summary>
        /// <param name="points">The array of Point3ds</param>
        /// <exception cref="InvalidCastException">If the specified array does not contain Point3d entries.</exception>
        /// <remarks>
        /// This method simply wraps its call to AddPoints.
        /// It is provided to maintain backward compatability.
        /// </remarks>
        public void AddSegmentsFrom(ArrayList points)
        {
            // The list may hold Point2d or Point3d entries; AddPoints picks the handling from the
            // first entry.
            AddPoints(points);
        }

        /// <summary>
        /// Initialize this <see cref="Ring"/> instance's <see cref="Vertices"/>.
        /// </summary>
        /// <param name="points">An array of <see cref="Point3d"/> instances.</param>
        /// <remarks>
        /// This method simply wraps its call to AddPoints.  It is provided to maintain
        /// backward compatability.
        /// </remarks>
        public void AddVertices(params Point3d[] points)
        {
            // An empty argument list adds nothing.
            AddPoints(points);
        }

        /// <summary>
        /// Removes all vertices from this <see cref="Ring"/> instance.
        /// </summary>
        public void RemoveAllSegments()
        {
            // IsVoid is left as it was.
            _Vertices.Clear();
        }

        /// <summary>
        /// Check if the segments of this ring have a consistent orientation.
        /// </summary>
        /// <returns>True, if the the ring is consistently oriented, otherwise false.</returns>
        /// <remarks>
        /// Ring orientations must all be CCW for rings that enclose a positive region, 
        /// and all CW for rings that enclose a negative region.  Clearly this is not possible
        /// for rings with self-intersecting boundaries.
        /// </remarks>
        public bool IsRingConsistentlyOriented()
        {
            if (IsRingInXYPlane() == false)
            {
                throw new InvalidOperationException(Resource.OrientRingNotInPlane);
            }

            // Fewer than three vertices enclose no area, so the ring is reported as oriented.
            if (SegmentCount() < 3)
            {
                return true;
            }

            double area = Area();

            // A non-void ring must have positive (counterclockwise) area, and a void ring must
            // have negative (clockwise) area. A zero area counts as consistent for a non-void ring
            // and inconsistent for a void ring.
            return (area < 0) == IsVoid;
        }

        /// <summary>
        /// Reverse the order of the vertices if the ring is not consistently oriented.
        /// </summary>
        public void ConsistentlyOrientRing()
        {
            if (IsRingInXYPlane() == false)
            {
                throw new InvalidOperationException(Resource.OrientRingNotInPlane);
            }

            if (SegmentCount() < 3)
            {
                return;
            }

            if (IsRingConsistentlyOriented() == false)
            {
                Point3dCollection newPoints = new Point3dCollection();
                // This walk reverses the cycle and starts it at vertex 1. A, B, C, D becomes B, A,
                // D, C, which traverses B to A to D to C and back to B. At least three vertices
                // are guaranteed here.
                int index = 2;
                for (int i = 0; i < _Vertices.Count; i++)
                {
                    newPoints.Add(_Vertices[--index]);

                    if (index == 0)
                    {
                        index = _Vertices.Count;
                    }
                }

                // The ring now holds a new collection. A reference taken earlier from Vertices no
                // longer reflects this ring.
                _Vertices = newPoints;
            }
        }

        /// <summary>
        /// Get the line segment that has maximum X and Y value.
        /// </summary>
        /// <returns>The extent.</returns>
        public LineSeg3d Extent()
        {
            return _Vertices.Extent();
        }

        /// <summary>
        /// Calculate the area enclosed by the ring.
        /// </summary>
        /// <returns>The area enclosed by the ring. The area will be positive if the ring 
        /// orientation is counterclockwise, and the area will be negative if the orientation is clockwise.</returns>
        /// <exception cref="InvalidOperationException">if the ring is not in the xy plane.</exception>
        public double Area()
        {
            if (IsRingInXYPlane() == false)
            {
                throw new InvalidOperationException(Resource.RingNotInPlane);
            }

            double area = 0;

            for (int i = 0; i < SegmentCount(); i++)
            {
                LineSeg3d segment = Segment(i);
                // This is the shoelace formula on X and Y only; Z is ignored once the ring is
                // known to be flat. Segment() supplies the closing segment. Unit square (0,0),
                // (1,0), (1,1), (0,1): the terms are 0, 0.5, 0.5 and 0, for an area of 1. Two
                // vertices give A to B and B to A, whose terms cancel to 0.
                area += 0.5 * ((segment.Start.X * segment.End.Y) - (segment.End.X * segment.Start.Y));
            }

            // if the orientation is counterclockwise, area will be positive
            // if the orientation is clockwise, area will be negative
            return area;
        }

        /// <summary>
        /// Calculate the area of a 3D planar ring.
        /// </summary>
        /// <returns>The area enclosed by the planar ring.</returns>
        /// <exception cref="InvalidOperationException">if the ring is not planar in 3D.</exception>
        public double Area3D()
        {
            if (_Vertices.AreCoPlanar() == false)
            {
                throw new InvalidOperationException(Resource.PointOnRingNotInPlane);
            }

            double returnArea = 0;

            // Two or fewer vertices enclose nothing, so the area stays 0.
            if (Vertices.Count > 2)
            {
                int index = 0;

                //Find the first segment with a non-zero length
                Vector3d v1;
                do
                {
                    // Every segment has zero length, so all vertices coincide and the area is 0.
                    if (index == Vertices.Count)
                    {
                        return 0;
                    }

                    v1 = new Vector3d(Segment(index).Start, Segment(index).End);
                    index++;

                } while (v1.IsZeroLength() == true);

                v1.Normalize();

                //Find another segment with a non-parallel line segment
                Vector3d v2;
                do
                {
                    // The remaining segments are all zero-length or parallel to v1, so the ring is
                    // collinear and has no area.
                    if (index == Vertices.Count)
                    {
                        return 0;
                    }

                    v2 = new Vector3d(Segment(index).Start, Segment(index).End);
                    index++;

                } while (v2.IsZeroLength() == true || v1.IsParallelTo(v2) == true);

                v2.Normalize();

                //Find the orthogonal to the plane defined by the first 2 segments that were found
                Vector3d v3 = v1.CrossProduct(v2);
                v3.Normalize();

                // Recomputing v1 as v2 x v3 makes it perpendicular to v2 within the plane, so v1,
                // v2 and v3 form an orthonormal frame with v3 normal to the ring.
                v1 = v2.CrossProduct(v3);
                v1.Normalize();

                //Transform the 3d ring to 2d
                TransformationMatrix transform = new TransformationMatrix(Vertices[0], v1, v2, v3);
                // The work is done on a copy ring.
                Ring tempRing = new Ring(this);
                // The inverse maps the ring into the frame whose origin is vertex 0 and whose z
                // axis is v3. This puts every vertex at local z = 0, so Area() passes its XY-plane
                // check.
                tempRing.TransformBy(transform.Inverse());
                returnArea = tempRing.Area();
            }

            return returnArea;
        }

        /// <summary>
        /// Apply the specified transform to this <see cref="Ring"/> instance.
        /// </summary>
        /// <param name="transform">The <see cref="TransformationMatrix"/> to apply to this instance.</param>
        public void TransformBy(TransformationMatrix transform)
        {
            _Vertices.TransformBy(transform);
        }

        /// <summary>
        /// Translate this <see cref="Ring"/> instance by the specified amount.
        /// </summary>
        /// <param name="translate">The distance and direction to translate.</param>
        public void TranslateBy(Vector3d translate)
        {
            _Vertices.TranslateBy(translate);
        }

        /// <summary>
        /// Check if a given point is inside the ring.
        /// </summary>
        /// <param name="point">The point to check.</param>
        /// <returns>True, if the point is inside the ring.</returns>
        /// <exception cref="InvalidOperationException">If any segments of the <see cref="Ring"/> are not in the xy Plane</exception>
        /// <remarks>The <paramref name="point"/> does not have to be in the XY plane.</remarks>
        public bool IsPointInRing(Point3d point)
        {
            if (IsRingInXYPlane() == false)
            {
                throw new InvalidOperationException(Resource.PointInRingNotInPlane);
            }

            // A point on the boundary counts as outside.
            if (IsPointOnRing(point))
            {
                return false;
            }

            // The ray runs through the point along +X. Only crossings with a larger X are counted
            // below.
            Line3d line = new Line3d(point, Vector3d.XAxis);
            ArrayList points = IntersectWith(line);

            if (points == null)
            {
                // With no crossings at all, the point is outside.
                return false;
            }

            // odd number of points to the right, point is inside the ring's boundary
            // even no. of points to the right, point is outside the ring's boundary
            int counter = 0;

            foreach (Point3d p in points)
            {
                if (p.X > point.X)
                {
                    counter++;
                }
            }

            // Example: crossings at X = 2 and X = 5 from a point at X = 3 leave one crossing to
            // the right, so the point is inside.
            return (counter % 2) == 1;
        }

        /// <summary>
        /// Check if a given point is on the ring.
        /// </summary>
        /// <param name="point">The <see cref="Point3d"/> to test.</param>
        /// <returns>True, if the point is on the ring, otherwise false.</returns>
        /// <exception cref="InvalidOperationException">if the vertices of the ring are not coplanar.</exception>
        public bool IsPointOnRing(Point3d point)
        {
            // The ring only has to be planar in 3D, not in the XY plane.
            if (_Vertices.AreCoPlanar() == false)
            {
                throw new InvalidOperationException(Resource.PointOnRingNotInPlane);
            }

            for (int i = 0; i < SegmentCount(); i++)
            {
                LineSeg3d currentSeg = Segment(i);
                if (currentSeg.IsOn(point))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Find the segment of the ring that the point is on.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>
        /// The indicated segment, or -1 if the point is not on the ring.
        /// </returns>
        public int SegmentForPoint(Point3d point)
        {
            // This does no coplanarity check, unlike IsPointOnRing. A vertex shared by two
            // segments returns the lower-numbered one: vertex k > 0 gives k - 1, and vertex 0
            // gives 0.
            for (int i = 0; i < SegmentCount(); i++)
            {
                LineSeg3d currentSeg = Segment(i);
                if (currentSeg.IsOn(point))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Calculate the intersections between the ring segments and a line.
        /// </summary>
        /// <param name="line">The line to cross with the segments.</param>
        /// <returns>An ArrayList containing the points of intersections, or null if there are no intersections.</returns>
        /// <exception cref="ArgumentNullException">If the <paramref name="line"/> is null.</exception>
        /// <exception cref="ArgumentException">If the direction of the specified line has zero length.</exception>
        /// <exception cref="InvalidOperationException">If the vertices of this <see cref="Ring"/> instance are not coplanar.</exception>
        public ArrayList IntersectWith(LinearEntity3d line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // A zero direction gives no line to intersect with.
            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.WidthWithUndefinedLine, "line");
            }

            if (_Vertices.AreCoPlanar() == false)
            {
                throw new InvalidOperationException(Resource.PointOnRingNotInPlane);
            }

            ArrayList returnArray = new ArrayList();
            int counter;
            Point3d point;
            for (counter = 0; counter < SegmentCount(); counter++)
            {
                bool intersects = line.IntersectWith(Segment(counter), out point);
                // Repeated points are dropped. Two segments meeting at a vertex on the line
                // therefore contribute one point.
                if (intersects && (returnArray.Contains(point) == false))
                {
                    returnArray.Add(point);
                }
            }

            if (returnArray.Count == 0)
            {
                // The result is null rather than an empty list, so callers must test for null.
                return null;
            }

            return returnArray;
        }

        /// <summary>
        /// Makes an array of Point3ds from the vertices of this <see cref="Ring"/> instance.
        /// </summary>
        /// <returns>
        /// The coordinates of all vertices of this ring, with the first point duplicated
        /// as the last entry to signify closedness, or null if there are no vertices.
        /// </returns>
        public Point3d[] Points()
        {
            if (_Vertices.Count == 0)
            {
                return null;
            }

            // One extra slot holds a repeat of vertex 0 to close the ring. Three vertices give
            // four points.
            Point3d[] returnArray = new Point3d[_Vertices.Count + 1];
            for (int i = 0; i < _Vertices.Count; i++)
            {
                returnArray[i] = _Vertices[i];
            }

            returnArray[_Vertices.Count] = _Vertices[0];

            return returnArray;
        }

        /// <summary>
        /// Check if the ring is in the XY plane.
        /// </summary>
        /// <remarks>
        /// Rings need not be in the XY plane by definition but very many algortihms depend
        /// on the ring being in the XY plane hence this method.
        /// </remarks>
        public bool IsRingInXYPlane()
        {
            // Each Z is compared only with the next Z under the tolerance. The test therefore asks
            // for a constant Z, not Z = 0: a ring at Z = 5 passes. An empty or one-vertex ring
            // also passes.
            for (int i = 0; i < _Vertices.Count - 1; i++)
            {
                Point3d point = _Vertices[i];
                if (Tolerance.Compare(point.Z, _Vertices[i + 1].Z) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if this ring is the same as the specified ring.
        /// </summary>
        /// <param name="otherRing">The ring to check against.</param>
        /// <returns>True, if the specified ring is equal to this ring.</returns>
        /// <remarks>Ring orientation is indeed checked in this function.</remarks>
        public bool AreSameRing(Ring otherRing)
        {
            if (otherRing == null)
            {
                return false;
            }

            // The vertices must match in the same order from the same start. The same cycle
            // starting at another vertex, or traversed the other way, is not the same ring.
            if (_IsVoid != otherRing._IsVoid || _Vertices.Count != otherRing._Vertices.Count)
            {
                return false;
            }

            for (int i = 0; i < _Vertices.Count; i++)
            {
                if (_Vertices[i] != otherRing._Vertices[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get the indicator of whether this <see cref="Ring"/> instance is self-intersecting.
        /// </summary>
        /// <value>Guaranteed to be true if this <see cref="Ring"/> instance is self-intersecting.</value>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no external geometry algorithms are registered, or if this <see cref="Ring"/> is
        /// not in the XY plane.
        /// </exception>
        public bool IsSelfIntersecting
        {
            get
            {
                // Self-intersection is answered only by the externally registered algorithms.
                if (ExternalGeometry.Algorithms == null)
                {
                    throw new InvalidOperationException("No external geometry algorthims provided");
                }

                if (IsRingInXYPlane() == false)
                {
                    throw new InvalidOperationException("Ring must be in the XY plane");
                }

                return ExternalGeometry.Algorithms.IsSelfIntersecting(this);
            }
        }

        /// <summary>
        /// Initialize the segments from the points in the specified two-dimensional points.
        /// </summary>
        /// <param name="points">The enumerable of points to convert to two-dimensional <see cref="Point2d"/> instances.</param>
        /// <remarks>
        /// Two-dimensional points are converted to three-dimensional points with a 0 Z coordinate.
        /// </remarks>
        public void AddPoints2D(IEnumerable points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            try
            {
                Point3d point3d, lastPoint;
                // Each entry is cast to Point2d, so any other element type raises
                // InvalidCastException. Entries added before the bad one stay in the ring.
                foreach (Point2d point2d in points)
                {
                    point3d = new Point3d(point2d);
                    if (_Vertices.Count > 0)
                    {
                        lastPoint = _Vertices[_Vertices.Count - 1];

                        // As with 3D input, a point equal to the current last vertex is dropped.
                        if (point3d != lastPoint)
                        {
                            _Vertices.Add(point3d);
                        }
                    }
                    else
                    {
                        _Vertices.Add(point3d);
                    }
                }
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(Resource.EntriesNotPoint3D);
            }

            // Remove last point if it is the same as the first
            if ((_Vertices.Count > 1) && (_Vertices[0] == _Vertices[_Vertices.Count - 1]))
            {
                // The implicit closing rule is the same as for 3D input: an explicit closing point
                // is removed.
                _Vertices.RemoveAt(_Vertices.Count - 1);
            }
        }

        /// <summary>
        /// Initialize the segments from the points in the specified enumerable.
        /// </summary>
        /// <param name="points">The initialization points as an enumerable of 
        /// <see cref="Point2d"/> or <see cref="Point3d"/> instances.
        /// </param>
        public void AddPoints(IEnumerable points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            IEnumerator e = points.GetEnumerator();
            // Only the first entry decides between 2D and 3D handling; the rest must be of the
            // same type. An empty sequence adds nothing and leaves the ring untouched.
            if (e.MoveNext())
            {
                if (e.Current is Point2d)
                {
                    AddPoints2D(points);
                }
                else
                {
                    AddPoints3D(points);
                }
            }
        }

        /// <summary>
        /// Create an indexed list of two-dimensional points from the three-dimensional <see cref="Vertices"/> of this instance.
        /// </summary>
        /// <returns>an indexed list of two-dimensional points.</returns>
        /// <remarks>
        /// The PointList2d is a reference-semantic type that can be used for creating rings using the triangle
        /// algoritms component.
        /// </remarks>
        public PointList2d Points2d()
        {
            PointList2d returnValue = new PointList2d();
            foreach (Point3d point3d in Vertices)
            {
                // Z values are dropped.
                returnValue.Add(new Point2d(point3d));
            }

            return returnValue;
        }

        /// <summary>
        /// Remove unnecessary points from the ring.
        /// </summary>
        /// <remarks>
        /// Removing unnecessary points includes the removal of adjacent duplicate points and 
        /// adjacent points that contribute nothing to the shape of the ring.
        /// </remarks>
        public void RemoveRedundantPoints()
        {
            Vertices.RemoveAdjacentDuplicatePoints();
            Vertices.RemoveAdjacentColinearPoints();
        }

        /// <summary>
        /// Check if a given point is inside the ring.
        /// </summary>
        /// <param name="point">The point to check against.</param>
        /// <returns>True if the point is inside the ring, otherwise false.</returns>
        /// <exception cref="InvalidOperationException">If any segments of the ring are not in the 3d plane defined by the vertices of the ring</exception>
        /// <remarks>
        /// The vertices must all be in the same plane, but that plane need not be aligned with the XY plane,
        /// and the test point does not have to be in the XY plane.
        /// </remarks>
        public bool IsPointInRing3D(Point3d point)
        {
            if (Vertices.AreCoPlanar() == false)
            {
                throw new InvalidOperationException(Resource.PointInRingNotInPlane);
            }

            if (IsPointOnRing(point))
            {
                return false;
            }

            // Three vertices are the least that can enclose a region.
            if (Vertices.Count < 3)
            {
                return false;
            }

            Vector3d ringPlaneDirection = Vertices[1] - Vertices[0];
            // This finds a direction lying in the ring's plane, from vertex 0 to the first vertex
            // that differs from it. Vertices A, A, B give B - A.
            for (int i = 2; ringPlaneDirection.IsZeroLength() && i < Vertices.Count; ringPlaneDirection = Vertices[i] - Vertices[0], i++) ;

            if (ringPlaneDirection.IsZeroLength())
            {
                // All vertices coincide, so there is no region to be inside.
                return false;
            }

            Line3d line = new Line3d(point, ringPlaneDirection);

            ArrayList points = IntersectWith(line);

            if (points == null)
            {
                return false;
            }

            // odd number of points ahead, point is inside the ring's boundary
            // even no. of points ahead, point is outside the ring's boundary
            ringPlaneDirection.Normalize();
            int counter = 0;

            foreach (Point3d p in points)
            {
                if (!Tolerance.IsNearZeroSquared(ringPlaneDirection.X))
                {
                    if (Tolerance.CompareDouble(p.X, point.X, Tolerance.ComparisonTolerance) > 0)
                    {
                        counter++;
                    }
                }
                else if (!Tolerance.IsNearZeroSquared(ringPlaneDirection.Y))
                {
                    if (Tolerance.CompareDouble(p.Y, point.Y, Tolerance.ComparisonTolerance) > 0)
                    {
                        counter++;
                    }
                }
                else if (Tolerance.CompareDouble(p.Z, point.Z, Tolerance.ComparisonTolerance) > 0)
                {
                    counter++;
                }
            }

            return (counter % 2) == 1;
        }
    }
}
