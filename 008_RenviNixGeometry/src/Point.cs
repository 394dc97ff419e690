using System;
using System.ComponentModel;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Minimal implementation of a two-dimensional point with public
    /// coordinates.
    /// </summary>
    /// <seealso cref="Line3d"/>
    /// <seealso cref="Plane"/>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [Serializable]
    public struct Point2d
    {
        /// <summary>
        /// Point2d is a struct, so assignment copies it. Setting X or Y through a copy leaves the
        /// original unchanged.
        /// </summary>
        private double _X, _Y;

        			/// <summary>
			/// Instantiates a copy of the given point.
			/// </summary>
      public Point2d(Point2d point)
      {
        // Copies the backing fields directly. Only the two coordinates make up the state.
        _X = point._X;
        _Y = point._Y;
      }

      /// <summary>
      /// Origin point at (0.0, 0.0).
      /// </summary>
      public static readonly Point2d Origin = new Point2d(0.0, 0.0);

        /// <summary>
        /// Instantiates a point at (x, y).
        /// </summary>
      public Point2d(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        /// <summary>
        /// Performs explicit conversion from Point2d to
        /// Point3d (Point2d => Point3d). The z member of
        /// the returned value is 0.0.
        /// </summary>
        /// <param name="point">The Point2d to convert.</param>
        /// <returns>A copy of the shallow structure converted to a Point3d.</returns>
        public static explicit operator Point3d(Point2d point)
        {
            // The explicit cast always gives z = 0.0. Going to Point3d and back therefore keeps X
            // and Y and loses any elevation.
            return new Point3d(point.X, point.Y, 0.0);
        }

     		/// <summary>
				/// Instantiates a point at (point.X, point.Y).
				/// point.Z is ignored.
				/// </summary>
      public Point2d(Point3d point)
        {
            // Any elevation in the source point is dropped here.
            _X = point.X;
            _Y = point.Y;
        }

      /// <summary>
      /// Sets the position.
      /// </summary>
      public void Set(double x, double y)
      {
          _X = x;
          _Y = y;
      }

      /// <summary>
      /// Gets or sets the x-coordinate of this Point2d.
      /// </summary>
      public double X
      {
          get
          {
              return _X;
          }

          set
          {
              _X = value;
          }
      }

      /// <summary>
      /// Gets or sets the y-coordinate of this Point2d.
      /// </summary>
      public double Y
      {
          get
          {
              return _Y;
          }

          set
          {
              _Y = value;
          }
      }

      /// <summary>
      /// Returns the plan distance from this point to <code>point</code>.
      /// </summary>
      public double DistanceTo(Point2d point)
      {
        // Planar Euclidean distance, taken as the length of the difference vector. a.DistanceTo(b)
        // equals b.DistanceTo(a).
        return (this - point).Length;
      }

        /// <summary>
        /// Returns the elevation along a three-dimensional profile of this
        /// planar point, presumed to be perpendicularly incident with a segment of the profile.
        /// </summary>
        /// <param name="profile">A three-dimensional profile in which to measure/evaluate the elevation at this point.</param>
        /// <param name="point">Receives the projected point.</param>
        public bool ProjectToProfile(Point3d[] profile, out Point3d point)
        {
          // Only null is checked here. An empty array still fails at profile[0] with an
          // IndexOutOfRangeException.
          if (profile == null)
            throw new ArgumentNullException("profile");

          bool bRVal = false;

          // The plan chord from the first to the last profile vertex. Perpendicularity is judged
          // against this chord, not against the individual segments.
          LineSeg2d profileSeg = new LineSeg2d((Point2d)profile[0],
                                               (Point2d)profile[profile.Length-1]);

          // The plan point nearest to this one on the chord. The elevation lookup below uses it,
          // not this point.
          Point2d closestPoint = profileSeg.ClosestPointTo(this);

          // Accepted in two cases: this point already lies on the chord, or the offset from the
          // chord meets it at a right angle. Any other point returns false. The near-zero test
          // comes first so that IsPerpendicularTo never gets a zero-length offset segment.
          if (Tolerance.IsNearZero(profileSeg.DistanceTo(this)) ||
                        profileSeg.IsPerpendicularTo(new LineSeg2d(closestPoint,this)))
          {
            // The lookup finds the actual profile segment whose plan projection holds the chord
            // point. A vertex shared by two segments resolves to the earlier segment.
            LineSeg3d seg3d = Point2d.SegmentAtPoint(closestPoint,profile);

            // If there's a point that matches up in the polyline
            // then seg3d will not be null. Otherwise, we have a profile definition error.
            if (seg3d == null)
              throw new InvalidOperationException(Resource.CantProjectProfile);

            // Plan copy of the 3d segment, so the distance and length below are measured in plan
            // and ignore the slope.
            LineSeg2d seg2d = new LineSeg2d(seg3d);

            double hR = seg3d.Start.Z;
            double hW = seg3d.End.Z;
            // Rise from the segment's start to its end. It is negative when the profile falls.
            double dH = hW - hR;

            // Never zero here, because SegmentAtPoint skips segments of zero plan length.
            double segLength = seg2d.Length;
            double deltaD = seg2d.Start.DistanceTo(closestPoint);

            double deltaH = 0.0;
            // At the segment start the ratio would be zero anyway. Skipping it keeps hJ exactly
            // equal to the start elevation.
            if (!Tolerance.IsNearZero(deltaD))
              deltaH = deltaD / segLength * dH;

            // Linear interpolation along the plan length. Example: start z 10, end z 14, plan
            // length 8, point 2 from the start: deltaH = 2 / 8 * 4 = 1, so hJ = 11.
            double hJ = hR + deltaH;

            // The result keeps the chord point's plan position, not this point's.
            point = new Point3d(closestPoint.X, closestPoint.Y, hJ);
            bRVal = true;
          }
          else
          {
            // On failure the out value is the default point (0, 0, 0). Callers must check the
            // return value rather than the point.
            point = new Point3d();
            bRVal = false;
          }

          return bRVal;
        }

        /// <summary>
        /// Returns the segment of the profile whose plan projection contains
        /// the given point, or null if there is none.
        /// </summary>
        internal static LineSeg3d SegmentAtPoint(Point2d point, Point3d[] profile)
        {
          // Stays null when no segment matches.
          LineSeg3d segment = null;

          if (profile == null)
            throw new ArgumentNullException("profile");

          // Walks consecutive vertex pairs. An empty or single-point profile never enters the loop
          // and returns null.
          for (int i = 0; i < profile.Length - 1; i++)
          {
            LineSeg2d planSeg = new LineSeg2d((Point2d)profile[i],
                                              (Point2d)profile[i + 1]);

            // Segments of zero plan length, such as vertical steps, are skipped. The length check
            // comes first so that IsOn is never reached for a degenerate segment.
            if (!Tolerance.IsNearZero(planSeg.Length) && planSeg.IsOn(point))
            {
              segment = new LineSeg3d(profile[i], profile[i + 1]);
              // The first match wins, so a point on a shared vertex gets the earlier segment.
              break;
            }
          }

          return segment;
        }

        /// <summary>
        /// Adds a vector to a point and returns the sum.
        /// 
        /// <para><code>pt3 = pt2 + vec</code> where <code>pt2</code>,
        /// <code>pt3</code> and <code>vec</code> define respectively
        /// the input point, the output point and the input vector.
        /// </para>
        /// </summary>
        /// <param name="rhs">The Vector2d to add (+ Vector2d).</param>
        /// <returns>The sum of Point2d and Vector2d.</returns>
        public Point2d Add(Vector2d rhs)
        {
            return this + rhs;
        }

        /// <summary>
        /// Returns the diffrence between two points.
        /// 
        /// <para><code>vec = pt - pt2</code> where <code>pt</code>,
        /// <code>pt2</code> and <code>vec</code> define respectively
        /// the first input point, the second input point and the output
        /// vector.
        /// </para>
        /// </summary>
        public static Vector2d operator -(Point2d lhs, Point2d rhs)
        {
            // The vector runs from rhs to lhs.
            Vector2d result = new Vector2d(lhs.X - rhs.X, lhs.Y - rhs.Y);
            return result;
        }

        /// <summary>
        /// Adds a vector to a point.
        /// 
        /// <para><code>pt3 = pt2 + vec</code> where <code>pt2</code>,
        /// <code>pt3</code> and <code>vec</code> define respectively
        /// the input point, the output point and the input vector.
        /// </para>
        /// </summary>
        public static Point2d operator +(Point2d lhs, Vector2d rhs)
        {
            // lhs is passed by value, so changing result leaves the caller's point untouched.
            Point2d result = lhs;
            result.X += rhs.X;
            result.Y += rhs.Y;
            return result;
        }

        /// <summary>
        /// Returns the difference of a point and a vector.
        /// 
        /// <para><code>pt3 = pt - vec</code> where <code>pt2</code>,
        /// <code>pt3</code> and <code>vec</code> define respectively
        /// the input point, the output point and the input vector.</para>
        /// </summary>
        /// <param name="rhs">The Vector2d to subtract (- Vector2d).</param>
        /// <returns>The difference of Point2d and Vector2d.</returns>
        public Point2d Subtract(Vector2d rhs)
        {
            return this - rhs;
        }

        /// <summary>
        /// Subtracts a vector from a point.
        /// 
        /// <para><code>pt3 = pt - vec</code> where <code>pt2</code>,
        /// <code>pt3</code> and <code>vec</code> define respectively
        /// the input point, the output point and the input vector.</para>
        /// </summary>
        public static Point2d operator -(Point2d lhs, Vector2d rhs)
        {
            // Works on a copy, as the addition operator does.
            Point2d result = lhs;
            result.X -= rhs.X;
            result.Y -= rhs.Y;
            return result;
        }

        /// <summary>
        /// Returns true if and only if the left and right points have the
        /// same position.
        /// </summary>
        public static bool operator ==(Point2d lhs, Point2d rhs)
        {
            // Equality is tolerance-based through IsZeroLength, not exact. Two points can each
            // equal a third without equalling each other.
            return (lhs - rhs).IsZeroLength();
        }

      	/// <summary>
      	/// Returns true if and only the argument, converted on demand to
      	/// a point, is equal to this point.
      	/// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any non-null argument that is not a Point2d is not equal to this point.
            if (!(obj is Point2d))
            {
                return false;
            }

            Point2d u = (Point2d)obj;
            return (this == u);
        }

        public override int GetHashCode()
        {
            // Hashes the coordinate sum. Points such as (1, 2) and (2, 1) share a hash.
            return (_X + _Y).GetHashCode();
        }

        /// <summary>
        /// Returns true iff the left and right points differ.
        /// </summary>
        public static bool operator !=(Point2d lhs, Point2d rhs)
        {
            return !(lhs == rhs);
        }

      /// <summary>
      /// Returns a string representation of this Point2d.
      /// </summary>
      public override string ToString()
      {
          // Always three decimals. The separator follows the current culture.
          return String.Format("({0:0.000}, {1:0.000})", X, Y);
      }

      /// <summary>
      /// Returns the Angle of the ray between the origin and this point.
      /// </summary>
      public Angle Angle
      {
          get
          {
              // Angle of the position vector from the origin.
              return new Angle(X, Y);
          }
      }

      /// <summary>
      /// Returns the angle from this point to <paramref name="point"/>,
      /// defined in the positive angular domain.
      /// </summary>
      /// <param name="point">The other point.</param>
      public Angle AngleTo(Point2d point)
      {
          // Coincident points, judged within tolerance, have no direction, so the method throws.
          if (this == point)
          {
              throw new InvalidOperationException("Distinct points required.");
          }

          // The direction from this point toward the argument, mapped to the positive angular
          // domain.
          return new Angle(point.X - X, point.Y - Y).ToPositive;
      }

      /// <summary>
      /// Returns a new point computed by moving <paramref name="distance"/> on the given
      /// <paramref name="angle"/> from this point.
      /// </summary>
      public Point2d MovePolar(double distance,
                               Angle angle)
      {
          // Example: from (1, 1) with distance 2 at 90 degrees, the result is (1, 3). A negative
          // distance moves the opposite way.
          return new Point2d(this.X + distance * angle.Cos,
                             this.Y + distance * angle.Sin);
      }
    } /* struct Point2d */



    /// <summary>
    /// Represents a structure that implements a basic interface for
    /// analytic geometry.
    /// 
    /// <para>LinearEntity2d defines an infinite line via
    /// PointOnLine() and Direction(). Member functions of the
    /// inherited classes Line2d and LineSeg2d may reference these
    /// functions.</para>
    /// </summary>
    public abstract class LinearEntity2d
    {
        /// <summary>
        /// Returns the fixed parameter direction vector.
        /// </summary>
        public abstract Vector2d Direction();

        /// <summary>
        /// Returns a fixed point on the line.
        /// </summary>
        public abstract Point2d PointOnLine();

        /// <summary>
        /// Returns the fixed parameter point at parameterOfPoint.
        /// </summary>
        /// <param name="parameterOfPoint">Advance this along the ray.</param>
        public Point2d PointOnLine(double parameterOfPoint)
        {
            // Parameter 0 gives PointOnLine(). ClosestPointTo treats PointOnLine() + Direction()
            // as a segment's far end, so for a segment that end sits at parameter 1.
            return this.PointOnLine() + parameterOfPoint * Direction();
        }

        /// <summary>
        /// Returns true if and only if this is a finite segment.
        /// </summary>
        public abstract bool IsSegment();

        /// <summary>
        /// Translates this by a given vector so that
        /// <code>m2 = m1 + vec</code>.
        /// </summary>
        public abstract void TranslateBy(Vector2d vector);

        /// <summary>
        /// Returns the closest point on this to <paramref name="point"/>.
        /// </summary>
        public virtual Point2d ClosestPointTo(Point2d point)
        {
            // A zero direction defines no line, so every query below throws for it.
            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
            }

            // Offset from the base point to the query point. It is projected onto
            // Direction().Normal().
            Vector2d w = point - PointOnLine();
            Vector2d unitDirection = Direction().Normal();
            double lenW = w.DotProduct(unitDirection);

            // For a segment, a projection that falls before the base point is clamped to the base
            // point.
            if (IsSegment() && lenW < 0.0)
            {
                return PointOnLine();
            }

            if (IsSegment())
            {
                // A projection past Direction().Length is clamped to the far end, PointOnLine() +
                // Direction().
                if (lenW > Direction().Length)
                {
                    return PointOnLine() + Direction();
                }
            }

            // Infinite lines, and segment projections inside the range, return the projected foot.
            return PointOnLine() + lenW * unitDirection;
        }

        /// <summary>
        /// Returns the distance from this linear entity in the plane to
        /// the given point.
        /// </summary>
        public virtual double DistanceTo(Point2d point)
        {
            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
            }

            // Because this goes through ClosestPointTo, a segment measures to its nearest endpoint
            // when the foot falls outside it.
            return point.DistanceTo(ClosestPointTo(point));
        }

        /// <summary>
        /// Returns true if and only if the given point is on this
        /// linear entity within tolerance.
        /// </summary>
        /// <seealso cref="Tolerance.IsNearZero"/>
        /// <param name="point">The point to test.</param>
        /// <returns>True if on or false if not on.</returns>
        public virtual bool IsOn(Point2d point)
        {
            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
            }

            // "On" means within Tolerance.IsNearZero of the entity, with segment extents respected
            // through DistanceTo.
            return Tolerance.IsNearZero(DistanceTo(point));
        }

        /// <summary>
        /// Returns true if and only if this line is parallel to the given line.
        /// <para>Parallel means the lines are pointing in the same direction.</para>
        /// </summary>
        /// <param name="line">The line to test.</param>
        public virtual bool IsParallelTo(LinearEntity2d line)
        {
            // The argument is checked first, then this entity, then the argument's direction. Each
            // failure raises its own exception type.
            if (line == null)
                throw new ArgumentNullException("line");

            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }

            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }

            // Only the directions are compared, so separated parallel lines still return true.
            return Direction().IsParallelTo(line.Direction());
        }

        /// <summary>
        /// Returns true if and only if this line is perpendicular with (has a right angle to) the given line.
        /// </summary>
        /// <param name="line">The line to test.</param>
        public virtual bool IsPerpendicularTo(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }

            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }

            // Only the directions are compared. The entities need not touch.
            return Direction().IsPerpendicularTo(line.Direction());
        }

        /// <summary>
        /// Returns true iff this line is collinear with (has the same direction
        /// as) the given line AND if the points defining each line are on the
        /// other line.
        /// 
        /// <para>This method is more expensive than IsParallelTo().</para>
        /// </summary>
        /// <param name="line">The line to test.</param>
        public virtual bool IsColinearWith(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }

            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }

            // The test runs against this entity's infinite line, so a segment's extent does not
            // limit the result. Two disjoint segments on one line count as collinear.
            if (InfiniteLine().IsOn(line.PointOnLine()))
            {
                return Direction().IsParallelTo(line.Direction());
            }
            return false;
        }

        public virtual Line2d InfiniteLine()
        {
            // Keeps the base point and direction but drops segment bounds.
            return new Line2d(PointOnLine(), Direction());
        }

        /// <summary>
        /// Returns the parameter of the infinite line at the given point (the
        /// scalar multiple of this.direction() that moves PointOnLine() to the
        /// given point).
        /// <para><code>line.parameterOf(line.pointOnLine()) = 0.0</code></para>
        /// </summary>
        public double ParameterOf(Point2d point)
        {
            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }

            // Offset from the base point, projected onto Direction().Normal() and then divided by
            // the direction length.
            Vector2d v = point - PointOnLine();
            Vector2d normal = Direction().Normal();
            double rawParameter = v.DotProduct(normal);

            // The result is in units of Direction(), not of distance.
            return rawParameter / Direction().Length;
        }
        /// <summary>
        /// Returns the closest distance between this structure and line.
        /// </summary>
        public double DistanceTo(LinearEntity2d line)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }
            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }

            Point2d intersection;
            // IntersectWith requires the point to lie on both entities, so segments must really
            // touch to give zero.
            if (IntersectWith(line, out intersection))
            {
                return 0.0;
            }

            bool segThis = IsSegment();
            bool segCall = line.IsSegment();

            bool bothSegs = false;

            Line2d infThis = InfiniteLine();
            Line2d infCall = line.InfiniteLine();

            // If either entity is infinite, the parallel distance is the distance from a point of
            // one line to the other infinite line. Only two parallel segments fall through.
            if (infThis.IsParallelTo(infCall))
            {
                if (!segThis)
                    return infThis.DistanceTo(infCall.PointOnLine());
                else if (!segCall)
                    return infCall.DistanceTo(infThis.PointOnLine());
                else
                    bothSegs = true;
            }

            // The code below finds the parameters s and t of the mutually closest points on the
            // two infinite lines.
            Point2d k = infThis.PointOnLine();
            Vector2d j = infThis.Direction();

            Point2d l = infCall.PointOnLine();
            Vector2d m = infCall.Direction();

            Vector2d r = k - l;
            // This is zero only for parallel lines. Those reach this point only as two parallel
            // segments, whose branch below ignores s and t.
            double denom = j.DotProduct(j) * m.DotProduct(m) - j.DotProduct(m) * j.DotProduct(m);
            double s = (j.DotProduct(m) * m.DotProduct(r) - m.DotProduct(m) * j.DotProduct(r)) / denom;
            double t = (j.DotProduct(j) * m.DotProduct(r) - j.DotProduct(m) * j.DotProduct(r)) / denom;

            Point2d p = new Point2d();
            Point2d q = new Point2d();

            Point2d p2 = new Point2d();
            Point2d q2 = new Point2d();

            bool intParam = false;
            bool intCall = false;
            // Parallel segments compare all four endpoints against the other segment.
            if (bothSegs)
            {
                LineSeg2d segt = (LineSeg2d)this;
                LineSeg2d segc = (LineSeg2d)line;
                p = segt.Start;
                p2 = segt.End;
                q = segc.Start;
                q2 = segc.End;
            }
            else
            {
                if (segThis)
                {
                    LineSeg2d seg = (LineSeg2d)this;
                    // A closest parameter outside [0, 1] on this segment is clamped to the nearer
                    // endpoint. An interior value marks the closest point as inside.
                    if (s <= 0.0)
                        p = seg.Start;
                    else if (s >= 1.0)
                        p = seg.End;
                    else
                        intParam = true;
                }
                else
                {
                    intParam = true;
                }

                if (segCall)
                {
                    LineSeg2d seg = (LineSeg2d)line;
                    // The same clamping applies to the argument's parameter t.
                    if (t <= 0.0)
                        q = seg.Start;
                    else if (t >= 1.0)
                        q = seg.End;
                    else
                        intCall = true;
                }
                else
                {
                    intCall = true;
                }
            }
            double returnVal = 0D;

            // The branch order matters. An interior point on this entity is tested first, and
            // measures this entity to the clamped endpoint q of the argument.
            if (intParam)
            {
                returnVal = DistanceTo(q);
            }
            else if (intCall)
            {
                // Here this entity was clamped, so the argument is measured to this entity's
                // endpoint p.
                returnVal = line.DistanceTo(p);
            }
            else if (bothSegs)
            {
                // Both segments are parallel, so the result is the smallest of the four
                // endpoint-to-segment distances.
                returnVal = Math.Min(Math.Min(line.DistanceTo(p), line.DistanceTo(p2)), Math.Min(DistanceTo(q), DistanceTo(q2)));
            }
            else
            {
                // Both parameters were clamped, so each clamped endpoint is measured to the other
                // entity and the smaller value is taken.
                returnVal = Math.Min(DistanceTo(q), line.DistanceTo(p));
            }

            return returnVal;
        }

        /// <summary>
        /// Returns any point of intersection between two line(s)in 2space.
        /// </summary>
        public bool IntersectWith(LinearEntity2d line, out Point2d point)
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (Direction().IsZeroLength())
            {
                throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
            }

            if (line.Direction().IsZeroLength())
            {
                throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }

            // When the method returns false, the out point is the origin and means nothing.
            point = Point2d.Origin;

            // Parallel or collinear entities never report an intersection, even when they overlap.
            if (IsParallelTo(line))
            {
                return false;
            }

            double denom;
            double w1, w2;
            // The 2d cross product, which is a scalar. It is nonzero here because parallel
            // directions have already been rejected.
            denom = Direction().CrossProduct(line.Direction());
            w1 = (line.PointOnLine() - PointOnLine()).CrossProduct(line.Direction());
            // This fixed 0.0001 threshold is separate from Tolerance. Below it, the argument's
            // base point is treated as lying on this entity's line.
            if (Math.Abs(w1) < .0001)
            {
                point = PointOnLine();
            }
            else
            {
                w2 = w1 / denom;
                // Moves along this entity's direction by the ratio of the two cross products.
                point = (PointOnLine() + w2 * Direction());
            }

            // The point from the infinite lines must lie on both entities within tolerance. If it
            // does not, false is returned even though point holds the candidate.
            if (this.IsOn(point) && line.IsOn(point))
            {
                return true;
            }
            return false;
        }
    } /* abstract class LinearEntity2d */
}
