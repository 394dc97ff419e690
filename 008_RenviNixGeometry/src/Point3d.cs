using System;
using System.ComponentModel;
using System.Threading;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Minimal implementation of a three-dimensional point.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [Serializable]
    public struct Point3d
    {
        /// <summary>
        /// Point3d is a struct with value copy semantics, the same as Point2d.
        /// </summary>
        private double _X, _Y, _Z;

        /// <summary>
        /// Origin point at (0.0, 0.0, 0.0).
        /// </summary>
        public static readonly Point3d Origin = new Point3d(0.0, 0.0, 0.0);

        /// <summary>
        /// Instantiates a copy of the given point at (point.X, point.Y, point.Z).
        /// </summary>
        public Point3d(Point3d point)
        {
            _X = point._X;
            _Y = point._Y;
            _Z = point._Z;
        }

        /// <summary>
        /// Instantiates a point at (x, y, z).
        /// </summary>
        public Point3d(double x, double y, double z)
        {
            _X = x;
            _Y = y;
            _Z = z;
        }

        /// <summary>
        /// Instantiates a three-dimensional point from a planar point set to
        /// z = 0.
        /// </summary>
        public Point3d(Point2d point)
        {
            _X = point.X;
            _Y = point.Y;
            // A plan point is placed at zero elevation.
            _Z = 0.0;
        }

        /// <summary>
        /// Performs explicit conversion from Point3d to
        /// Point2d (Point3d => Point2d). The z member of
        /// the input value is ignored.
        /// </summary>
        /// <param name="point">The Point3d to convert.</param>
        /// <returns>A copy of the shallow structure converted to a Point2d.</returns>
        public static explicit operator Point2d(Point3d point)
        {
            // The explicit cast drops Z.
            return new Point2d(point.X, point.Y);
        }

      /// <summary>
      /// Sets the position.
      /// </summary>
      public void Set(double x, double y, double z)
      {
          _X = x;
          _Y = y;
          _Z = z;
      }

        /// <summary>
        /// Instantiates a three-dimensional point from a planar point
        /// and a z-value.
        /// </summary>
        public Point3d(Point2d point, double z)
        {
            _X = point.X;
            _Y = point.Y;
            // Keeps the plan position and sets the given elevation.
            _Z = z;
        }


      /// <summary>
      /// Gets or sets X coordinate of this Point3d.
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
      /// Gets or sets the y-coordinate of this Point3d.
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
      /// Gets or sets the z-coordinate of this Point3d.
      /// </summary>
      public double Z
      {
          get
          {
              return _Z;
          }

          set
          {
              _Z = value;
          }
      }

        /// <summary>
        /// Sets this point at the given distance from basePoint in the
        /// direction of otherPoint.
        /// </summary>
        public void SetAtDistance( Point3d basePoint, Point3d otherPoint, double distance)
        {
            // Example: base (0, 0, 0), other (3, 4, 0), distance 10. The unit vector is (0.6, 0.8,
            // 0), so the point becomes (6, 8, 0).
            Vector3d v = otherPoint - basePoint;
            v.Normalize();
            // Assigning to this replaces all three coordinates at once.
            this = basePoint + v * distance;
        }

        /// <summary>
        /// Transforms this by the given transformation matrix:
        /// <code>transform * this = this</code>.
        /// </summary>
        /// <param name="transform">The transformation matrix.</param>
        public void TransformBy( TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            // The new coordinates are built in locals because every row reads the original _X, _Y
            // and _Z. Writing _X first would corrupt y and z.
            double x = transform[0, 0] * _X +
                       transform[0, 1] * _Y +
                       transform[0, 2] * _Z +
                       transform[0, 3];

            double y = transform[1, 0] * _X +
                       transform[1, 1] * _Y +
                       transform[1, 2] * _Z +
                       transform[1, 3];

            double z = transform[2, 0] * _X +
                       transform[2, 1] * _Y +
                       transform[2, 2] * _Z +
                       transform[2, 3];

            // Only rows 0 to 2 are used. The bottom row is never read, so the transform acts as an
            // affine map.
            _X = x;
            _Y = y;
            _Z = z;
        }

        /// <summary>
        /// Computes the distance between this and point.
        /// 
        /// <para><code>this.distanceTo(point) = point.distanceTo(this)</code></para>
        /// </summary>
        public double DistanceTo(Point3d point)
        {
            return (this - point).Length;
        }

        /// <summary>
        /// Computes the square of the distance between this and point.  This
        /// function is faster than distanceTo() since it does not require
        /// taking a squareroot.
        /// </summary>
        public double DistanceToSquared(Point3d point)
        {
            double dx = point.X-_X;
            double dy = point.Y-_Y;
            double dz = point.Z-_Z;

            // Compare against squared thresholds, such as 0.25 for a distance of 0.5. This avoids
            // the square root.
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>
        /// Computes the square of the distance between this and point on the
        /// X-Y plane.
        /// </summary>
        /// <param name="point">The point to use for finding the distance.</param>
        /// <returns>The square of the distance.</returns>
        public double PlanDistanceToSquared(Point3d point)
        {
            double dx = point.X - _X;
            double dy = point.Y - _Y;
            // Z is ignored on both points, so this is the squared plan distance.
            return dx*dx + dy*dy;
        }

        /// <summary>
        /// Computes the square of the distance between this and a point on the
        /// X-Y plane.
        /// </summary>
        /// <param name="point">The point to use for finding the distance.</param>
        /// <returns>The square of the distance.</returns>
        public double PlanDistanceToSquared(Point2d point)
        {
            double dx = point.X - _X;
            double dy = point.Y - _Y;
            // The Point2d overload gives the same result as passing a Point3d with any Z.
            return dx*dx + dy*dy;
        }

        /// <summary>
        /// Returns the difference between two points.
        /// 
        /// <para><code>vec = pt - pt2</code> where <code>pt</code>,
        /// <code>pt2</code> and <code>vec</code> define respectively
        /// the first input point, the second input point and the output
        /// vector.
        /// </para>
        /// </summary>
        /// <returns>A vector from the first point to the second point.</returns>
        public static Vector3d operator -(Point3d lhs, Point3d rhs)
        {
            // The vector runs from rhs to lhs, component by component.
            Vector3d result = new Vector3d(
                lhs.X - rhs.X,
                lhs.Y - rhs.Y,
                lhs.Z - rhs.Z);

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
        /// <param name="lhs">The Point3d to add  (Point3d + ).</param>
        /// <param name="rhs">The Vector3d to add (+ Vector3d).</param>
        /// <returns>The sum of Point3d and Vector3d.</returns>
        public static Point3d operator +(Point3d lhs, Vector3d rhs)
        {
            // Works on a copy of lhs, so the caller's point is unchanged.
            Point3d result = lhs;
            result.X += rhs.X;
            result.Y += rhs.Y;
            result.Z += rhs.Z;
            return result;
        }

        /// <summary>
        /// Equivalent to the addition operator (point + vector).
        /// </summary>
        /// <param name="rhs">The Vector3d to add (Point3d + ).</param>
        /// <returns>The sum of Point3d and Vector3d.</returns>
        public Point3d Add(Vector3d rhs)
        {
            return this + rhs;
        }

        /// <summary>
        /// Subtracts a vector from a point.
        /// 
        /// <para><code>pt3 = pt - vec</code> where <code>pt2</code>,
        /// <code>pt3</code> and <code>vec</code> define respectively
        /// the input point, the output point and the input vector.</para>
        /// </summary>
        public static Point3d operator -( Point3d lhs, Vector3d rhs)
        {
            // Works on a copy, as the addition operator does.
            Point3d result = lhs;
            result.X -= rhs.X;
            result.Y -= rhs.Y;
            result.Z -= rhs.Z;
            return result;
        }

        /// <summary>
        /// Equivalent to the subtraction operator (pt - vec).
        /// </summary>
        /// <param name="rhs">The Vector3d to subtract (Point3d - ).</param>
        /// <returns>The difference of Point3d and Vector3d.</returns>
        public Point3d Subtract(Vector3d rhs)
        {
            return this - rhs;
        }

        /// <summary>
        /// Returns true iff the left and right points have the same
        /// position.
        /// </summary>
        public static bool operator ==(Point3d lhs, Point3d rhs)
        {
            // Tolerance-based through IsZeroLength, so equality is not transitive.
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
            // A non-null argument of another type is not equal to this point.
            if (!(obj is Point3d))
            {
                return false;
            }

            Point3d u = (Point3d)obj;
            return (this == u);
        }

        public override int GetHashCode()
        {
            // Hashes the coordinate sum, so permuted coordinates collide.
            return (_X + _Y + _Z).GetHashCode();
        }

        /// <summary>
        /// Returns true iff the left and right points differ.
        /// </summary>
        public static bool operator !=(Point3d lhs, Point3d rhs)
        {
            return !(lhs == rhs);
        }

      /// <summary>
      /// Returns the Xyz string representation of this Point3d in the current culture.
      /// </summary>
      public override string ToString()
      {
          // Uses the current culture's number format at full precision, unlike the fixed three
          // decimals of Point2d. With a comma as the decimal sign, the comma separators become
          // ambiguous.
          return "(" + X.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) +
                 ", " + Y.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) +
                 ", "+ Z.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
      }
    } /* struct Point3d */

  /// <summary>
  /// Represents a structure with a basePoint and a parameter (projected) direction vector.
  /// </summary>
  public abstract class LinearEntity3d
  {

    /// <summary>
    /// Returns the fixed parameter direction vector.
    /// </summary>
    public abstract Vector3d Direction();

    /// <summary>
    /// Returns a fixed point on the line.
    /// </summary>
    public abstract Point3d PointOnLine();

    /// <summary>
    /// Returns true if and only if this is a finite segment.
    /// </summary>
    public abstract bool IsSegment();

    /// <summary>
    /// Translates this by a given vector so that
    /// <code>m2 = m1 + vec</code>.
    /// </summary>
    public abstract void TranslateBy(Vector3d vector);

    /// <summary>
    /// Performs the corresponding matrix multiplication on this:
    /// <code>transform * this = this</code>.
    /// </summary>
    /// <param name="transform">The TransformationMatrix to apply.</param>
    public abstract void TransformBy(TransformationMatrix transform);

    /// <summary>
    /// Returns the closest point on this line to the parameter point.
    /// </summary>
    public virtual Point3d ClosestPointTo(Point3d point)
    {
        // A zero direction defines no line, so each query throws for it.
        if (Direction().IsZeroLength())
        {
          throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
        }

        Vector3d w = point - PointOnLine();
        Vector3d unitDirection = Direction().Normal();
        double lenW = w.DotProduct(unitDirection);

        // For a segment, a projection before the base point clamps to the base point.
        if (IsSegment() && lenW < 0.0)
        {
            return PointOnLine();
        }

        if (IsSegment())
        {
            // A projection past Direction().Length clamps to the far end, PointOnLine() +
            // Direction().
            if (lenW > Direction().Length)
            {
                return PointOnLine() + Direction();
            }
        }

        return PointOnLine() + lenW * unitDirection;
    }

    /// <summary>
    /// Returns the distance of this linear entity in Point3d space
    /// to the given point.
    /// </summary>
    public virtual double DistanceTo(Point3d point)
    {
        if (Direction().IsZeroLength())
        {
          throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
        }

        // For segments this measures to the clamped closest point, which may be an endpoint.
        return point.DistanceTo(ClosestPointTo(point));
    }

    /// <summary>
    /// Returns true if and only if the distance from the given point
    /// to this line is approximately zero.
    /// </summary>
    /// <seealso cref="Tolerance.IsNearZero"/>
    /// <param name="point">The point to test.</param>
    public virtual bool IsOn( Point3d point)
    {
        if (Direction().IsZeroLength())
        {
          throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
        }

        // "On" means within Tolerance.IsNearZero, with segment extents respected.
        return Tolerance.IsNearZero(DistanceTo(point));
    }

    /// <summary>
    /// Returns true if and only if this line is parallel to the given line.
    /// Parallel means the lines are pointing in the same direction.
    /// </summary>
    /// <param name="line">The line to test.</param>
    public virtual bool IsParallelTo(LinearEntity3d line)
    {
        if(line == null)
          throw new ArgumentNullException("line");

        if (Direction().IsZeroLength())
        {
          throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
        }

        if (line.Direction().IsZeroLength())
        {
          throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
        }

        // Only the directions are compared. Separated parallel lines return true.
        return Direction().IsParallelTo(line.Direction());
    }

    /// <summary>
    /// Returns true if and only if this line is perpendicular to the given line.
    /// </summary>
    /// <param name="line">The line to test.</param>
    public virtual bool IsPerpendicularTo(LinearEntity3d line)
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

        return Direction().IsPerpendicularTo(line.Direction());
    }

    /// <summary>
    /// Returns true if and only if this line is collinear with the given line.
    /// Collinear means the lines are pointing in the same direction and have one or more points in common.
    /// Testing that line.pointOnLine is on the InfiniteLine (line defined by
    /// this.pointOnLine() with this.direction()) AND testing that this.direction IsParallelTo
    /// line.direction().
    /// </summary>
    /// <param name="line">The line to test.</param>
    public virtual bool IsColinearWith(LinearEntity3d line)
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

        // The test runs against the unbounded line, so disjoint segments on one line count as
        // collinear.
        if (InfiniteLine().IsOn(line.PointOnLine()))
        {
            return Direction().IsParallelTo(line.Direction());
        }

        return false;
    }

    public virtual Line3d InfiniteLine()
    {
        // Drops segment bounds and keeps the base point and direction.
        return new Line3d(PointOnLine(), Direction());
    }

    /// <summary>
    /// Returns the parameter of the infinite line at the given point.
    /// </summary>
    public double ParameterOf(Point3d point)
    {
      if (Direction().IsZeroLength())
      {
        throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
      }

      Vector3d v = point - PointOnLine();
      Vector3d normal = Direction().Normal();
      double rawParameter = v.DotProduct(normal);

      // The result is in units of Direction().
      return (rawParameter / Direction().Length);
    }

        /// <summary>
        /// Returns the closest distance between this structure and line.
        /// </summary>
        public double DistanceTo(LinearEntity3d line)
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

            Point3d intersection;
            // A real intersection, checked against both entities' extents, gives zero at once.
            if (IntersectWith(line, out intersection))
            {
                return 0.0;
            }

            Line3d thisInf = InfiniteLine();
            Line3d callInf = line.InfiniteLine();

            // Parallel entities use the distance from the argument's base point to this entity's
            // infinite line. Segment extents are not considered in this case.
            if (thisInf.IsParallelTo(callInf))
            {
              return thisInf.DistanceTo(callInf.PointOnLine());
            }

            Point3d p = thisInf.PointOnLine();
            Vector3d u = thisInf.Direction();

            Point3d q = callInf.PointOnLine();
            Vector3d v = callInf.Direction();

            // The code below uses the standard closest-points formulation for two skew lines. sc
            // is the parameter along u, and tc along v.
            Vector3d w = p-q;
            double a = u.DotProduct(u);
            double b = u.DotProduct(v);
            double c = v.DotProduct(v);
            double d = u.DotProduct(w);
            double e = v.DotProduct(w);
            // Not zero here, since the parallel case has already returned.
            double dd = a * c - b * b;

            double sc = (b * e - c * d) / dd;
            double tc = (a * e - b * d) / dd;

            LineSeg3d segU = null;
            LineSeg3d segV = null;

            bool isSegU = this.IsSegment();
            if(isSegU)
            {
                segU = (LineSeg3d)this;
            }
            bool isSegV = line.IsSegment();
            if (isSegV)
            {
                segV = (LineSeg3d)line;
            }

            if (isSegU && !isSegV)
            {
              // Only this entity is a segment. A parameter outside [0, 1] measures the argument to
              // the nearer endpoint.
              if (sc < 0.0f)
              {
                return line.DistanceTo(segU.Start);
              }
              else if (sc > 1.0f)
              {
                return line.DistanceTo(segU.End);
              }
            }
            else if (!isSegU && isSegV)
            {
              // Only the argument is a segment. It is clamped the same way and measured to this
              // entity.
              if (tc < 0.0f)
              {
                return DistanceTo(segV.Start);
              }
              else if (tc > 1.0f)
              {
                return DistanceTo(segV.End);
              }
            }
            else if (isSegU && isSegV)
            {
              // If either parameter leaves its segment, the answer is the smallest of the four
              // endpoint-to-entity distances.
              if (sc < 0.0f || sc > 1.0f ||
                  tc < 0.0f || tc > 1.0f)
              {
                double ret; ret = line.DistanceTo(segU.Start);
                ret = Math.Min(ret, line.DistanceTo(segU.End));
                ret = Math.Min(ret, DistanceTo(segV.Start));
                ret = Math.Min(ret, DistanceTo(segV.End));

                return ret;
              }
            }


            // Both closest points lie inside their ranges, or on infinite lines, so the distance
            // between the feet is the answer.
            Point3d p2 = p + (u * sc);
            Point3d q2 = q + (v * tc);
            return p2.DistanceTo(q2);

        }

        /// <summary>
        /// Returns any point of intersection between this and another linear entity
        /// in Point3d spece.
        /// </summary>
        public virtual bool IntersectWith(LinearEntity3d line, out Point3d point)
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

            point = Point3d.Origin;

            // vcross1 is zero exactly when the directions are parallel. vcross2 is zero when this
            // entity's base point lies on the argument's line.
            Vector3d vcross1 = Direction().CrossProduct(line.Direction());
            Vector3d vcross2 = (line.PointOnLine() - PointOnLine()).CrossProduct(line.Direction());

            // Parallel or collinear lines report no intersection.
            if (vcross1.IsZeroLength())
            {
                return false;
            }

            // This entity's base point already lies on the argument's line. It counts only when it
            // also lies within both entities' extents.
            if (vcross2.IsZeroLength())
            {
                point = PointOnLine();
                return IsOn(point) && line.IsOn(point);
            }

            // The two crosses are parallel only when the lines are coplanar. Skew lines fall
            // through and return false.
            if (vcross1.IsParallelTo(vcross2))
            {
                // The magnitude ratio gives the distance along this direction, with the sign set
                // below. Example: this line has base (0, 0, 0) and direction (1, 0, 0), the other
                // has base (2, 1, 0) and direction (0, 1, 0). Then vcross1 = (0, 0, 1) and vcross2
                // = (0, 0, 2), so the ratio is 2 and the point is (2, 0, 0).
                double distInU = vcross2.Length / vcross1.Length;
                vcross1.Normalize();
                vcross2.Normalize();

                // Opposite unit crosses sum to zero, which means the intersection lies behind the
                // base point.
                if((vcross1 + vcross2).IsZeroLength())
                    distInU = - distInU;

                point = PointOnLine() + distInU * Direction();
                // The candidate must still lie within both entities' extents.
                if (IsOn(point) && line.IsOn(point))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Projects both entities onto a plane normal to the given vector, intersects them there,
        /// and lifts the hit back onto each entity along the normal. The result runs from the point
        /// on this entity to the point on the argument, and its length is their separation along
        /// the normal. It returns null when there is no such pair.
        /// </summary>
        public LineSeg3d ProjectedIntersectWith( LinearEntity3d line,
            Vector3d normalToProjectedPlane )
        {
            if (line == null)
                throw new ArgumentNullException("line");

            if (line.Direction().IsZeroLength())
            {
              throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
            }
            if (normalToProjectedPlane.IsZeroLength())
            {
              throw new ArgumentException(Resource.UndefinedPlaneZeroLength, "normalToProjectedPlane");
            }
            if (Direction().IsZeroLength())
            {
              throw new InvalidOperationException(Resource.UndefinedLineVectorZeroLength);
            }

            LineSeg3d lineSeg = null;

                // The projection plane passes through this entity's base point. Its position only
                // shifts both projections equally.
                Plane projPlaneForThis = new Plane( PointOnLine(), normalToProjectedPlane );
                // Two projected points define each line, so a direction parallel to the normal
                // collapses to zero.
                Line3d projLineForThis = new Line3d(
                    PointOnLine(),
                    projPlaneForThis.ClosestPointTo( PointOnLine() + Direction() )
                    );

                Line3d projLineForLine = new Line3d(
                    projPlaneForThis.ClosestPointTo( line.PointOnLine() ),
                    projPlaneForThis.ClosestPointTo( line.PointOnLine() + line.Direction() )
                    );


                // An entity running along the normal has no extent in the plane, so there is
                // nothing to intersect.
                if (projLineForThis.Direction().IsZeroLength())
                {
                    return null;
                }
                if (projLineForLine.Direction().IsZeroLength())
                {
                   return null;
                }

                Point3d projectedIntersection;
                // Both projected lines lie in one plane, so IntersectWith takes its coplanar path.
                bool isIntersect = projLineForThis.IntersectWith( projLineForLine , out projectedIntersection);
                if (isIntersect)
                {
                    Line3d linePassingThroughIntersectPointAndParallelToNormalToProjPlane;

                    // A line through the projected hit, along the normal. Intersecting it with
                    // each original entity recovers the two stacked points.
                    linePassingThroughIntersectPointAndParallelToNormalToProjPlane = new Line3d(projectedIntersection, normalToProjectedPlane);

                    Point3d intersectionPointOnThis;
                    bool isIntersectWithThis = IntersectWith(linePassingThroughIntersectPointAndParallelToNormalToProjPlane, out intersectionPointOnThis);

                    Point3d intersectionPointOnLine;
                    bool isIntersectWithLine = line.IntersectWith(linePassingThroughIntersectPointAndParallelToNormalToProjPlane, out intersectionPointOnLine);

                    // Both lifts must land within their entities' extents. Otherwise the method
                    // returns null.
                    if (isIntersectWithThis && isIntersectWithLine)
                    {
                        lineSeg = new LineSeg3d(intersectionPointOnThis, intersectionPointOnLine);
                    }

                }

                return lineSeg;
            }
        }
}
