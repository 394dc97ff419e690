using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RenviNix.Geometry;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
  /// <summary>
  /// Represents an arc in 2d space working counter clockwise 
  /// This arc will always take the shortest arc around. 
  /// </summary>
  [
  Guid( "D996FA88-4270-4546-A176-DF1252EBDCB7" ),
  TypeConverterAttribute(typeof(ExpandableObjectConverter)),
  ]
  public class Arc
  {
    #region Private Fields
    private Point3d _centre;
    private Point3d _from;
    private Point3d _to;
    private bool _clockwise;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructs an arc from one point to another around a given centre point.
    /// By default the arc will be counter clockwise. 
    /// </summary>
    /// <param name="from">
    /// From point.
    /// </param>
    /// <param name="to">
    /// To point.
    /// </param>
    /// <param name="centre">
    /// Centre point.
    /// </param>
    public Arc(Point3d from, Point3d to, Point3d centre)
      : this(false,
        from, to, centre)
    {
    }

    /// <summary>
    /// Constructs an arc from one point to another around a given centre point in 
    /// the given direction .
    /// </summary>
    /// <param name="clockwise">
    /// A Boolean value specifying whether the arc swings clockwise (true)
    /// or counter-clockwise (false).
    /// </param>
    /// <param name="from">
    /// From point.
    /// </param>
    /// <param name="to">
    /// To point.
    /// </param>
    /// <param name="centre">
    /// Centre point.
    /// </param>
    /// <seealso cref="Centre"/>
    /// <seealso cref="To"/>
    /// <seealso cref="From"/>
    /// <seealso cref="Clockwise"/>
    public Arc(bool clockwise, 
      Point3d from, Point3d to, Point3d centre)
    {
      _clockwise = clockwise;
      _from = from;
      _to = to;
      _centre = centre;
    }

    /// <summary>
    /// Constructs an arc between two points through a third
    /// </summary>
    /// <param name="from">
    /// From point.
    /// </param>
    /// <param name="to">
    /// To point.
    /// </param>
    /// <param name="through">
    /// Through point.
    /// </param>
    /// <param name="valid">
    /// If the arc is valid (ie a circle could be found through the three points).
    /// </param>
    public Arc(Point3d from, Point3d to, Point3d through, out bool valid)
    {
      _from = from;
      _to = to;
      Circle nullableCircle = Circle.CircleFrom3Points(from, to, through);
      if (nullableCircle == null)
      {
        // From and To are already set but the centre and direction keep their defaults, so callers
        // must check valid before using the arc.
        valid = false;
        return;
      }
      valid = true;
      _centre = nullableCircle.Centre;

      // Signed twice the area of the triangle from, to, through, from the 2d cross product of the
      // chords; the sign gives which side of the chord the through point lies on. Z is ignored.
      double Z
        = (to.X - from.X) * (from.Y - through.Y)
        - (from.X - through.X) * (to.Y - from.Y);

      // Dividing by the chord length turns the area into the through point's perpendicular offset
      // from the chord, so the sign test below is against a distance in internal units. A zero
      // chord length is ruled out earlier, because no circle passes through coincident from and to
      // points.
      Z /= to.DistanceTo(from);
      // An offset within comparison tolerance of zero counts as counter-clockwise, so only a clear
      // negative offset makes the arc clockwise.
      _clockwise = Z < -Tolerance.ComparisonTolerance;
    }

    #endregion
    #region Public Properties

    /// <summary>
    /// Gets and sets the Arc's centre point
    /// </summary>
    public Point3d Centre
    {
      get { return _centre; }
      set { _centre = value; }
    }

    /// <summary>
    /// Gets and sets the Arc's start point
    /// </summary>
    public Point3d From
    {
      get { return _from; }
      set { _from = value; }
    }

    /// <summary>
    /// Gets and sets the Arc's end point
    /// </summary>
    public Point3d To
    {
      get { return _to; }
      set { _to = value; }
    }

    /// <summary>
    /// Returns the Point mid-arc that lies on the arc. 
    /// </summary>
    public Point3d MidPoint
    {
      get
      {
        Point2d arcCentre = new Point2d(_centre);
        // Bisects in the 2d plane of the centre. The result is then carried back onto the plane of
        // the three defining points, so the mid-point also holds for arcs that are not flat in XY.
        Point3d[] midPoints = { new Point3d(arcCentre.MovePolar(Radius, StartAngle.BisectTo(EndAngle))) };
        // A half-circle has its ends in line with the centre, which fixes no plane, so the
        // horizontal plane through the centre is taken for it.
        Plane arcPlane = (_from - _centre).IsParallelTo(_to - _centre) ? new Plane(_centre, Vector3d.ZAxis) : new Plane(_from, _to, _centre);
        // The 2d point is carried vertically onto the plane.
        Vector3d dispChange = Vector3d.ZAxis;
        Point3d[] projectedPoints;
        arcPlane.projectPoints(midPoints, dispChange, out projectedPoints);
        return projectedPoints[0];
      }
    }

    /// <summary>
    /// Returns the radius of the circle
    /// </summary>
    public double Radius
    {
      get
      {
        // Measured to From only; To is assumed to lie on the same circle and is never checked.
        return this._centre.DistanceTo(this._from);
      }
    }

    /// <summary>
    /// Gets and sets whether the arc swings clockwise (true)
    /// or counter-clockwise (false).
    /// </summary>
    public bool Clockwise
    {
      get
      {
        return _clockwise;
      }

      set
      {
        _clockwise = value;
      }
    }

    /// <summary>
    /// Returns the angle that the arc starts at. 
    /// </summary>
    /// <returns>
    /// The angle that the arc starts at
    /// </returns>
    public Angle StartAngle
    {
      get
      {
        // For a clockwise arc the ends are swapped, so StartAngle to EndAngle always runs
        // counter-clockwise. A clockwise arc from A to B is the counter-clockwise sweep from B to
        // A.
        if(_clockwise)
          return new Point2d(_centre).AngleTo(new Point2d(_to));
        else
          return new Point2d(_centre).AngleTo(new Point2d(_from));
      }
    }
    
    /// <summary>
    /// Returns the angle that the arc ends at
    /// </summary>
    /// <returns>
    ///The angle that the arc ends at
    /// </returns>
    public Angle EndAngle
    {
      get
      {
        // Mirrors StartAngle: a clockwise arc ends, in the counter-clockwise sense, at its From
        // point.
        if (_clockwise)
          return new Point2d(_centre).AngleTo(new Point2d(_from));
        else
          return new Point2d(_centre).AngleTo(new Point2d(_to));
      }
    } 

    #endregion
  }
}
