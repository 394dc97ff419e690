using System;
using System.ComponentModel;
using System.Threading;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
  /// <summary>
  /// Represents 3d vectors and includes useful functions
  /// </summary>
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public struct Vector3d
  {
    #region static members

    /// <summary>
    /// Initialisation of a constant x-axis returning the result of the x-value of the given vector of 1, y-value of 0, and z-value of 0
    /// </summary>
    public static readonly Vector3d XAxis = new Vector3d(1, 0, 0);

    /// <summary>
    /// Initialisation of a constant y-axis returning the result of the x-value of the given vector of 0, y-value of 1, and z-value of 0
    /// </summary>
    public static readonly Vector3d YAxis = new Vector3d(0, 1, 0);

    /// <summary>
    /// Initialisation of a constant z-axis returning the result of the x-value of the given vector of 0, y-value of 0, and z-value of 1
    /// </summary>
    public static readonly Vector3d ZAxis = new Vector3d(0, 0, 1);

    #endregion

    #region Private variables
    private double _X;
    private double _Y;
    private double _Z;
    #endregion

    #region Constructor

    /// <summary>
    /// Constructs a vector with the given values of x, y and z
    /// </summary>
    /// <param name="x">
    /// The x-value of the vector
    /// </param>
    /// <param name="y">
    /// The y-value of the vector
    /// </param>
    /// <param name="z">
    /// The z-value of the vector
    /// </param>
    public Vector3d(double x,
      double y,
      double z)
    {
      _X = x;
      _Y = y;
      _Z = z;
    }

    /// <summary>
    /// Constructs a vector from the x, y, and z values of the given vector
    /// </summary>
    /// <param name="vector">
    /// The vector to be copied
    /// </param>
    public Vector3d(Vector3d vector)
    {
      _X = vector._X;
      _Y = vector._Y;
      _Z = vector._Z;
    }

    /// <summary>
    /// Sets the dimensions of the vector
    /// </summary>
    /// <param name="x">
    /// The x-value of the vector
    /// </param>
    /// <param name="y">
    /// The y-value of the vector
    /// </param>
    /// <param name="z">
    /// The z-value of the vector
    /// </param>
    public void Set(double x, double y, double z)
    {
      _X = x;
      _Y = y;
      _Z = z;
    }

    /// <summary>
    /// Constructs a 3-space vector from a 2-space vector by giving it a z-value of 0
    /// </summary>
    /// <param name="vector">
    /// The 2-d vector that gives the x and y-values of the new 3-d vector
    /// </param>
    public Vector3d(Vector2d vector)
    {
      _X = vector.X;
      _Y = vector.Y;
      _Z = 0;
    }

    /// <summary>
    /// Constructs a vector between two points in 3-d space, creating a vector representing
    /// the direction and orientation of the two points
    /// </summary>
    /// <param name="start">
    /// The first point in 3-d space from which the resulting vector will originate
    /// </param>
    /// <param name="end">
    /// The second point in 3-d space from which the resulting vector will terminate
    /// </param>
    public Vector3d(Point3d start, Point3d end)
    {
      _X = end.X - start.X;
      _Y = end.Y - start.Y;
      _Z = end.Z - start.Z;
    }

    /// <summary>
    /// Sets the dimensions of the vector by subtracting the resulting point from the first to create
    /// the dimensions a vector
    /// </summary>
    /// <param name="start">
    /// The first point used to subtract from the second for the resulting vector
    /// </param>
    /// <param name="end">
    /// The ending point that forms the termination of the resulting vector
    /// </param>
    public void Set(Point3d start, Point3d end)
    {
      _X = end.X - start.X;
      _Y = end.Y - start.Y;
      _Z = end.Z - start.Z;
    }
    #endregion

    #region Public Conversions
    /// <summary>
    /// Returns a vector2d from a given vector 3d, the z value is ignored
    /// </summary>
    /// <param name="vector">
    /// The 3-d vector used to create a 2-d vector
    /// </param>
    /// <returns>
    /// The resulting 2-d vector 
    /// </returns>
    public static explicit operator Vector2d(Vector3d vector)
    {
      return new Vector2d(vector.X, vector.Y);

    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets and sets the x value of the vector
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
    /// Gets and sets the y value of the vector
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
    /// Gets and sets the z value of the vector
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
    /// Gets the length of the vector
    /// </summary>
    public double Length
    {
      get
      {
        return System.Math.Sqrt(_X * _X + _Y * _Y + _Z * _Z);
      }
    }

    /// <summary>
    /// Gets the squared length of the vector
    /// </summary>
    public double LengthSquared
    {
      get
      {
        return (_X * _X + _Y * _Y + _Z * _Z);
      }
    }
    #endregion
    #region Public methods

    /// <summary>
    /// Checks if the length of the vector is zero
    /// </summary>
    /// <returns>
    /// True if the length of the vector is 0 otherwise false
    /// </returns>
    public bool IsZeroLength()
    {
      // Per-axis test against the absolute tolerance, so a vector whose components are each below
      // it counts as zero even when its true length is up to about 1.7 times the tolerance.
      return (Tolerance.IsNearZero(_X) &&
        Tolerance.IsNearZero(_Y) &&
        Tolerance.IsNearZero(_Z));
    }

    /// <summary>
    /// Checks if the given vector is parallel to the calling vector
    /// (i.e. they point in the same or the opposite direction)
    /// </summary>
    /// <param name="vector">
    /// The vector that is checked against the calling vector
    /// </param>
    /// <returns>
    /// True if the two vectors are parallel, false if not
    /// </returns>
    public bool IsParallelTo(Vector3d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength, "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector3d pVector = this.Normal();
      Vector3d qVector = vector.Normal();
      Vector3d sum = pVector + qVector;
      Vector3d difference = pVector - qVector;
      // The fixed 0.001 is on unit vectors, about 0.057 degrees, and does not depend on Tolerance.
      if (System.Math.Abs(sum.Length) < 0.001 ||
        System.Math.Abs(difference.Length) < 0.001)
        return true;
      return false;
    }

    /// <summary>
    /// Checks if the given vector is perpendicular to the calling vector 
    /// </summary>
    /// <param name="vector">
    /// The vector that is checked against the calling vector
    /// </param>
    /// <returns>
    /// True if the lines are perpendicular to one another, false if not
    /// </returns>
    public bool IsPerpendicularTo(Vector3d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength,
          "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector3d normalVector = this.Normal();
      Vector3d normalForCompare = vector.Normal();
      double dot = normalVector.DotProduct(normalForCompare);
      // A cosine below 0.002 allows about 0.11 degrees off square.
      return System.Math.Abs(dot) < 0.002; // 0.1 Degrees
    }

    /// <summary>
    /// Returns the angle (in radians) between the calling vector and the given vector 
    /// in 3 space
    /// </summary>
    /// <param name="vector">vector to compare against the calling vector</param>
    public double AngleTo(Vector3d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength,
          "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector3d normalVector = this.Normal();
      Vector3d normalForCompare = vector.Normal();
      // Clamped so rounding past ±1 cannot make Acos return NaN.
      double dot = System.Math.Max(
        -1.0, 
        System.Math.Min(1.0, normalVector.DotProduct(normalForCompare)));
      return System.Math.Acos(dot);
    }

    /// <summary>
    /// Returns the angle from this vector to the specified
    /// vector, given a reference axis. The reference axis
    /// must be perpendicular to both vectors.
    /// </summary>
    /// <param name="vector">the vector to compare this one to</param>
    /// <param name="reference">the reference axis</param>
    /// <returns>the angle from this to the specified
    /// vector</returns>
    public double AngleTo(Vector3d vector, Vector3d reference)
    {
      if (IsZeroLength())
        throw new InvalidOperationException("this must not be zero length!");

      if (vector.IsZeroLength())
        throw new ArgumentOutOfRangeException("vector",
          "must not be zero length!");

      if (reference.IsZeroLength())
        throw new ArgumentOutOfRangeException("reference",
          "must not be zero length!");

      // Compute the cross product of the two vectors
      Vector3d cross = CrossProduct(vector);

      // Compute the unsigned result
      double dot = DotProduct(vector);
      // Atan2 of the cross length and the dot stays accurate near 0 and π, where Acos loses
      // precision. Neither vector needs normalising because both terms scale alike.
      double result = System.Math.Atan2(cross.Length, dot);

      // Apply the sign
      if (cross.DotProduct(reference) < 0.0)
        return -result;

      return result;
    }

    /// <summary>
    /// Returns the string representation of the calling vector
    /// </summary>
    /// <returns>The string representation of the calling vector</returns>
    public override string ToString()
    {
      return "("
        + this.X.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ", "
        + this.Y.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ", "
        + this.Z.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
    }

    /// <summary>
    /// Returns a vector perpindicular to the calling vector
    /// </summary>
    /// <returns>
    /// A vector perpindicular to the calling vector
    /// </returns>
    public Vector3d PerpendicularVector()
    {

      // When X and Y are both small the vector lies near Z, and (-Y, X, 0) would be close to zero.
      // Swapping in Z gives a well-sized result. The threshold is 1/64. For example, (0, 0, 1)
      // gives (1, 0, 0).
      if (System.Math.Abs(X) < 0.015625 && System.Math.Abs(Y) < 0.015625)
        return (new Vector3d(Z, 0, -X));

      else
        return (new Vector3d(-Y, X, 0));
    }

    /// <summary>
    /// Returns the normalised vector of the calling vector
    /// </summary>
    /// <returns>
    /// The normalised vector of the calling vector
    /// </returns>
    public Vector3d Normal()
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      Vector3d vector = new Vector3d(this);
      vector.Normalize();
      return vector;
    }

    /// <summary>
    /// Transforms the vector by the given transformation matrix
    /// </summary>
    /// <param name="transform">
    /// The transformation matrix by which the vector will be trnasformed
    /// </param>
    public void TransformBy(TransformationMatrix transform)
    {
      if (transform == null)
        throw new ArgumentNullException("transform");

      // All three results are computed before any field is written, so each row reads the original
      // components.
      double x;
      double y;
      double z;

      // Only the upper-left 3 by 3 of the matrix is used. Translation does not apply to a
      // direction.
      x = transform[0, 0] * this._X + transform[0, 1] * this._Y + transform[0, 2] * this._Z;
      y = transform[1, 0] * this._X + transform[1, 1] * this._Y + transform[1, 2] * this._Z;
      z = transform[2, 0] * this._X + transform[2, 1] * this._Y + transform[2, 2] * this._Z;

      this._X = x;
      this._Y = y;
      this._Z = z;
    }
    #endregion

    #region Vector Operators

    /// <summary>
    /// Returns the dot product of the two vectors
    /// </summary>
    /// <param name="vector">
    /// The vector that will be dot producted with the calling vector (the tail on the comparison vector)
    /// </param>
    /// <returns>
    /// The resulting dot product of the two.
    /// </returns>
    public double DotProduct(Vector3d vector)
    {
      return X * vector.X + Y * vector.Y + Z * vector.Z;
    }

    /// <summary>
    /// Returns the cross product of the two vectors
    /// </summary>
    /// <param name="vector">
    /// The vector that will be cross producted with the calling vector (the tail on the comparison vector)
    /// </param>
    /// <returns>
    /// The resulting cross product of the two.
    /// </returns>
    public Vector3d CrossProduct(Vector3d vector)
    {
      // Right-handed. For example, the X axis crossed with the Y axis gives the Z axis.
      return new Vector3d(Y * vector.Z - Z * vector.Y, Z * vector.X - X * vector.Z,
        X * vector.Y - Y * vector.X);
    }

    /// <summary>
    /// Normalizes the value of the vector throws exceptions when the vector 
    /// has a zero length
    /// </summary>
    public void Normalize()
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      double length = Length;
      _X /= length;
      _Y /= length;
      _Z /= length;
    }
    #endregion
    #region operators

    /// <summary>
    /// Adds two vectors works exactly as Add
    /// </summary>
    /// <returns>
    /// The vector representing the sum of the vectors.
    /// </returns>
    public static Vector3d operator +(Vector3d lhs, Vector3d rhs)
    {
      return new Vector3d(lhs.X + rhs.X, lhs.Y + rhs.Y, lhs.Z + rhs.Z);
    }

    /// <summary>
    /// Adds two vectors
    /// </summary>
    /// <param name="vector">
    /// The vector that next to be added to the calling vector
    /// </param>
    /// <returns>
    /// The vector representing the sum of the vectors
    /// </returns>
    public Vector3d Add(Vector3d vector)
    {
      return new Vector3d(X + vector.X, Y + vector.Y, Z + vector.Z);
    }

    /// <summary>
    /// Subtracts two vectors works exactly as Subtract
    /// </summary>
    /// <returns>
    /// The vector representing the difference of the vectors
    /// </returns>
    public static Vector3d operator -(Vector3d lhs, Vector3d rhs)
    {
      return new Vector3d(lhs.X - rhs.X, lhs.Y - rhs.Y, lhs.Z - rhs.Z);
    }

    /// <summary>
    /// Subtracts two vectors
    /// </summary>
    /// <param name="vector">
    /// The vector to be subtracted from the calling vector
    /// </param>
    /// <returns>
    /// The vector representing the difference of the vectors
    /// </returns>
    public Vector3d Subtract(Vector3d vector)
    {
      return new Vector3d(X - vector.X, Y - vector.Y, Z - vector.Z);
    }

    /// <summary>
    /// Negates the vector 
    /// </summary>
    /// <returns>
    /// The negative vector of the calling vector 
    /// </returns>
    public static Vector3d operator -(Vector3d vector)
    {
      return new Vector3d(-vector.X, -vector.Y, -vector.Z);
    }

    /// <summary>
    /// Negates the vector
    /// </summary>
    /// <returns>
    /// The negative vector of the calling vector 
    /// </returns>
    public Vector3d Negate()
    {
      return -this;
    }

    /// <summary>
    /// Multiplies a vector by a number (works exactly as Multiply)
    /// </summary>
    /// <param name="vector">
    /// The vector that is being multiplied
    /// </param>
    /// <param name="multiplier">
    /// The number representing the mutliple of the vector to be taken
    /// </param>
    /// <returns>
    /// The multiplied vector
    /// </returns>
    public static Vector3d operator *(Vector3d vector, double multiplier)
    {
      return new Vector3d(multiplier * vector.X, multiplier * vector.Y, multiplier * vector.Z);
    }

    /// <summary>
    /// Multiplies a vector by a number (works exactly as "*" but can be used on variables)
    /// </summary>
    /// <param name="multiplier">
    /// The number representing the multiple of the vector to be taken
    /// </param>
    /// <returns>
    /// The multiplied vector
    /// </returns>
    public Vector3d Multiply(double multiplier)
    {
      return this * multiplier;
    }

    /// <summary>
    /// Multiplies a vector by a number
    /// </summary>
    /// <param name="vector">
    /// The vector that is being multiplied
    /// </param>
    /// <param name="multiplier">
    /// The number representing the multiple of the vector to be taken
    /// </param>
    /// <returns>
    /// The multiplied vector
    /// </returns>
    public static Vector3d operator *(double multiplier, Vector3d vector)
    {
      return vector * multiplier;
    }

    /// <summary>
    /// Checks if the two vectors are equal
    /// </summary>
    /// <param name="lhs">
    /// Left hand vector for comparison
    /// </param>
    /// <param name="rhs">
    /// Right hand vector for comparison
    /// </param>
    /// <returns>
    /// True if the lengths of the vector are the same, in the same direction (giving a resulting vector of 0 length)
    /// otherwise false
    /// </returns>
    public static bool operator ==(Vector3d lhs, Vector3d rhs)
    {
      // Component-wise within ComparisonTolerance, so a == b and b == c do not make a == c.
      return ((lhs - rhs).IsZeroLength());
    }

    /// <summary>
    /// Vector.Equals.
    /// </summary>
    /// <param name="obj">
    /// Takes the given object and tests for equality
    /// </param>
    /// <returns>
    /// True if the vector and object are equal (through == override) otherwise false
    /// </returns>
    public override bool Equals(object obj)
    {
      // If parameter is null return false:
      if (obj == null)
      {
        return false;
      }

      // An object of another type is never equal.
      if (!(obj is Vector3d))
      {
        return false;
      }

      Vector3d ipt = (Vector3d)obj;
      return this == ipt;
    }

    /// <summary>
    /// Returns a hash code for the object based on the sum of the X, Y and Z 
    /// coordinate values (to allow two Vectors3d object with identical values to
    /// return the same hash code).
    /// </summary>
    public override int GetHashCode()
    {
      // Vectors that are equal within tolerance can hash differently, and any permutation of the
      // same components collides.
      return (_X + _Y + _Z).GetHashCode();
    }

    /// <summary>
    /// Checks if the two vectors are not equal
    /// </summary>
    /// <param name="lhs">
    /// Left hand vector for comparison
    /// </param>
    /// <param name="rhs">
    /// Right hand vector for comparison
    /// </param>
    /// <returns>
    /// True if the vectors are not equal otherwise false
    /// </returns>
    public static bool operator !=(Vector3d lhs, Vector3d rhs)
    {
      return !(lhs == rhs);
    }
    #endregion

    #region Extra methods
    /// <summary>
    /// Project this vector onto a plane, using an orthogonal projection
    /// </summary>
    /// <param name="planeNormal">
    /// The normal of the plane to project onto
    /// </param>
    public Vector3d OrthoProject(Vector3d planeNormal)
    {
      // Projection is delegated to an algorithm set on ExternalGeometry. Calling this before one
      // is provided throws.
      if (ExternalGeometry.Algorithms == null)
      {
        throw new InvalidOperationException("No external geometry algorthims provided");
      }

      return ExternalGeometry.Algorithms.OrthoProject(this, planeNormal);
    }

    /// <summary>
    /// Interrogates the vector line and returns the point lying at the given
    /// multiple of the vector from the base point
    /// </summary>
    /// <param name="point">
    /// The base point from which the vector is drawn
    /// </param>
    /// <param name="t">
    /// The multiple of the vector to move along from the base point
    /// </param>
    /// <returns>
    /// The point which lies along the vector line
    /// </returns>
    public Point3d GetPointOnLine(Point3d point, double t)
    {
        // The parameter t is in multiples of this vector, not in distance, unless the vector has
        // unit length. For example, the point (1, 0, 0) with vector (2, 0, 0) and t 0.5 gives (2,
        // 0, 0).
        double xPoint = point.X + (t * _X);
        double yPoint = point.Y + (t * _Y);
        double zPoint = point.Z + (t * _Z);

        return new Point3d(xPoint, yPoint, zPoint);
    }
    #endregion
  }
}
