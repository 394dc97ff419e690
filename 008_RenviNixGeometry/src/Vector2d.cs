using System;
using System.ComponentModel;
using System.Threading;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
  /// <summary>
  /// Represents 2d vectors and includes useful functions
  /// </summary>
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public struct Vector2d
  {
    #region static members

    /// <summary>
    /// Initialisation of a constant x-axis returning the result of the x-value of the given vector of 1 and y-value of 0
    /// </summary>
    public static readonly Vector2d XAxis = new Vector2d(1, 0);
    /// <summary>
    /// Initialisation of a constant y-axis returning the result of the x-value of the given vector of 0 and y-value of 1
    /// </summary>
    public static readonly Vector2d YAxis = new Vector2d(0, 1);

    #endregion

    #region Private variables
    private double _X;
    private double _Y;
    #endregion

    #region Constructor

    /// <summary>
    /// Constructs a vector with the given values of x and y
    /// </summary>
    /// <param name="x">
    /// The x-value of the vector
    /// </param>
    /// <param name="y">
    /// The y-value of the vector
    /// </param>
    public Vector2d(double x, double y)
    {
      _X = x;
      _Y = y;
    }

    /// <summary>
    /// Constructs a vector of the cos and sine as determined by the angle given
    /// </summary>
    /// <param name="angle">
    /// The angle used to determine the x and y of the vector from the cose and sine respectively of the angle
    /// </param>
    public Vector2d(double angle)
    {
      // The angle is in radians and the result is a unit vector.
      _X = System.Math.Cos(angle);
      _Y = System.Math.Sin(angle);
    }

    /// <summary>
    /// Constructs a vector from the x and y values of the given vector
    /// </summary>
    /// <param name="vector">
    /// The vector to be copied
    /// </param>
    public Vector2d(Vector2d vector)
    {
      _X = vector._X;
      _Y = vector._Y;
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

    public void Set(double x, double y)
    {
      _X = x;
      _Y = y;
    }

    /// <summary>
    /// Sets the values of the vector as determined by the cos and sine of the angle
    /// </summary>
    /// <param name="angle">
    /// The angle used to determined the x and y of the vector from the cos and sine of the angle
    /// </param> 
    public void Set(double angle)
    {
      _X = System.Math.Cos(angle);
      _Y = System.Math.Sin(angle);
    }

    /// <summary>
    /// Creates a new 2-dimensional vector out of a 3-d vector
    /// The z value is ignored
    /// </summary>
    /// <param name="vector">
    /// The 3-d vector that the new vector is based upon
    /// </param>
    public Vector2d(Vector3d vector) 
    {
      this._X = vector.X;
      this._Y = vector.Y;
    }
    #endregion
    #region Public Conversions
    /// <summary>
    /// Returns a vector3d from a given vector 2d, the z value is set to zero
    /// </summary>
    /// <param name="vector">
    /// The 2-d vector that the resulting 3-d vector is based upon
    /// </param>
    /// <returns>
    /// The 3-d vector resulting from the 2-d vector inputted
    /// </returns>
    public static explicit operator Vector3d(Vector2d vector)
    {
      return new Vector3d(vector.X, vector.Y, 0);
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
    /// Gets the length of the vector
    /// </summary>
    public double Length
    {
      get
      {
        return System.Math.Sqrt(_X * _X + _Y * _Y);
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
      // Each component is tested on its own against the absolute tolerance, so this is a per-axis
      // box test, not a true length test. A vector of (0.00007, 0.00007) counts as zero.
      return (Tolerance.IsNearZero(_X) && Tolerance.IsNearZero(_Y));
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
    public bool IsParallelTo(Vector2d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength,
          "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector2d pVector = this.Normal();
      Vector2d qVector = vector.Normal();
      // For unit vectors, the sum is near zero when they are opposite, and the difference is near
      // zero when they are the same. Either case counts as parallel.
      Vector2d sum = pVector + qVector;
      Vector2d difference = pVector - qVector;
      // The fixed 0.001 is on unit vectors and does not depend on Tolerance. A chord of 0.001 is
      // about 0.057 degrees.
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
    public bool IsPerpendicularTo(Vector2d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength,
          "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector2d normalVector = this.Normal();
      Vector2d normalForCompare = vector.Normal();
      double dot = normalVector.DotProduct(normalForCompare);
      // The dot of unit vectors is the cosine of the angle. A cosine below 0.002 allows about 0.11
      // degrees from 90.
      return System.Math.Abs(dot) < 0.002; // 0.1 Degrees
    }

    /// <summary>
    /// Returns the angle (in radians) between the calling vector and 
    /// the given vector
    /// </summary>
    /// <param name="vector">the vector to compare against the calling vector</param>
    /// <returns>the angle, in radians</returns>
    public double AngleTo(Vector2d vector)
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      if (vector.IsZeroLength())
        throw new ArgumentException(Resource.VectorZeroLength,
          "vector");
      // .Normal() will return a good normalized vector, 
      // or it will throw an exception because it is zero length
      Vector2d normalVector = this.Normal();
      Vector2d normalForCompare = vector.Normal();
      // Clamped because rounding can push the dot of two unit vectors just past ±1, where Acos
      // returns NaN.
      double dot = System.Math.Max(
        -1.0,
        System.Math.Min(1.0, normalVector.DotProduct(normalForCompare)));
      // Unsigned, in the range 0 to π. The direction of turn is lost.
      return System.Math.Acos(dot);
    }

    /// <summary>
    /// Returns a vector perpindicular to the calling vector, 
    /// rotated 90 degree counter-clockwise
    /// </summary>
    public Vector2d PerpendicularVector()
    {
      // For example, (1, 0) gives (0, 1).
      return new Vector2d(-Y, X);
    }

    /// <summary>
    /// Returns the direction of the calling vector (normalized vector)
    /// </summary>
    /// <returns>
    /// The direction of the calling vector
    /// </returns>
    public Vector2d Normal()
    {
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      // Works on a copy, so this vector is left unchanged.
      Vector2d vector = new Vector2d(this);
      vector.Normalize();
      return vector;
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
    public double DotProduct(Vector2d vector)
    {
      return X * vector.X + Y * vector.Y;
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
    public double CrossProduct(Vector2d vector)
    {
      // The z component of the 3d cross product. It is positive when the argument lies
      // counter-clockwise of this vector.
      return -Y * vector.X + X * vector.Y;
    }

    /// <summary>
    /// Normalizes the value of the vector throws exceptions when the vector 
    /// has a zero length
    /// </summary>
    public void Normalize()
    {
      // A vector that passes this per-axis check can still have a tiny length, and the divisions
      // below then magnify it.
      if (IsZeroLength())
        throw new InvalidOperationException(Resource.ThisVectorZeroLength);
      double length = Length;
      _X /= length;
      _Y /= length;
    }

    #endregion
    #region operators

    /// <summary>
    /// Adds two vectors works exactly as Add
    /// </summary>
    /// <returns>
    /// The vector representing the sum of the vectors.
    /// </returns>
    public static Vector2d operator +(Vector2d lhs, Vector2d rhs)
    {
      return new Vector2d(lhs.X + rhs.X, lhs.Y + rhs.Y);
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
    public Vector2d Add(Vector2d vector)
    {
      return new Vector2d(X + vector.X, Y + vector.Y);
    }

    /// <summary>
    /// Subtracts two vectors works exactly as Subtract
    /// </summary>
    /// <returns>
    /// The vector representing the difference of the vectors
    /// </returns>
    public static Vector2d operator -(Vector2d lhs, Vector2d rhs)
    {

      return new Vector2d(lhs.X - rhs.X, lhs.Y - rhs.Y);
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
    public Vector2d Subtract(Vector2d vector)
    {
      return new Vector2d(X - vector.X, Y - vector.Y);
    }

    /// <summary>
    /// Negates the vector 
    /// </summary>
    /// <returns>
    /// The negative vector of the calling vector 
    /// </returns>
    public static Vector2d operator -(Vector2d vector)
    {
      return new Vector2d(-vector.X, -vector.Y);
    }

    /// <summary>
    /// Negates the vector
    /// </summary>
    /// <returns>
    /// The negative vector of the calling vector 
    /// </returns>
    public Vector2d Negate()
    {
      return -this;
    }

    /// <summary>
    /// Multiplies a vector by a number (works exactly as Multiply)
    /// </summary>
    /// <returns>
    /// The multiplied vector
    /// </returns>
    public static Vector2d operator *(Vector2d vector, double multiplier)
    {
      return new Vector2d(multiplier * vector.X, multiplier * vector.Y);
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
    public Vector2d Multiply(double multiplier)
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
    public static Vector2d operator *(double multiplier, Vector2d vector)
    {
      return vector * multiplier;
    }

    /// <summary>
    /// Checks if the two vectors are equal
    /// </summary>
    /// <param name="lhs">
    /// Left hand vector for the operator
    /// </param>
    /// <param name="rhs">
    /// Right hand vector for the operator
    /// </param>
    /// <returns>
    /// True if the lengths of the vector are the same, in the same direction (giving a resulting vector of 0 length)
    /// otherwise false
    /// </returns>
    public static bool operator ==(Vector2d lhs, Vector2d rhs)
    {
      // Equality is within ComparisonTolerance per component, so == is not transitive.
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
      if (!(obj is Vector2d))
      {
        return false;
      }

      Vector2d ipt = (Vector2d)obj;
      return this == ipt;
    }

    /// <summary>
    /// Returns a hash code for the object based on the values of the + X and Y 
    /// coordinate values (to allow two Vectors2d object with identical values to
    /// return the same hash code).
    /// </summary>
    public override int GetHashCode()
    {
      // Equal vectors within tolerance can hash differently, so tolerant equality and hashing do
      // not agree for dictionary use. Swapped components, such as (1, 2) and (2, 1), collide.
      return (_X + _Y).GetHashCode();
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
    public static bool operator !=(Vector2d lhs, Vector2d rhs)
    {

      return !(lhs == rhs);
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Returns the string representation of the calling vector
    /// </summary>
    /// <returns>
    /// The string representation of the calling vector
    /// </returns>
    public override string ToString()
    {
      // Uses the current thread culture, so the decimal separator varies by machine. Parsing the
      // text back needs the same culture.
      return "("
        + this.X.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ", "
        + this.Y.ToString(Thread.CurrentThread.CurrentCulture.NumberFormat) + ")";
    }
    #endregion
  }
}
