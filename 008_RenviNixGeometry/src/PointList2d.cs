/*
 * Treats an ordered list of 2D points as an open polyline: Segments joins each point to the next
 * without closing back to the first, and most queries build on it. Normalise chains the cleanup
 * steps, removing near-duplicate and collinear points, orienting the chain by its end X values and
 * then testing for self-intersection. SegmentAtOffset and PointAtOffset find the segment spanning
 * a given X and the point on it, while Pitch, IsHorizontal and IsVertical classify a segment's
 * slope. Equality and hashing compare the points as a sequence.
 */
using System;
using System.Collections.Generic;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
    public class PointList2d : List<Point2d>
    {
        public PointList2d()
            : base()
        {
        }

        public PointList2d(IEnumerable<Point2d> enumerable)
            : base(enumerable)
        {
        }

        public PointList2d(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Two lists are equal only when they have the same count and the same point at each index
        /// under Point2d's != operator; order matters, and a null or non-PointList2d argument gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            if(obj != null)
            {
                PointList2d plist = obj as PointList2d;

                if (plist != null && this.Count == plist.Count)
                {
                    isEqual = true;

                    for (int pIdx = 0; pIdx < this.Count; pIdx++)
                    {
                        if (this.At(pIdx) != plist.At(pIdx))
                        {
                            isEqual = false;

                            break;
                        }
                    }
                }
            }
            
            return isEqual;
        }

        /// <summary>
        /// Sums the point hashes plus the count, so lists that are equal here always hash alike;
        /// the sum ignores order, so reordered lists also collide.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            foreach(Point2d pt in this)
            {
                hashCode += pt.GetHashCode();
            }

            return hashCode + this.Count; 
        }

        public void AddPoints(params Point2d[] values)
        {
            foreach (Point2d p in values)
            {
                this.Add(p);
            }
        }

        /// <summary>
        /// Assumes that we are moving to the right with every step
        /// </summary>
        public void OrderLeftToRight()
        {
            // Only the two end points are compared: the list is reversed when the first X exceeds
            // the last beyond tolerance, and the points between are neither checked nor sorted.
            // For example, X values 5, 2, 7 are left as they are because 5 is not greater than 7.
            if (this.Count >= 2)
            {
                Point2d point1 = this.FirstPoint;
                Point2d point2 = this.LastPoint;

                if (Tolerance.Compare(point1.X, point2.X) > 0)
                {
                    // If the first point is larger we have a problem
                    // so simply reverse the order
                    this.Reverse();
                }
            }
        }

        public void OrderRightToLeft()
        {
            // Forces left-to-right first so the following reversal puts the larger end X at the
            // front; a list whose end X values are equal within tolerance is simply reversed.
            this.OrderLeftToRight();
            this.Reverse();
        }

        /// <summary>
        /// Removes any duplicate points that lie within Tolerance from each other
        /// </summary>
        public void RemoveDuplicatePoints()
        {
            List<int> indicesToRemove = new List<int>();

            // Each point is compared with every later one, and a point with any later
            // near-duplicate is marked, so the last of a group survives: [A, B, A'] with A' within
            // tolerance of A becomes [B, A']. The break keeps each index from being marked twice.
            for (int i = 0; i < Count - 1; i++)
            {
                for (int j = i + 1; j < Count; j++)
                {
                    Point2d point1 = this[i];
                    Point2d point2 = this[j];

                    if (Tolerance.IsNearZero(point1.DistanceTo(point2)))
                    {
                        indicesToRemove.Add(i);

                        break;
                    }
                }
            }

            // Remove in reverse order so the indices do not become invalidated
            for (int i = indicesToRemove.Count - 1; i >= 0; i--)
            {
                RemoveAt(indicesToRemove[i]);
            }
        }

        /// <summary>
        /// Removes points that are collinear from the list of points
        /// </summary>
        public void RemoveInlinePoints()
        {
            // All decisions use the unmodified list, so each interior point is judged against its
            // original neighbours; a run such as (0,0), (1,0), (2,0), (3,0) loses both middle
            // points and becomes (0,0), (3,0).
            List<int> indicesToRemove = new List<int>();

            // No need to consider the end points
            for (int i = 1; i < Count - 1; i++)
            {
                Point2d point1 = this[i - 1];
                Point2d point2 = this[i];
                Point2d point3 = this[i + 1];

                LineSeg2d testLine = new LineSeg2d(point1, point3);

                if (testLine.IsOn(point2))
                {
                    indicesToRemove.Add(i);
                }
            }

            // Remove in reverse order so the indices do not become invalidated
            for (int i = indicesToRemove.Count - 1; i >= 0; i--)
            {
                RemoveAt(indicesToRemove[i]);
            }
        }

        /// <summary>
        /// FirstPoint and LastPoint go through the list indexer, so on an empty list they throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Point2d FirstPoint
        {
            get
            {
                return this[0];
            }
        }

        public Point2d LastPoint
        {
            get
            {
                return this[this.Count-1];
            }
        }

        public Point2d At(int index)
        {
            return this[index];
        }

        public bool IsSymmetrical()
        {
            bool symmetrical = true;

            // Segment k of this list is paired with segment k of the reversed copy, and the two
            // must mirror across a vertical axis: equal Y components and opposite X components.
            // For (0,0), (1,1), (2,0) the directions (1,1), (1,-1) pair with (-1,1), (-1,-1), so
            // the list is symmetrical; lists with fewer than two points have no segments and
            // report true.
            PointList2d plist = new PointList2d(this);
            plist.Reverse();

            List<LineSeg2d> leftSegments = this.Segments;
            List<LineSeg2d> rightSegments = plist.Segments;

            for (int segIdx = 0; segIdx < leftSegments.Count; segIdx++)
            {
                LineSeg2d leftSeg = leftSegments[segIdx];
                LineSeg2d rightSeg = rightSegments[segIdx];

                Vector2d leftVec = leftSeg.Direction();
                Vector2d rightVec = rightSeg.Direction();

                if (Tolerance.Compare(leftVec.Y, rightVec.Y) != 0 || Tolerance.Compare(leftVec.X, -rightVec.X) != 0)
                {
                    symmetrical = false;
                    break;
                }
            }

            return symmetrical;
        }

        public bool IsSelfIntersecting()
        {
            bool selfIntersecting = false;

            // Adjacent segments share an end point, so j starts at i + 2; the first and last
            // segments of the open chain are not neighbours and are tested. The loop keeps running
            // after a hit, but the result only says whether any pair intersects.
            List<LineSeg2d> segments = this.Segments;

            for (int i = 0; i < segments.Count; i++)
            {
                LineSeg2d segment = segments[i];

                for (int j = i + 2; j < segments.Count; j++)
                {
                    LineSeg2d segment2 = segments[j];

                    Point2d p;
                    if (segment.IntersectWith(segment2, out p))
                    {
                        selfIntersecting = true;
                    }
                }
            }

            return selfIntersecting;
        }

        public List<LineSeg2d> Segments
        {
            get
            {
                // A new list is built on every access, with Count - 1 segments and no closing
                // segment; fewer than two points give an empty list.
                List<LineSeg2d> segments = new List<LineSeg2d>();

                for (int i = 0; i < this.Count - 1; i++)
                {
                    segments.Add(new LineSeg2d(this[i], this[i + 1]));
                }

                return segments;
            }
        }

        public int SegmentAtOffset(double offset, bool returnFirstSegment, out LineSeg2d segment)
        {
            int segmentIndex = -1;
            segment = null;

            List<LineSeg2d> segments = this.Segments;

            for (int i = 0; i < segments.Count; i++)
            {
                LineSeg2d currentSegment = segments[i];

                // A segment is skipped only when the offset lies outside its X range in both
                // orientations, so segments running right to left match too and their ends count
                // within tolerance. At a vertex shared by segments 0 and 1, returnFirstSegment
                // picks 0 while false keeps the last match, 1; no match returns -1 and a null
                // segment.
                if ((Tolerance.Compare(offset, currentSegment.Start.X) < 0
                    || Tolerance.Compare(offset, currentSegment.End.X) > 0)
                    &&
                    (Tolerance.Compare(offset, currentSegment.Start.X) > 0
                    || Tolerance.Compare(offset, currentSegment.End.X) < 0))
                {
                    continue;
                }

                segmentIndex = i;
                segment = currentSegment;

                if (returnFirstSegment == true)
                {
                    break;
                }
            }

            return segmentIndex;
        }

        public bool Normalise(bool leftToRight)
        {
            // Clean up the points a bit
            RemoveDuplicatePoints();
            RemoveInlinePoints();

            if (leftToRight)
            {
                OrderLeftToRight();
            }
            else
            {
                OrderRightToLeft();
            }

            return this.IsSelfIntersecting();
        }

        public double Pitch(int segmentIndex)
        {
            if (this.Segments.Count == 0)
            {
                return 0.0d;
            }

            // segmentIndex is not range-checked here, so an index past the last segment throws
            // from the list indexer; Segments is also rebuilt by each of the two accesses.
            LineSeg2d segment = this.Segments[segmentIndex];

            Vector2d direction = new Vector2d(segment.End.X - segment.Start.X, segment.End.Y - segment.Start.Y);
            double pitch = Vector2d.XAxis.AngleTo(direction);

            // The sign comes from the Y change, so a segment falling by more than tolerance gets a
            // negative pitch while a rising or level one keeps the angle from AngleTo.
            if (Tolerance.Compare(segment.End.Y - segment.Start.Y, 0.0d) < 0)
            {
                pitch *= -1.0d;
            }

            return pitch;
        }

        public bool IsHorizontal(int segmentIndex)
        {
            return IsHorizontal(Pitch(segmentIndex));
        }

        public bool IsVertical(int segmentIndex)
        {
            return IsVertical(Pitch(segmentIndex));
        }

        public static bool IsHorizontal(double pitch)
        {
            bool isHorizontal = true;

            // A pitch counts as horizontal when it matches 0, Degrees180 or -Degrees180 within
            // tolerance, which covers level segments running in either direction.
            if (Tolerance.Compare(pitch, 0.0d) != 0
               && Tolerance.Compare(pitch, Angle.Degrees180) != 0
               && Tolerance.Compare(pitch, -Angle.Degrees180) != 0)
            {
                isHorizontal = false;
            }

            return isHorizontal;
        }

        public static bool IsVertical(double pitch)
        {
            bool isVertical = true;

            // Vertical means matching Degrees90 or -Degrees90 within tolerance, that is, a segment
            // running straight up or straight down.
            if (Tolerance.Compare(pitch, Angle.Degrees90) != 0
               && Tolerance.Compare(pitch, -Angle.Degrees90) != 0)
            {
                isVertical = false;
            }

            return isVertical;
        }

        /// <summary>
        /// Transform these points using the given transformation matrix
        /// </summary>
        /// <param name="transform"></param>
        public void TransformBy(TransformationMatrix transform)
        {
            if(transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            for (int i = 0; i < this.Count; i++)
            {
                // Each point is lifted to a Point3d so the TransformationMatrix can be applied,
                // then converted back to a Point2d in the same slot.
                Point3d transformPoint = new Point3d(this[i]);

                transformPoint.TransformBy(transform);

                this[i] = new Point2d(transformPoint);
            }
        }

        public void TranslateBy(Vector2d vector)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // No need for a temp variable since elements are value types
                this[i] = new Point2d(this[i].X + vector.X, this[i].Y + vector.Y);
            }
        }

        public bool PointAtOffset(double offset, bool returnPointOfFirstSegment, out Point2d point)
        {
            LineSeg2d segment;

            // The segment covering the offset in X is chosen first, then its infinite line is
            // intersected with the vertical line through X = offset, so a found point has X equal
            // to offset. With no segment or no intersection the method returns false and
            // Point2d.Origin.
            int segmentIndex = this.SegmentAtOffset(offset, returnPointOfFirstSegment, out segment);

            if (segmentIndex >= 0)
            {
                Point2d result;
                Line2d line1 = new Line2d(new Point2d(offset, 0.0d), Vector2d.YAxis);
                Line2d line2 = new Line2d(segment.Start, segment.End);

                if(line2.IntersectWith(line1, out result))
                {
                    point = result;
                    return true;
                }
            }

            point = Point2d.Origin;
            return false;
        }

        public int FindClosestPoint(Point2d point)
        {
            int index = -1;

            if (this.Count > 0)
            {
                index = 0;

                double distance = point.DistanceTo(this[0]);

                for (int verdex = 1; verdex < this.Count; verdex++)
                {
                    double distance2 = point.DistanceTo(this[verdex]);

                    // A later point replaces the current best only when it is closer beyond
                    // tolerance, so ties keep the earliest index; an empty list gives -1.
                    if (Tolerance.Compare(distance2, distance) < 0)
                    {
                        index = verdex;
                        distance = distance2;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Gets the max X coordinate of points in the array.
        /// </summary>
        public double getXMax()
        {
            // Each of the four extreme-value getters throws InvalidOperationException on an empty
            // list rather than returning a default.
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }

            double val = this[0].X;

            for (int i = 1; i < this.Count; ++i)
            {
                val = Math.Max(val, this[i].X);
            }

            return val;
        }

        /// <summary>
        /// Gets the max Y coordinate of points in the array.
        /// </summary>
        public double getYMax()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }

            double val = this[0].Y;

            for (int i = 1; i < this.Count; ++i)
            {
                val = Math.Max(val, this[i].Y);
            }

            return val;
        }

        /// <summary>
        /// Gets the min X coordinate of points in the array.
        /// </summary>
        public double getXMin()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }

            double val = this[0].X;

            for (int i = 1; i < this.Count; ++i)
            {
                val = Math.Min(val, this[i].X);
            }

            return val;
        }

        /// <summary>
        /// Gets the min Y coordinate of points in the array.
        /// </summary>
        public double getYMin()
        {
            if (this.Count == 0)
            {
                throw new InvalidOperationException("Count");
            }

            double val = this[0].Y;

            for (int i = 1; i < this.Count; ++i)
            {
                val = Math.Min(val, this[i].Y);
            }

            return val;
        }

        public IEnumerable<Point2d>  Intersections(Line2d line)
        {
            int idx = 0;

            // The method is an iterator, so no segment is tested until the result is enumerated,
            // and Count is read afresh on each step; each segment joins consecutive points, and an
            // intersection is yielded as soon as it is found.
            while (idx < this.Count - 1)
            {
                LineSeg2d seg = new LineSeg2d(this[idx], this[idx + 1]);

                Point2d pt;

                if (seg.IntersectWith(line, out pt))
                {
                    yield return pt;
                }

                ++idx;
            }
        }
    }
}
