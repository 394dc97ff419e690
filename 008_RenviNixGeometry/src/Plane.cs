/*
 * Represents an infinite plane as a·x + b·y + c·z + d = 0, with the four numbers scaled so that
 * (a, b, c) has unit length, plus a remembered point on the plane. The data constructors and the
 * Normal setter pass through the private Set(a, b, c, d), which divides by the normal's length and
 * rejects a zero normal. Because of that scaling, the signed-distance formulas in ClosestPointTo,
 * the equality tests and the intersection solvers can use the stored coefficients directly.
 * Reassigning PointOnPlane or Normal recomputes d from the other, so the point and the equation
 * stay consistent. The axis-plane helpers flatten points by dropping the coordinate of the largest
 * normal component, and restore that coordinate from the plane equation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
  [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equals override defined")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [DebuggerDisplay("(A={_a}, B={_b}, C={_c}, D={_d})")]
  public class Plane
  {
    /// <summary>
    /// Each preset passes through the origin: XYPlane is z = 0 with normal +Z, XZPlane is y = 0
    /// with normal +Y, and YZPlane is x = 0 with normal +X.
    /// </summary>
    public static readonly Plane XYPlane = new Plane(0, 0, 1, 0);
    public static readonly Plane XZPlane = new Plane(0, 1, 0, 0);
    public static readonly Plane YZPlane = new Plane(1, 0, 0, 0);
    /// <summary>
    /// These hold the normalized coefficients. Since (a, b, c) is unit length, a·x + b·y + c·z + d
    /// is the signed distance of (x, y, z) from the plane.
    /// </summary>
    double _a;
    double _b;
    double _c;
    double _d;
    /// <summary>
    /// This is the anchor used when PointOnPlane or Normal is reassigned. It is assigned by the
    /// point constructors, the copy constructor, the obsolete constructor and the setters, but not
    /// by the four-number constructor.
    /// </summary>
    Point3d _pointOnPlane;

    /// <summary>
    /// Coefficients may be given unscaled: (0, 0, 2, -4) is stored as (0, 0, 1, -2), the plane z =
    /// 2. A zero normal throws InvalidOperationException from Set.
    /// </summary>
    public Plane(double a, double b, double c, double d)
    {
      Set(a, b, c, d);
    }

    /// <summary>
    /// Leaves every coefficient at zero, so the instance has no usable normal until Set(point,
    /// normal) or the Normal setter supplies one.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Need to be explicit here.")]
    [Obsolete("Use one of the data constructors.")]
    public Plane()
    {
      _pointOnPlane = Point3d.Origin;
    }

    /// <summary>
    /// Copies the already-normalized fields directly instead of calling Set, so no rescaling or
    /// zero check happens.
    /// </summary>
    public Plane(Plane other)
    {
      if(other == null)
      {
        throw new ArgumentNullException("other");
      }
      _a = other._a;
      _b = other._b;
      _c = other._c;
      _d = other._d;
      _pointOnPlane = other._pointOnPlane;
    }

    public Plane(Point3d point, Vector3d normal)
    {
      Set(point, normal);
    }

    public Plane(Point3d pointOne, Point3d pointTwo, Point3d pointThree)
    {
      double x1 = pointOne.X;
      double y1 = pointOne.Y;
      double z1 = pointOne.Z;
      double x2 = pointTwo.X;
      double y2 = pointTwo.Y;
      double z2 = pointTwo.Z;
      double x3 = pointThree.X;
      double y3 = pointThree.Y;
      double z3 = pointThree.Z;

      // a, b and c are the written-out components of (p2 − p1) × (p3 − p1), and d is minus the
      // determinant of the three points, so all three satisfy the equation. Example: (0,0,0),
      // (1,0,0) and (0,1,0) give (0, 0, 1, 0), the plane z = 0.
      double a = y1 * (z2 - z3) + y2 * (z3 - z1) + y3 * (z1 - z2);
      double b = z1 * (x2 - x3) + z2 * (x3 - x1) + z3 * (x1 - x2);
      double c = x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2);
      double d = -x1 * (y2 * z3 - y3 * z2) - x2 * (y3 * z1 - y1 * z3) - x3 * (y1 * z2 - y2 * z1);
      // A near-zero cross product means the points are colinear or coincident, so no unique plane
      // exists.
      if(Tolerance.IsNormalNearZero(a) && Tolerance.IsNormalNearZero(b)&& Tolerance.IsNormalNearZero(c))
      {
        throw new InvalidOperationException(Resource.ThreePointColinear);
      }
      _pointOnPlane = pointOne;
      Set(a, b, c, d);
    }

    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "RenviNix.Geometry.Plane.ToString(System.String)", Justification = "Only used for diagnostics/debug output.")]
    public override string ToString()
    {
      return string.Format("{0} {1}", _pointOnPlane.ToString(), Normal.ToString());
    }

    public Point3d PointOnPlane
    {
      get
      {
        return _pointOnPlane;
      }

      set
      {
        // Moves the plane parallel to itself. The normal is kept and d is recomputed so the new
        // point satisfies the equation; no rescaling is needed because (a, b, c) is already unit
        // length.
        _pointOnPlane = value;
        _d = -(_pointOnPlane.X * _a + _pointOnPlane.Y * _b + _pointOnPlane.Z * _c);
      }
    }

    public Vector3d Normal
    {
      get
      {
        return new Vector3d(_a, _b, _c);
      }
      set
      {
        // The new normal is anchored at the current point. Set then divides all four values by the
        // normal's length, so a non-unit vector is accepted and a zero vector throws.
        double a = value.X;
        double b = value.Y;
        double c = value.Z;
        double d = -(_pointOnPlane.X * a + _pointOnPlane.Y * b + _pointOnPlane.Z * c);
        Set(a, b, c, d);
      }
    }

    public bool IsVertical
    {
      get
      {
        // A c near zero means the normal has no Z part, so the plane contains the vertical
        // direction.
        return Tolerance.IsNormalNearZero(_c);
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public double A
    {
      get { return _a; }
    } 
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public double B
    {
      get { return _b; }
    } 
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public double C
    {
      get { return _c; }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public double D
    {
      get { return _d; }
    }
    public void Set(Point3d point, Vector3d normal)
    {
      _pointOnPlane = point;
      // Setting d = −(point · normal) puts the point on the plane before Set rescales.
      Set(normal.X, normal.Y, normal.Z, -(_pointOnPlane.X* normal.X + _pointOnPlane.Y* normal.Y + _pointOnPlane.Z* normal.Z));
    }

    void Set(double a, double b, double c, double d)
    {
      // Dividing d by the same length keeps the equation equivalent: (0, 3, 4, 10) becomes (0,
      // 0.6, 0.8, 2).
      double length = Math.Sqrt(a * a + b * b + c * c);
      if(Tolerance.IsNormalNearZero(length))
      {
        throw new InvalidOperationException(Resource.UndefinedPlane);
      }
      _a = a / length;
      _b = b / length;
      _c = c / length;
      _d = d / length;
    }
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    public bool IntersectWith(LinearEntity3d line, out Point3d point)
    {
      // Returns false with point set to the origin in two cases: when the line runs parallel to
      // the plane, or when line.IsOn rejects the computed hit. A null line or a zero direction
      // throws instead.
      Vector3d normal = Normal;
      Point3d pointOnPlane = PointOnPlane;
      if(line == null)
      {
        throw new ArgumentNullException("line");
      }
      Vector3d direction = line.Direction();

      if(direction.IsZeroLength())
      {
        throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
      }
      if(normal.IsZeroLength())
      {
        throw new InvalidOperationException(Resource.UndefinedPlane);
      }
      point = Point3d.Origin;
      if(line.Direction().IsPerpendicularTo(normal))
      {
        return false;
      }
      Point3d result;
      // When the infinite line already passes through the stored point, that point is the
      // intersection and the division below is skipped.
      if(line.InfiniteLine().IsOn(pointOnPlane))
      {
        result = pointOnPlane;
      }
      else
      {
        // Solves n · (P + t·dir − Q) = 0 for t. Example: plane through (0,0,0) with normal
        // (0,0,1), line from (1,2,5) with direction (0,0,−1): t = −5 / −1 = 5, giving (1,2,0).
        double t = -normal.DotProduct(line.PointOnLine() - pointOnPlane) / normal.DotProduct(line.Direction());
        result = line.PointOnLine() + t * line.Direction();
      }
      // The parametric solution is for the infinite line; this check lets the line entity reject
      // hits it does not contain.
      if(line.IsOn(result))
      {
        point = result;
        return true;
      }
      return false;
    }

    public bool IsPointOnPlane(Point3d point)
    {
      // Compares the squared distance to the projected point, which avoids a square root.
      return (Tolerance.IsNearZeroSquared(point.DistanceToSquared(ClosestPointTo(point))));
    }

    public Point3d ClosestPointTo(Point3d point)
    {
      // Because the normal is unit length, this is the signed distance, and subtracting it along
      // the normal projects the point. Example: plane z = 0 and (3, 4, 5) give distance 5 and
      // result (3, 4, 0).
      double distanceToPoint = _a * point.X + _b * point.Y + _c * point.Z + _d;
      return new Point3d(point.X - distanceToPoint * _a, point.Y - distanceToPoint * _b, point.Z - distanceToPoint * _c);
    }

    public static bool operator !=(Plane lhs, Plane rhs)
    {
      return !(lhs == rhs);
    }
    public static bool operator ==(Plane lhs, Plane rhs)
    {
      // Two nulls are equal and a single null is not. Otherwise all four normalized coefficients
      // must match within tolerance, so the same plane stored with the opposite normal has negated
      // coefficients and compares unequal.
      if(ReferenceEquals(rhs, null))
      {
        return ReferenceEquals(null, lhs);
      }
      if (ReferenceEquals(lhs, null))
      {
        return false;
      }
      return Tolerance.IsNormalNearZero(lhs._a - rhs._a) && Tolerance.IsNormalNearZero(lhs._b - rhs._b) && Tolerance.IsNormalNearZero(lhs._c - rhs._c) && Tolerance.IsNormalNearZero(lhs._d - rhs._d);
    }

    public override bool Equals(object obj)
    {
      if(obj == null)
      {
        return false;
      }
      // A non-Plane object becomes null here and then compares unequal.
      Plane plane = obj as Plane;
      return this == plane;
    }
    [SuppressMessage("Microsoft.Usage", "CA2303:DoNotHardcodeLocaleSpecificStrings", MessageId = "System.Object.GetHashCode", Justification = "None of the class members are numeric")]
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public bool IsParallel(Plane plane)
    {
      // Only the normal directions are compared, so parallel planes whose normals point opposite
      // ways return false.
      return Tolerance.IsNormalNearZero(_a - plane._a) && Tolerance.IsNormalNearZero(_b - plane._b) && Tolerance.IsNormalNearZero(_c - plane._c);
    }

    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#"), SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public static bool Intersect(Plane plane0, Plane plane1, out Line3d line)
    {
      // (lTx, lTy, lTz) is the cross product of the two normals, which is the direction of the
      // intersection line. A near-zero result means the planes are parallel or identical, so no
      // line is returned.
      double lTx = plane0._b * plane1._c - plane0._c * plane1._b;
      double lTy = plane0._c * plane1._a - plane0._a * plane1._c;
      double lTz = plane0._a * plane1._b - plane0._b * plane1._a;
      if(Tolerance.IsNormalNearZero(lTx) && Tolerance.IsNormalNearZero(lTy) && Tolerance.IsNormalNearZero(lTz))
      {
        line = null;
        return false;
      }
      double lDCT0 = -plane0._d;
      double lDCT1 = -plane1._d;
      double x, y, z;
      // Finds a point on the line by setting to zero the coordinate where the direction is
      // largest, then solving the two plane equations for the other two by Cramer's rule. That
      // rule's determinant is exactly this direction component, so choosing the largest keeps the
      // division well conditioned; ties fall to the later branches. Example: z = 0 and x = 2 give
      // direction (0, 1, 0), the middle branch, and point (2, 0, 0).
      if(Math.Abs(lTz) > Math.Abs(lTy) && Math.Abs(lTz) > Math.Abs(lTx))
      {
        x = (lDCT0 * plane1._b - lDCT1 * plane0._b) / lTz;
        y = (plane0._a * lDCT1 - plane1._a * lDCT0) / lTz;
        z = 0.0;
      }
      else if(Math.Abs(lTy) > Math.Abs(lTx))
      {
        x = (lDCT1 * plane0._c - lDCT0 * plane1._c) / lTy;
        z = (plane1._a * lDCT0 - plane0._a * lDCT1) / lTy;
        y = 0.0;
      }
      else
      {
        y = (lDCT0 * plane1._c - lDCT1 * plane0._c) / lTx;
        z = (plane0._b * lDCT1 - plane1._b * lDCT0) / lTx;
        x = 0.0;
      }
      line = new Line3d(new Point3d(x, y, z), new Vector3d(lTx, lTy, lTz));
      return true;
    }
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#"), SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public static bool Intersect(Plane plane0, Plane plane1, Plane plane2, out Point3d point)
    {
      point = new Point3d();
      // Solves the three plane equations by Cramer's rule; xDenominator is the determinant of the
      // normals. It is near zero when the normals are coplanar (for example, two parallel planes
      // or three planes through one line), and then false is returned with point left as new
      // Point3d().
      double x1Tmp = plane1._b * plane2._c - plane2._b * plane1._c;
      double x2Tmp = plane1._a * plane2._c - plane2._a * plane1._c;
      double x3Tmp = plane1._a * plane2._b - plane2._a * plane1._b;
      double xDenominator = plane0._a * x1Tmp - plane0._b * x2Tmp + plane0._c * x3Tmp;
      if(Tolerance.IsNormalNearZero(Math.Abs(xDenominator)))
      {
        return false;
      }
      double x = plane1._d * plane2._c - plane2._d * plane1._c;
      double y = plane1._d * plane2._b - plane2._d * plane1._b;
      double z = plane1._a * plane2._d - plane2._a * plane1._d;
      point.X = (plane0._b * x - plane0._d * x1Tmp - plane0._c * y) / xDenominator;
      point.Y = (plane0._d * x2Tmp - plane0._a * x - plane0._c * z) / xDenominator;
      point.Z = (plane0._b * z + plane0._a * y - plane0._d * x3Tmp) / xDenominator;
      return true;
    }
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    public bool projectPoints(Point3d[] points, Vector3d dir, out Point3d[] arrResult)
    {
      // Casts each point along dir onto this plane. The result is true only if every cast hits,
      // and each miss leaves its entry at the origin. A zero dir makes IntersectWith throw.
      arrResult = new Point3d[points.Length];
      bool blnResult = true;

      for (int i = 0; i < points.Length; i++)
      {
        Line3d line = new Line3d(points[i], dir);
        blnResult &= IntersectWith(line, out arrResult[i]);
      }
      return blnResult;
    }
    /// <summary>
    /// Transforms the 3d points to a 2d plane 
    /// </summary>
    /// <param name="points">3d points must lie on a single plane scaled such that the plane's normal's maximum absolute value is 1</param>
    /// <param name="originPoint"></param>
    /// <returns></returns>
    public Point2d[] TransformToAxisPlane(Point3d originPoint, Point3d[] points)
    {
      // Drops the coordinate of the largest absolute normal component, subtracts originPoint and
      // divides by that component. Example: normal (0, 0, 1), origin (1, 1, 0) and point (5, 7, 0)
      // give (4, 6). Any tie for the largest falls to the last branch, which drops Z.
      int noOfPoints = points.Length;
      Point2d[] retVal = new Point2d[noOfPoints];
      double absA = Math.Abs(_a);
      double absB = Math.Abs(_b);
      double absC = Math.Abs(_c);
      //assuming that one of the axis is larger that any other, find the one
      //the biggest one and use the other two axis
      if (absA > absB && absA > absC)
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          retVal[i] = new Point2d((points[i].Y - originPoint.Y)/absA, (points[i].Z - originPoint.Z)/absA); 
        }
      }
      else if (absB > absA && absB > absC)
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          retVal[i] = new Point2d((points[i].X - originPoint.X) / absB, (points[i].Z - originPoint.Z) / absB); 
        }
        }
      else
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          retVal[i] = new Point2d((points[i].X - originPoint.X) / absC, (points[i].Y - originPoint.Y) / absC); 
        }
      }
      return retVal;
    }
    /// <summary>
    /// Transforms the 2d points in the plane to 3d points 
    /// </summary>
    /// <param name="points">one or more two-dimensional points.</param>
    /// <param name="originPoint"></param>
    /// <returns>Point3d[]</returns>
    public Point3d[] InverseTransformFromAxisPlane(Point3d originPoint, Point2d[] points)
    {
      // Undoes TransformToAxisPlane using the same branch choice: it scales back by the same
      // component, adds originPoint, then solves the plane equation for the dropped coordinate.
      // Every result therefore lies on this plane, and points that were on the plane come back
      // unchanged.
      int noOfPoints = points.Length;
      Point3d[] retVal = new Point3d[noOfPoints];
      double absA = Math.Abs(_a);
      double absB = Math.Abs(_b);
      double absC = Math.Abs(_c);
      //assuming that one of the axis is larger that any other, find the one
      //the biggest one and use the other two axis
      if (absA > absB && absA > absC)
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          // x0 = -(y0 + z0 + pointOnPlane)
          double localY = points[i].X * absA + originPoint.Y;
          double localZ = points[i].Y * absA + originPoint.Z;
          // _a cannot be zero in this branch: it is the largest component of a unit normal, so |a|
          // is at least 1/√3.
          double localX = -((_b * localY + _c * localZ + _d) / _a);
          retVal[i] = new Point3d(localX, localY, localZ);
        }
      }
      else if (absB > absA && absB > absC)
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          // y0 = -(x0 + z0 + pointOnPlane)
          double localX = points[i].X * absB + originPoint.X;
          double localZ = points[i].Y * absB + originPoint.Z;
          double localY = -((_a * localX + _c * localZ + _d) / _b);
          retVal[i] = new Point3d(localX, localY, localZ);
        }
      }
      else
      {
        for (int i = 0; i < noOfPoints; i++)
        {
          // z0 = -(x0 + y0 + pointOnPlane)
          double localX = points[i].X * absC + originPoint.X;
          double localY = points[i].Y * absC + originPoint.Y;
          double localZ = -((_a * localX + _b * localY + _d) / _c);
          retVal[i] = new Point3d(localX, localY, localZ);
        }
      }
      return retVal;
    }

    /// <summary>
    /// Find the area of the closed polygon whose vertices are on the Plane
    /// </summary>
    /// <param name="polygon">Vertices of the polygon (assumed in clockwise order when view from normal direction)</param>
    /// <returns>area</returns>
    public double Area(Point3d[] polygon)
    {
      // Applies the shoelace sum Σ u_i·(v_{i−1} − v_{i+1}), wrapping at both ends, to the two kept
      // coordinates. It then divides by the dropped normal component, because projecting onto that
      // axis plane shrinks areas by exactly that factor. Only absolute values are used, so the
      // sign follows vertex order, not the normal's sign. Example (Z dropped): the unit square
      // (0,0), (1,0), (1,1), (0,1) sums to −2, giving −1 counterclockwise and +1 clockwise. Fewer
      // than two vertices make the indexing throw.
      double area = 0.0;
      int numberOfVertices = polygon.Length;
      double absA = Math.Abs(_a);
      double absB = Math.Abs(_b);
      double absC = Math.Abs(_c);
      //assuming that one of the axis is larger that any other, find the one
      //the biggest one and use the other two axis
      if (absA > absB && absA > absC)
      {
        double yArea = polygon[0].Y * (polygon[numberOfVertices - 1].Z - polygon[1].Z);
        for (int i = 1; i < numberOfVertices - 1; i++)
        {
          yArea += polygon[i].Y * (polygon[i-1].Z - polygon[i+1].Z);
        }
        yArea += polygon[numberOfVertices-1].Y * (polygon[numberOfVertices-2].Z - polygon[0].Z);
        // assume A is in the correct direction
        area = (yArea/absA);
      }
      else if (absB > absA && absB > absC)
      {
        double xArea = polygon[0].X * (polygon[numberOfVertices - 1].Z - polygon[1].Z);
        for (int i = 1; i < numberOfVertices - 1; i++)
        {
          xArea += polygon[i].X * (polygon[i - 1].Z - polygon[i + 1].Z);
        }
        xArea += polygon[numberOfVertices - 1].X * (polygon[numberOfVertices - 2].Z - polygon[0].Z);
        // assume B is in the correct direction
        area = (xArea/absB);
      }
      else
      {
        double xArea = polygon[0].X * (polygon[numberOfVertices - 1].Y - polygon[1].Y);
        for (int i = 1; i < numberOfVertices - 1; i++)
        {
          xArea += polygon[i].X * (polygon[i-1].Y - polygon[i+1].Y);
        }
        xArea += polygon[numberOfVertices-1].X * (polygon[numberOfVertices-2].Y - polygon[0].Y);
        // assume C is in the correct direction
        area = (xArea/absC);
      }
      return (area/2.0);
    }

    /// <summary>
    /// Given the recipient axis is an identity matrix, the transform will rotate the recipient into horizontal position.
    /// </summary>
    /// <returns>TransformationMatrix</returns>
    public TransformationMatrix ForRotationToHorizontal()
    {
      //a rotation about the axis that runs through the intersection of this normal and the XY plane, 
      //and is in the direction of the projection of that vector to the XY plane
      double angle = Math.Acos(_c);
      // Because angle = acos(c), tcos is c itself and tsin is √(a² + b²), which is never negative.
      double tcos = Math.Cos(angle);
      double tsin = Math.Sin(angle);
      double rootAPlusB = Math.Sqrt(_a * _a + _b * _b);
      // A horizontal plane meets the XY plane nowhere, so any horizontal axis will do: X is used.
      bool horizontal = Tolerance.IsNormalNearZero(rootAPlusB);
      // (x, y, 0) is the unit horizontal axis (b, −a)/√(a² + b²), perpendicular both to the normal
      // and to +Z.
      double x = horizontal ? 1.0 : _b / rootAPlusB;
      double y = horizontal ? 0.0 : -(_a / rootAPlusB);

      // The three vectors are the columns of the Rodrigues rotation about that axis by the angle
      // between the normal and +Z, which carries (a, b, c) onto (0, 0, 1). Example: normal (1, 0,
      // 0) gives axis (0, −1, 0), tcos 0, tsin 1, and columns (0, 0, 1), (0, 1, 0), (−1, 0, 0), so
      // X is sent to Z.
      double cross = x * y * (1 - tcos);
      double tsinx = y * tsin;
      double tsiny = x * tsin;

      double x2 = x * x;
      double y2 = y * y;
      Vector3d xAxis = new Vector3d(x2 + (1 - x2) * tcos, cross, -tsinx);
      Vector3d yAxis = new Vector3d(cross, y2 + (1 - y2) * tcos, tsiny);
      Vector3d zAxis = new Vector3d(tsinx, -tsiny, tcos);
      return new TransformationMatrix(Point3d.Origin, xAxis, yAxis, zAxis); 
    }
  }
}
