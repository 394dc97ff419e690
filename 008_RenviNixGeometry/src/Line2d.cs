using System;
using RenviNix.Geometry;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RenviNix.Geometry
{
  /// <summary>
  /// Represents an infinite line in 2d space, defined by a base point and a direction vector.
  /// </summary>
  [
  Guid( "F4BF83B9-A82C-4f4f-99BA-75B0106AE05F" ),
  TypeConverterAttribute(typeof(ExpandableObjectConverter)),
  ]
  public class Line2d : LinearEntity2d
  {
    #region static members
    /// <summary>
    /// Initializes the x axis for all line2ds
    /// </summary>
    // Static readonly field of a _mutable_ object...but it's immutable for all practicle purposes
    public static readonly Line2d XAxis = new Line2d(Point2d.Origin, Vector2d.XAxis);

    // Static readonly field of a _mutable_ object...but it's immutable for all practicle purposes
    /// <summary>
    /// Initializes the y axis for all line2ds
    /// </summary>
    public static readonly Line2d YAxis = new Line2d(Point2d.Origin, Vector2d.YAxis);

    #endregion
    #region Private members
    private Point2d _Point;
    private Vector2d _DirectionVector;
    #endregion
    #region Constructors
    /// <summary>
    /// Constructs a line2d
    /// </summary>
    public Line2d(): base()
    { }

    /// <summary>
    /// Constructs a line2d from an existing point and vector
    /// </summary>
    /// <param name="point">
    /// The point from which the vector starts
    /// </param>
    /// <param name="vector">
    /// The direction vector of the line
    /// </param>
    public Line2d(Point2d point, Vector2d vector)
    {
      // The direction is stored as given, with no zero-length check and no normalising. Length
      // carries through to any caller that scales by it.
      Set(point, vector);
    }

    /// <summary>
    /// Constructs a line through two points
    /// </summary>
    /// <param name="pointOne">
    /// The first point that determines the direction of the line
    /// </param>
    /// <param name="pointTwo">
    /// The second point that determines the direcion of the line
    /// </param>
    public Line2d(Point2d pointOne, Point2d pointTwo)
    {
      Set(pointOne, pointTwo);
    }

    /// <summary>
    /// Constructs a line2d from an existing line2d
    /// </summary>
    /// <param name="line">
    /// The line2d giving direction and orientation of the new line2d
    /// </param>
    public Line2d(Line2d line)
    {
      // A reference test, since Line2d defines no == of its own.
      if(line == null)
        throw new ArgumentNullException("line");

      _Point = line._Point;
      _DirectionVector = line._DirectionVector;
    }

    /// <summary>
    /// Creates a projection of the input line in 3 space into 2 space, the projection
    /// will be made along the x-y plane by dropping the z-component of the 3 space line
    /// </summary>
    /// <param name="line">
    /// The 3 space line used to determine the 2 space projection
    /// </param>
    public Line2d(Line3d line)
    {
      if(line == null)
        throw new ArgumentNullException("line");

      // Drops Z from both the point and the direction. A line parallel to Z yields a zero-length
      // direction.
      this._Point = (Point2d)line.Point;
      this._DirectionVector = (Vector2d)line.DirectionVector;
    }
    #endregion
    #region Public Conversions
    /// <summary>
    /// Returns a 3-d line from a 2-d line by filling in 0 values for the z-component, all 
    /// useful properties are preserved
    /// </summary>
    /// <param name="line">
    /// The 2-d line from which the projection will be based upon
    /// </param>
    /// <returns>
    /// The resulting 3-d line of the projection of the 2-d
    /// </returns>
    public static explicit operator Line3d(Line2d line)
    {
      if (line == null)
        throw new ArgumentNullException("line");

      // Z is filled with 0 in both the point and the direction.
      return new Line3d(((Point3d)line.Point),
        ((Vector3d)line.DirectionVector));
    }

    /// <summary>
    /// Returns a 3-d line from a 2-d line by filling in 0 values for the z-component
    /// </summary>
    /// <returns>
    /// The resulting 3-d line projection
    /// </returns>
    public Line3d ToLine3d()
    {
      return (Line3d)this;
    }

    /// <summary>
    /// Sets this line from a 3d line, ignoring the z-coordinate
    /// </summary>
    /// <param name="line">
    /// The 3d line that gives the base point and direction of this line
    /// </param>
    public void FromLine3d(Line3d line)
    {
      if(line == null)
        throw new ArgumentNullException("line");

      this._Point = (Point2d)line.Point;
      this._DirectionVector = (Vector2d)line.DirectionVector;
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Retrieves information about the string of the calling line
    /// </summary>
    /// <returns> 
    /// The string information about the calling line which is made of the string representing the
    ///  value of the point with the string of the vector appended
    /// </returns>
    public override string ToString()
    {
      return string.Format("{0} {1}", _Point.ToString(), _DirectionVector.ToString());
    }

    /// <summary>
    /// Gets and sets the base point of the line
    /// </summary>
    public Point2d Point
    {
      get
      {
        return _Point;
      }
      set
      {
        _Point = value;
      }
    }

    /// <summary>
    /// Gets and sets the direction vector of the line
    /// </summary>
    public Vector2d DirectionVector
    {
      get
      {
        return _DirectionVector;
      }
      set
      {
        _DirectionVector = value;
      }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Sets the base point and direction vector of the line by translating the two points into the
    /// a point and a vector in 2d space
    /// </summary>
    /// <param name="pointOne">
    /// The first point used to represent the direction of the vector through translating one point
    /// to another
    /// </param>
    /// <param name="pointTwo">
    /// The second point used to translate the first into a direction vector
    /// </param>
    public void Set(Point2d pointOne, Point2d pointTwo)
    {
      _Point = pointOne;
      // The direction keeps the distance between the points. Equal points give a zero-length
      // direction without any error.
      _DirectionVector = pointTwo - pointOne;
    }

    /// <summary>
    /// Sets the base point and direction vector of the line to the point and vector that are passed
    /// in respectively
    /// </summary>
    /// <param name="point">
    /// The point to be used as the base point of the line
    /// </param>
    /// <param name="vector">
    /// The vector used as the direction vector of the line
    /// </param>
    public void Set(Point2d point, Vector2d vector)
    {
      _Point = point;
      _DirectionVector = vector;
    }
    
    /// <summary>
    /// Creates a new line2d through the given point that is perpendicular to the calling line
    /// </summary>
    /// <param name="point">
    /// The point that the new line will be projected from
    /// </param>
    public Line2d CreatePerpendicularLine(Point2d point)
    {
      // Rotates the direction 90 degrees counter-clockwise and keeps its length. A zero direction
      // gives a zero direction.
      Vector2d _NewVector =
        new Vector2d(-_DirectionVector.Y,
          _DirectionVector.X);
      return new Line2d(point, _NewVector);
    }

    #endregion
    #region Extrusion methods

    /// <summary>
    /// The direction of the line represented by the direction vector
    /// </summary>
    public override Vector2d Direction()
    {
      return _DirectionVector;
    }

    /// <summary>
    /// The base point of the line
    /// </summary>
    public override Point2d PointOnLine()
    {
      return _Point;
    }

    /// <summary>
    /// Translates the location of the line by the given vector in two dimensional space
    /// </summary>
    /// <param name="vector">
    /// The vector used to translate the line from the base
    /// </param>
    public override void TranslateBy(Vector2d vector)
    {
      // Only the base point moves; the direction is unchanged.
      _Point = _Point + vector;
    }

    /// <summary>
    /// Returns false because Line2d is an infinite line
    /// </summary>
    public override bool IsSegment()
    {
      return false;
    }
    #endregion
  }
}
