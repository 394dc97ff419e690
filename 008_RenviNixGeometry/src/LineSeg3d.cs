using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Defines a line segment in three dimensions defined by 2 points.
	/// </summary>
	[Guid("8D54F38F-2793-4f0d-8FB5-C78FD7F5EA4E")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LineSeg3d : LinearEntity3d
	{
		#region Class members

		// The start and end members are accessed by the class as opposed to the 
		// public properties because this is more efficient in terms operations
		// such as normals which require direct access to the  start and end points.
		private Point3d _Start;
		private Point3d _End;


		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg3d"/> class.
		/// </summary>
		public LineSeg3d() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg3d"/> class.
		/// </summary>
		/// <param name="start">Start of segment</param>
		/// <param name="end">End of segment</param>
		public LineSeg3d(Point3d start, Point3d end)
		{
			// The end points are stored without any check, so a zero-length segment is possible.
			Set(start, end);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg3d"/> class.
		/// 2d line segment will have a z value of zero.
		/// </summary>
		/// <param name="line"></param>
		public LineSeg3d(LineSeg2d line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			// This uses the 2D to 3D point conversion. The class summary says Z becomes zero.
			Set((Point3d)line.Start, (Point3d)line.End);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineSeg3d"/> class.
		/// </summary>
		/// <param name="segment"></param>
		public LineSeg3d(LineSeg3d segment)
		{
			if (segment == null)
			{
				throw new ArgumentNullException("segment");
			}

			Set(segment.Start, segment.End);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Returns this instance as a two dimensional line segment
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public static explicit operator LineSeg2d(LineSeg3d line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			return new LineSeg2d((Point2d)line.Start, (Point2d)line.End);
		}

		/// <summary>
		/// Returns this instance as a two dimensional line segment
		/// </summary>
		/// <returns></returns>
		public LineSeg2d ToLineSeg2d()
		{
			return((LineSeg2d)this);
		}

		/// <summary>
		/// Populates this instance from a two dimensional line segment
		/// Z values = 0
		/// </summary>
		/// <param name="line"></param>
		public void FromLineSeg2d(LineSeg2d line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			Set((Point3d)line.Start, (Point3d)line.End);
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
		/// <value>A <see cref="Point3d"/>  representing the start point of the line.</value>
		public Point3d Start
		{
			get { return _Start; }
			set { _Start = value; }
		}

		/// <summary>Gets or sets the end point.</summary>
		/// <value>A <see cref="Point3d"/>  representing the end point of the line. </value>
		public Point3d End
		{
			get { return _End; }
			set { _End = value; }
		}

		/// <summary>
		/// Returns the length of the segment
		/// </summary>
		public double Length
		{
			get { return Direction().Length; }
		}

		#endregion

		/// <summary>
		/// Returns the mid point of the segment
		/// </summary>
		/// <returns></returns>
		public Point3d  Midpoint()
		{
			return (_Start + 0.5 * Direction());
		}


		/// <summary>
		/// Sets the line start and end
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		public void Set(Point3d start, Point3d end)
		{
			_Start = start;
			_End = end;
		}

		/// <summary>
		/// Gets if a point is on the line segment.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool IsOn(Point3d point)
		{
			return(IsPointOnSegment (point));
		}
    
		/// <summary>
		/// Gets is a point is on the segment of the line
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public  bool IsPointOnSegment(Point3d point)
		{
			// check if either of the endpoints are the passed point
			if (Tolerance.IsNearZeroSquared(point.DistanceToSquared( this.Start)) ||
				Tolerance.IsNearZeroSquared(point.DistanceToSquared (this.End)))
			{
				return ( true );
			}
      
			Vector3d segmentDirectionVector = new Vector3d( this._Start, this._End);
			Vector3d otherDirectionVector = new Vector3d( this._Start, point);
			double dotOfSegment = segmentDirectionVector.LengthSquared;
      
			// A zero-length segment cannot be parameterised. Any point other than its end point is
			// therefore not on it.
			if (Tolerance.IsNearZeroSquared ( dotOfSegment))
			{
				return false;
			}
      
			double t = segmentDirectionVector.DotProduct( otherDirectionVector) / dotOfSegment;
      
			// t outside [0,1] is rejected with no tolerance. Only the exact end points are
			// admitted by the earlier check.
			if (t < 0 || t > 1)
			{
				// Segment does not contain point
				return (false);
			}
      
			Point3d calcPoint =  GetPointOnLine ( t);
      
			// t only places the foot of the perpendicular; this final distance test checks that
			// the point actually lies on the line.
			return (Tolerance.IsNearZeroSquared ( point.DistanceToSquared ( calcPoint)));
		}

		/// <summary>
		/// A point along the vector based on the parameter t
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		public Point3d GetPointOnLine(double t)
		{
			// Linear interpolation. t = 0 gives Start, t = 1 gives End, and values outside [0,1]
			// extrapolate along the line.
			double xPoint = this._Start.X + t*( this._End.X - this._Start.X);
			double yPoint = this._Start.Y + t*( this._End.Y - this._Start.Y);
			double zPoint = this._Start.Z + t*( this._End.Z - this._Start.Z);

			return ( new Point3d(xPoint,yPoint,zPoint));
		}

		/// <summary>
		/// split segment at a point that lies on the segment - if point is one of the 
		/// endpoints, returns false - if point is not on the segent returns false
		/// otherwise returns true and sets the newSegment
		/// </summary>
		/// <param name="point">a 3d point</param>
		/// <param name="newSegment">a segment</param>
		/// <returns></returns>
		public bool split(Point3d  point, out LineSeg3d  newSegment)
		{
			newSegment = null;
			// The end point comparisons are exact. A point within tolerance of an end passes
			// IsPointOnSegment and can then produce a near-zero-length piece.
			if ((IsPointOnSegment(point) == false) || (point == this.End) || (point == this.Start))
			{
				// no split to do...
				return(false); 
			}

			// This instance keeps Start to point and the new segment takes point to End. The new
			// segment must be built before End is overwritten.
			newSegment = new LineSeg3d(point, End);
			this.End = point;
			return (true);
		}

		/// <summary>
		/// Translates the line by the specified vector
		/// </summary>
		/// <param name="vector">Translation vector</param>
		public override void  
			TranslateBy(Vector3d vector)
		{
			_Start += vector;
			_End += vector;
		}

		/// <summary>
		/// ShiftUp - Change the z coordinate by +dz - This method
		/// should be used sparingly because it does not effect the length of the line.
		/// </summary>
		/// <param name="dz"></param>
		public void ShiftUp(double dz)
		{
			// Only Z changes, so both ends move by dz and the length stays the same.
			_Start = new Point3d(_Start.X,_Start.Y,_Start.Z + dz);
			_End = new Point3d(_End.X,_End.Y,_End.Z + dz);
		}

		/// <summary>
		/// ShiftDown - Change the z coordinate by -dz - This method
		/// should be used sparingly because it does not effect the length of the line.
		/// </summary>
		/// <param name="dz"></param>
		public void ShiftDown(double dz)
		{
			_Start = new Point3d(_Start.X,_Start.Y,_Start.Z - dz);
			_End = new Point3d(_End.X,_End.Y,_End.Z - dz);
		}

		/// <summary>
		/// Swaps the start and end point of the line.
		/// </summary>
		public void Reverse()
		{
			Point3d temp = _Start;
			_Start = _End;
			_End = temp;
		}

		/// <summary>
		/// Returns the shortest linear distance between this and the other lineseg3d
		/// Works correctly when the ends of the lines are not at equal heights
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public LineSeg3d ShortestLineTo(LineSeg3d other)
		{
			if (!this.IsParallelTo(other))
			{
				// a and b point from end to start. The signs of d, e and f below depend on this
				// orientation.
				Vector3d a = new Vector3d(other.End, other.Start);
				Vector3d b = new Vector3d(End, Start);
				Vector3d c = new Vector3d(Start, other.Start);

				double d = a.DotProduct(c);
				double e = b.DotProduct(a);
				double f = b.DotProduct(c);
				double g = other.Length*other.Length;
				double h = Length*Length;

				// i is the Gram determinant |a|²|b|² - (a·b)². It is zero when the directions are
				// parallel.
				double i = h*g - e*e;

				// Check to see if the segments are parallel in which case i is zero
				if (! Tolerance.IsNormalNearZeroSquared(i))
				{
					// These are parameters of the closest points on the two infinite lines. The
					// check below decides whether each one falls within its segment.
					double t1 = (d*e - f*g)/i;
					double t2 = (d + e*t1)/g;

					if (Tolerance.IsValidNormal(t1) && Tolerance.IsValidNormal(t2))
					{
						Point3d ret1 = GetPointOnLine(t1);
						Point3d ret2 = other.GetPointOnLine(t2);
						return (new LineSeg3d(ret1, ret2));
					}
					else if (Tolerance.IsValidNormal(t1))
					{
						// Only this segment's parameter is valid, so the closest point on other to
						// that point is used.
						Point3d  ret1 = GetPointOnLine(t1);
						Point3d  ret2 = other.ClosestPointTo( ret1);
						return (new LineSeg3d( ret1, ret2));
					}
					else if (Tolerance.IsValidNormal(t2))
					{
						Point3d  ret1 = other.GetPointOnLine(t2);
						Point3d  ret2 = ClosestPointTo( ret1);
						// The result is built so that it always runs from this segment to other.
						return (new LineSeg3d( ret2, ret1));
					}

				}
			}
			else
			{
				// Create a transform based on the direction vector of this line.

				Vector3d lineOneDirection = Direction();
				// directionN1 is the unit direction of this line. The two vectors below complete a
				// right-handed frame, so in that frame this line lies along X from 0 to Length.
				Vector3d directionN1 = lineOneDirection.Normal();
				Vector3d directionN2 = directionN1.PerpendicularVector();
				Vector3d directionN3 = directionN1.CrossProduct(directionN2);

				// The x direction of the transform is set to be the direction of this line.
				TransformationMatrix transform = new TransformationMatrix(this.Start,directionN1,
					directionN2, directionN3);

				// Now determine the plan position of the other line.

				LineSeg3d  testSegment = new LineSeg3d(other);

				// Mapping other into the local frame makes its X range directly comparable with
				// [0, Length].
				testSegment.TransformBy(transform.Inverse());

#region Determine Shortest Segment - x values test
				// If there is overlap of the 2 linesegs, then return the shortest segment 
				// between the lines. if not - then there is no overlap...
				double boundsStart = 0;
				double boundsEnd = Length;

				Interval bounds = new Interval(boundsStart, boundsEnd);
				Interval otherBounds = new Interval(testSegment.Start.X, testSegment.End.X);
				Interval overlap = bounds.IntersectWith(otherBounds, 0.0);

				if (overlap != null)
				{
	                // Parallel segments that overlap are joined at the middle of the overlap,
	                // converted to a parameter on each segment. The other segment's X may run either
	                // way, so its parameter is taken over its own X span.
	                return (new LineSeg3d (GetPointOnLine(overlap.MidPoint / Length), other.GetPointOnLine((overlap.MidPoint - testSegment.Start.X) / (testSegment.End.X - testSegment.Start.X))));
				}
#endregion
			}

			// Else - the lines do not intersect so the shortest line will be one of the
			// endpoints joined to the nearest point on line 2.

			LineSeg3d line1 = new LineSeg3d( this.Start, other.ClosestPointTo(this.Start));
			LineSeg3d line2 = new LineSeg3d( this.End, other.ClosestPointTo(this.End));
			if (line2.Length < line1.Length)
			{
				line1 = line2;
			}
			return ( line1 );
		}

		/// <summary>
		/// Returns the shortest distance from the line to the point in the plan's x and y axes.
		/// Assumes the line has no vertical component but it may work fine even if it does.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public double PlanDistanceSquard(Point2d point)
		{
			double lineVectorX = _End.X - _Start.X;
			double lineVectorY = _End.Y - _Start.Y;

			double vectorFromLineStartToPointX = point.X - _Start.X;
			double vectorFromLineStartToPointY = point.Y - _Start.Y;

			// Squared plan length of the line. A near-zero value means there is no direction, and
			// the distance to Start is returned instead.
			double dotX = lineVectorX * lineVectorX + lineVectorY * lineVectorY;

			if (Tolerance.IsNearZeroSquared(dotX))
			{
				// Return the square of the distance form the line start point to the external point
				return (vectorFromLineStartToPointX * vectorFromLineStartToPointX + vectorFromLineStartToPointY * vectorFromLineStartToPointY);
			}

			// 2D cross product. It equals the plan distance times the line length, so squaring it
			// and dividing by the squared length gives the squared perpendicular distance. For
			// line (0,0)-(2,0) and point (1,3), detY = 6, and 36/4 = 9.
			double detY = vectorFromLineStartToPointY * lineVectorX - vectorFromLineStartToPointX * lineVectorY;

			// Return the square of the projected distance
			return (detY * detY / dotX);
		}

		/// <summary>
		/// Returns a new segment shifted on the plan by the specified distance in a 
		/// perpendicular direction in the direction of positive y, from the line start to line end (zero z thickness).
		/// </summary>
		/// <param name="dist"></param>
		/// <returns></returns>
		public LineSeg3d ShiftPlan(double dist)
		{
			// Get the normalised values dX and dY
			double lineVectorX = _End.X - _Start.X;
			double lineVectorY = _End.Y - _Start.Y;
			// Use pythagorus to calc length
			double length = Math.Sqrt(lineVectorX * lineVectorX + lineVectorY * lineVectorY);

			double normalX;
			double normalY;

			if (Tolerance.IsNearZero(length))
			// Arbitrary - vector is close to zero length - 
			// choose normalX as 1
			{
				normalX = 1.0;
				normalY = 0.0;
			}
			else
			{
				// Cannonically normalise
				normalX = lineVectorX/length;
				normalY = lineVectorY/length;
			}
      
			// Calc the position of the new start for the shifted line
			double newStartX = _Start.X - dist * normalY;
			double newStartY = _Start.Y + dist * normalX;
			double newStartZ = _Start.Z;
      
			// Shift the in plane length of the line by the normalised direction
			double newEndX = newStartX + lineVectorX;
			double newEndY = newStartY + lineVectorY;
			double newEndZ = _End.Z;

			return(new LineSeg3d(new Point3d(newStartX, newStartY,newStartZ),
				new Point3d(newEndX, newEndY, newEndZ)));
		}

		/// <summary>
		/// Compares 2 lineseg3d for equality
		/// </summary>
		/// <param name="lineSeg">line to be compared</param>
		/// <returns></returns>
		public bool IsEqual(LineSeg3d lineSeg)
		{
			bool isEqual = false;

			if (lineSeg == null)
			{
				return(false);
			}

			Point3d firstPoint1 = lineSeg.Start;
			Point3d secPoint1 = lineSeg.End;
			Point3d firstPoint2 = this.Start;
			Point3d secPoint2 = this.End;

			// Segments are equal in either orientation. Points are compared with the Point3d ==
			// operator.
			if (firstPoint1 == firstPoint2 && secPoint1 == secPoint2)
			{
				isEqual = true;
			}
			else if (firstPoint1 == secPoint2 && secPoint1 == firstPoint2)
			{
				isEqual = true;
			}
			return isEqual;
		}

		/// <summary>
		/// Returns the direction vector that indicates the direction of the line.
		/// </summary>
		/// <returns></returns>
		public override Vector3d Direction()
		{
			return(_End - _Start);
		}


		/// <summary>
		/// Returns the point from which the dircton vector starts
		/// </summary>
		/// <returns></returns>
		public override Point3d PointOnLine()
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
		/// Transforms the line using the transform.  Effectively changing the position of the 
		/// line relative to the objects geometry without changing it's describing vector.
		/// </summary>
		/// <param name="transform">Models an affine transform <see cref="TransformationMatrix"/></param>
		public override void TransformBy(TransformationMatrix transform)
		{
			if (transform == null)
			{
				throw new ArgumentNullException("transform");
			}

			// Each end point is transformed on its own field.
			_Start.TransformBy(transform);
			_End.TransformBy(transform);
		}


		/// <summary>
		/// Intesection with 3d line that may be a line segment.
		/// Two line segments are intersected as described at
		/// http://www.answers.com/topic/line-intersection
		/// </summary>
		/// <param name="line"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool IntersectWith(LinearEntity3d line, out Point3d point)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			// Infinite lines are left to the base class. The code below handles only segment
			// against segment.
			if (!line.IsSegment())
			{
				return (base.IntersectWith(line, out point));
			}

			Vector3d thisDirection = Direction();
			if (thisDirection.IsZeroLength())
			{
				throw new InvalidOperationException(Resource.UndefinedLineZeroLength);
			}

			Vector3d lineDirection = line.Direction();
			if (lineDirection.IsZeroLength())
			{
				throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
			}

			point = Point3d.Origin;

			// A zero cross product of the directions means the lines are parallel or coincident.
			Vector3d dirCross = Direction().CrossProduct(line.Direction());
			Point3d basePoint = PointOnLine();
			Vector3d ptCross = line.PointOnLine() - basePoint;
			// When the two start points coincide, the other end of this line is used instead,
			// because a zero vector gives no usable cross product. The parameter found below is
			// then measured from that end.
			if (ptCross.IsZeroLength())
			{
				basePoint = PointOnLine().Add(Direction());
				ptCross = line.PointOnLine() - basePoint;
				if (ptCross.IsZeroLength())
				{
					throw new ArgumentException(Resource.UndefinedLineVectorZeroLength, "line");
				}
			}
			ptCross = ptCross.CrossProduct(line.Direction());

			if (dirCross.IsZeroLength())
			{
				return (false);  // lines are parallel - no intersect
			}

			// A zero ptCross here, with non-parallel directions, means the base point of this line
			// lies on the other line, so it is the intersection if it lies on the other segment.
			if (ptCross.IsZeroLength())
			{
				point = basePoint;
				return (IsOn(point) && line.IsOn(point));
			} 

			if (dirCross.IsParallelTo(ptCross))
			{
				// The ratio |(P2-P1)×d2| / |d1×d2| is the parameter along this line. Its sign
				// comes from comparing directions just below.
				double scale = ptCross.Length / dirCross.Length;

				// Normalizing is done only after the scale is taken, because the ratio needs the
				// raw lengths.
				dirCross.Normalize();
				ptCross.Normalize();

				// if dc = -pc - shift direction
				if ((dirCross + ptCross).IsZeroLength())
				{
					scale = -scale;
				}

				point = basePoint + (scale * Direction());

				// Intersection point must lie on both segments to include endpoints 
				// else the lines intersect but do not overlap.
				if (IsOn(point) && line.IsOn(point))
				{
					return (true);
				}
				else
				{
					// Intersecting lines, but outside of the segments...
					return (false);
				}
			}
			else
			{
				// Non parallel lines have no intercept
				return (false);
			}
		}

	}
}
