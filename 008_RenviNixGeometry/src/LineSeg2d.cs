using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Models a 2 dimensional line segment.  Defined by 2 points.
	/// </summary>
	[Guid("00C94F3C-2B83-4560-AA8E-4F59EF0DD9A6")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LineSeg2d : LinearEntity2d
	{
		#region Class members

		// The start and end members are accessed by the class as opposed to the 
		// public properties because this is more efficient in terms operations
		// such as normals which require direct access to the  start and end points.
		private Point2d _Start;
		private Point2d _End;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg2d"/> class.
		/// </summary>
		public LineSeg2d() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg2d"/> class.
		/// </summary>
		/// <param name="start">Start point of line</param>
		/// <param name="end">End point of line</param>
		public LineSeg2d(Point2d start, Point2d end)
		{
			// Stores the given points as they are, so a zero-length segment is accepted; methods
			// that divide by the length then divide by zero.
			Set(start, end);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg2d"/> class.
		/// </summary>
		public LineSeg2d(LineSeg2d lineSeg)
		{
			if (lineSeg == null)
			{
				// The reported parameter name is "line", not "lineSeg".
				throw new ArgumentNullException("line");
			}

			Set(lineSeg.Start, lineSeg.End);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg2d"/> class.
		/// </summary>
		/// <param name="line"></param>
		public LineSeg2d(LineSeg3d  line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			// Only X and Y are kept. The Z of both ends is dropped by the Point3d to Point2d
			// conversion.
			Set((Point2d)line.Start, (Point2d)line.End);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Explicitly convert a two dimensional line segment to a three dimensional line.
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public static explicit operator LineSeg3d(LineSeg2d line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			return new LineSeg3d((Point3d)line.Start, (Point3d)line.End);
		}

		/// <summary>
		/// Returns this instance as a three dimensional line segment
		/// </summary>
		/// <returns></returns>
		public LineSeg3d ToLineSeg3d()
		{
			return((LineSeg3d)this);
		}

		/// <summary>
		/// Populates this instance from a three dimensional line segment
		/// </summary>
		/// <param name="line"></param>
		public void FromLineSeg3d(LineSeg3d  line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			Set((Point2d)line.Start, (Point2d)line.End);
		}


		/// <summary>
		/// Returns a string that represents the current object. 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return(String.Format( "{0} {1}", _Start.ToString(), _End.ToString()));
		}

		#endregion
		#region Properties

		/// <summary>Gets or sets the starting point.</summary>
		/// <value>A <see cref="Point2d"/>  representing the start point of the line.</value>
		public Point2d Start
		{
			get { return _Start; }
			set { _Start = value; }
		}

		/// <summary>Gets or sets the end point.</summary>
		/// <value>A <see cref="Point2d"/>  representing the end point of the line. </value>
		public Point2d End
		{
			get { return _End; }
			set { _End = value; }
		}

		/// <summary>
		/// Returns the length of the segment
		/// </summary>
		public double Length
		{
			// The length is recomputed from the end points on every read, so it follows changes
			// made through Start and End.
			get { return Direction().Length; }
		}

		#endregion

		/// <summary>
		/// Returns the mid point of the segment
		/// </summary>
		/// <returns></returns>
		public Point2d  Midpoint()
		{
			// Start plus half of End minus Start. For example (0,0) and (4,2) give (2,1).
			return (_Start + 0.5 * Direction());
		}

		/// <summary>
		/// Sets the line start and end
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		public void Set(Point2d start, Point2d end)
		{
			_Start = start;
			_End = end;
		}


		/// <summary>
		/// Returns the direction vector that indicates the direction of the line.
		/// </summary>
		/// <returns></returns>
		public override Vector2d Direction()
		{
			return(_End - _Start);
		}


		/// <summary>
		/// Returns the point from which the dircton vector starts
		/// </summary>
		/// <returns></returns>
		public override Point2d PointOnLine()
		{
			return(_Start);
		}


		/// <summary>
		/// Returns true for a finite line segment.  Returns false for an infinite line.
		/// </summary>
		/// <returns></returns>
		public override bool IsSegment()
		{
			// This class always defines a finite line 
			return(true);
		}

		/// <summary>
		/// Translates the line by the specifiled vector in the x and y directions.
		/// </summary>
		/// <param name="vector">Translation vector</param>
		public override void TranslateBy(Vector2d vector)
		{
			_Start += vector;
			_End += vector;
		}

		/// <summary>
		/// Gets if the point is on this line segment.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool IsOn(Point2d point)
		{
			Point2d calced = ClosestPointTo(point);
			// This is an exact equality test on the projected point, with no tolerance, so
			// rounding can make a point that lies on the segment report false.
			return(calced == point);
		}

		/// <summary>
		/// Gets if the point is on this line segment.
		/// </summary>
		/// <param name="point"></param>
		/// /// <returns></returns>
		public bool IsBetween(Point2d point)
		{
			// Uses the fact that the parametric equation for a line is:
			//
			//		p = p1 + t (p2-p1)
			//
			// When t varies from zero to 1 we get all points along the line.

			double t = PointScale(point);

			// t is widened by the tolerance at both ends, so points just past either end still
			// count as between. This tests only the position along the line, not the distance from
			// it.
			return( -Tolerance.NormalisedTolerance <= t && t <= 1.0 + Tolerance.NormalisedTolerance );
		}

		/// <summary>
		/// Returns if the point is a long the length of the segment and sets the 't' value
		/// that corresponds to the position along the segment.
		/// </summary>
		/// <param name="point">The point to be compared.</param>
		/// <param name="t">The scale of the point to the segment length.
		/// Returns true if the point is on the length of the segment, otherwise false.
		/// </param>
		public bool IsBetween(Point2d point, out double t)
		{
			// Uses the fact that the parametric equation for a line is:
			//
			//		p = p1 + t (p2-p1)
			//
			// When t varies from zero to 1 we get all points along the line.
			t = PointScale(point);

			return( -Tolerance.NormalisedTolerance <= t && t <= 1.0 + Tolerance.NormalisedTolerance );
		}

		/// <summary>
		/// Get the projected distance
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public double PointScale(Point2d point)
		{
			// Uses the fact that the parametric equation for a line is:
			//
			//		p = p1 + t (p2-p1)
			//
			// When t varies from zero to 1 we get all points along the line.

			double dirX = _End.X - _Start.X;
			double dirY = _End.Y - _Start.Y;

			// Squared length of the segment. It is zero when Start equals End, and then the
			// division below gives NaN or infinity.
			double lenSq = dirX*dirX + dirY*dirY;

			// This is the projection of (point - Start) onto the direction, divided by the squared
			// length. For Start (0,0), End (4,0) and point (2,3), t = 8/16 = 0.5.
			return( ((point.X - _Start.X) * dirX + (point.Y - _Start.Y) * dirY) / lenSq );
		}

		#region Segment Operations

		/// <summary>
		/// Merges 2 colinear segments
		/// </summary>
		/// <param name="seg1">segment 1</param>
		/// <param name="seg2">Segment 2</param>
		/// <returns>merged segments</returns>
		public static LineSeg2d Merge(LineSeg2d seg1, LineSeg2d seg2)
		{
			if (seg1 == null || seg2 == null)
			{
				throw new ArgumentNullException("seg1 or seg2 is null");
			}
			// Stays null when the segments are not colinear, or when they neither touch nor
			// overlap, so callers must check the result for null.
			LineSeg2d returnLineSeg = null;
			if (seg1.IsColinearWith(seg2))
			{
				// Merging requires a shared end point, or an end of seg2 lying on seg1. This test
				// does not detect the case where seg2 fully contains seg1.
				if (seg1.Start == seg2.Start || seg1.Start == seg2.End ||
					seg1.End == seg2.Start || seg1.End == seg2.End ||
					seg1.IsOn(seg2.Start) || seg1.IsOn(seg2.End))
				{
					Point2d  start, end;

					double distStartEnd1 = seg1.Start.DistanceTo(seg1.End);
                    double distP1Start2 = seg1.Start.DistanceTo(seg2.Start);
                    double distP1End2 = seg1.Start.DistanceTo(seg2.End);

					// The new end is whichever of seg1.End, seg2.Start or seg2.End lies farthest
					// from seg1.Start. For seg1 (0,0)-(2,0) and seg2 (1,0)-(5,0), the distances
					// are 2, 1 and 5, so the end is (5,0).
					if (distStartEnd1 > distP1Start2 && distStartEnd1 > distP1End2)
					{
						end = seg1.End;
					}
					else if (distP1Start2 > distP1End2)
					{
						end = seg2.Start;
					}
					else
					{
						end = seg2.End;
					}

					double distEndStart1 = end.DistanceTo(seg1.Start);
					double distEndEnd1 = end.DistanceTo(seg1.End);
					double distEndStart2 = end.DistanceTo(seg2.Start);
					double distEndEnd2 = end.DistanceTo(seg2.End);

					// The new start is whichever of the four input points lies farthest from the
					// chosen end. In the example above that is (0,0), which gives (0,0)-(5,0).
					if (distEndStart1 > distEndEnd1 && distEndStart1 > distEndStart2 && distEndStart1 > distEndEnd2)
					{
						start = seg1.Start;
					}
					else if (distEndEnd1 > distEndStart2 && distEndEnd1 > distEndEnd2)
					{
						start = seg1.End;
					}
					else if (distEndStart2 > distEndEnd2)
					{
						start = seg2.Start;
					}
					else
					{
						start = seg2.End;
					}

					returnLineSeg = new LineSeg2d(start, end);
				}
			}
			return returnLineSeg;
		}

		/// <summary>
		/// Extends the line by the specified length it the start and end of the line.
		/// </summary>
		/// <param name="dist">Extension length</param>
		public LineSeg2d Extend(double dist)
		{
			double dx = _End.X - _Start.X;
			double dy = _End.Y - _Start.Y;
			// A zero-length segment gives len 0, and the division below then gives NaN
			// coordinates.
			double len = Math.Sqrt(dx * dx + dy * dy);

			// This scales the unit direction by dist. Each end moves outward by dist, so the
			// length grows by 2*dist. A negative dist shortens the segment from both ends.
			double rx = dx * dist / len;
			double ry = dy * dist / len;

			Point2d newStart = new Point2d(_Start.X - rx, _Start.Y - ry);
			Point2d newEnd = new Point2d(_End.X + rx, _End.Y + ry);

			return new LineSeg2d( newStart, newEnd);
		}


		#endregion

		#region Intesection Operations


		/// <summary>
		/// Determines if 2 segments intersect
		/// </summary>
		/// <param name="segA"></param>
		/// <param name="segB"></param>
		/// <param name="point">intersection</param>
		/// <returns></returns>
		public static bool Intersects(LineSeg2d segA, LineSeg2d segB, out Point2d point)
		{
			// See http://mathworld.wolfram.com/Line-LineIntersection.html
			// and http://mathworld.wolfram.com/Cramer'sRule.html
			//
			//	a1 = a2 - cross product of the direction vectors
			//  b1 = b2 - distance between the 2 points
			//  c1 = c2 - distance between the line start and the point (either) on line 2

			double a1 = (segA.End.Y - segA.Start.Y);
			// Each segment is written as a line a*x + b*y + c = 0, with a = dy, b = -dx and c =
			// -(a*x0 + b*y0).
			double b1 = (segA.Start.X - segA.End.X);
			double c1 = -(a1 * segA.Start.X + b1 * segA.Start.Y);

			double a2 = (segB.End.Y - segB.Start.Y);
			double b2 = (segB.Start.X - segB.End.X);
			double c2 = -(a2 * segB.Start.X + b2 * segB.Start.Y);

			// Determinant of the two line equations. It is zero only when the directions are
			// parallel.
			double det = a1 * b2 - a2 * b1;
	
			// If det is zero then the lines were parallel
			if (Tolerance.IsNormalNearZeroSquared(det))
			{
				point = Point2d.Origin;
				// On failure, point is set to the origin only to satisfy the out parameter.
				return false;
			}

			// Otherwise the lines cross, and it is an intersection only where both segments reach
			point = new Point2d((b1 * c2 - b2 * c1) / det, 
                (c1 * a2 - c2 * a1) / det);

			return segA.IsBetween(point) && segB.IsBetween(point);
		}

		
		/// <summary>
		/// Determines if a line segment intersects the specified line.
		/// </summary>
		/// <param name="lineA"></param>
		/// <param name="segB"></param>
		/// <param name="point">Intersection point</param>
		/// <returns></returns>
		public static bool Intersects(Line2d lineA, LineSeg2d segB,  out Point2d point)
		{
			// See http://mathworld.wolfram.com/Line-LineIntersection.html
			// and http://mathworld.wolfram.com/Cramer'sRule.html
			//
			//	a1 = a2 - cross product of the direction vectors
			//  b1 = b2 - distance between the 2 points
			//  c1 = c2 - distance between the line start and the point (either) on line 2

			double a1 = lineA.DirectionVector.Y;
			// Line2d is given by a point and a direction, so the coefficients come from
			// DirectionVector rather than from two end points.
			double b1 = -lineA.DirectionVector.X;
			double c1 = -(a1 * lineA.Point.X + b1 * lineA.Point.Y);

			double a2 = (segB.End.Y - segB.Start.Y);
			double b2 = (segB.Start.X - segB.End.X);
			double c2 = -(a2 * segB.Start.X + b2 * segB.Start.Y);

			double det = a1 * b2 - a2 * b1;
	
			// If det is zero then the lines were parallel
			if (Tolerance.IsNormalNearZeroSquared(det))
			{
				point = Point2d.Origin;
				return false;
			}

			// Otherwise the lines cross, and it is an intersection only where the segment reaches
			point = new Point2d((b1 * c2 - b2 * c1) / det, 
                (c1 * a2 - c2 * a1) / det);

			return segB.IsBetween(point);
		}

		#endregion
	}
}
