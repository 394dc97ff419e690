using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Defines a circle in three dimensional space
	/// </summary>
	[Guid("B3C21F00-BFE5-49d9-A5ED-4F7B939A6E8A")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Circle
	{
		Point3d _centre;
		Point3d _normal;
		double _radius;

		/// <summary>
		/// Defines a circle in 2d
		/// </summary>
		/// <param name="centre">2D point</param>
		/// <param name="radius">radius</param>
		public Circle(Point2d centre, double radius)
		{
			_centre = new Point3d(centre);
			_radius = radius;
			// The normal field holds a point, not a vector. Here it is set one radius above the
			// centre in Z, and the 3-point factory maps it back with the centre.
			_normal = new Point3d(centre.X, centre.Y, _centre.Z + radius);
		}

		/// <summary>
		/// Defines a circle in 3D
		/// </summary>
		/// <param name="centre"></param>
		/// <param name="normal"></param>
		/// <param name="radius"></param>
		public Circle(Point3d centre, Point3d normal, double radius)
		{
			_centre = new Point3d(centre);
			_normal = normal;
			_radius = radius;
		}

		/// <summary>Create a copy of an existing instance.</summary>
		/// <param name="circle"></param>
		public Circle(Circle circle)
		{
			// Copies the three stored values. A null argument throws a NullReferenceException.
			_centre = circle._centre;
			_normal = circle._normal;
			_radius = circle._radius;
		}

		#region properties
		/// <summary></summary>
		public Point3d Centre
		{
			set {_centre = value; }
			get { return _centre; }
		}

		/// <summary></summary>
		public Point3d Normal
		{
			set { _normal = value; }
			get { return _normal; }
		}

		/// <summary></summary>
		public double Radius
		{
			set { _radius = value; }
			get { return _radius; }
		}
		/// <summary></summary>
		public double Area
		{
			get { return Math.PI * _radius * _radius; }
		}
		/// <summary></summary>
		public double Circumference
		{
			get { return 2.0 * Math.PI * _radius; }
		}
		/// <summary></summary>
		public double Diameter
		{
			get { return _radius * 2.0; }
		}
		#endregion


		/// <summary>
		/// Static method to create a circle using three 2d points.
		/// </summary>
		public static Circle CircleFrom3Points( Point2d p1, Point2d p2, Point2d p3)
		{
			// Duplicate points would leave the centre equations singular.
			if (p1.Equals( p2) || p2.Equals( p3) || p1.Equals( p3))
			{
				throw( new InvalidOperationException("3 distinct points required."));
			}
		
			Angle ang1 = p1.AngleTo(p2);
			Angle ang2 = p2.AngleTo(p3);
		
			// Equal or opposite directions from p1 to p2 and from p2 to p3 mean colinear points,
			// and no circle passes through them.
			if (ang1.IsParallel(ang2))
			{
				throw( new InvalidOperationException("Points cannot be co-linear."));
			}
		
			// Subtracting the circle equation at p2, and again at p3, from the one at p1 gives two
			// linear equations in the centre (x, y), of the form v2*x + v3*y = v1 and v5*x + v6*y
			// = v4.
			double value1 = p1.X * p1.X + p1.Y * p1.Y - p2.X * p2.X - p2.Y * p2.Y;
			double value2 = 2 * (p1.X - p2.X);
			double value3 = 2 * (p1.Y - p2.Y);
			double value4 = p1.X * p1.X + p1.Y * p1.Y - p3.X * p3.X - p3.Y * p3.Y;
			double value5 = 2 * (p1.X - p3.X);
			double value6 = 2 * (p1.Y - p3.Y);
		
			double denominator = value3 * value5 - value6 * value2;
		
			if (Math.Abs(denominator) < Tolerance.ComparisonTolerance)
			{
				throw new InvalidOperationException("All points must lie on the perimeter.");
			}
		
			double yc = (value1 * value5 - value4 * value2) / denominator;
			double xc;

			// The back substitution uses whichever equation has a usable x coefficient, which
			// avoids dividing by zero.
			if (Math.Abs(value2) < Tolerance.ComparisonTolerance)
				xc = (value4 - value6 * yc) / value5;
			else
				xc = (value1 - value3 * yc) / value2;
			
			// The constructor takes the values with xc first and yc second.
			Point2d centre = new Point2d(xc, yc);
			// The radius is measured from p1 only. Any point would do, since the centre is
			// equidistant from all three.
			double radiusLength = p1.DistanceTo(centre);
			
			return new Circle(centre, radiusLength);

		}

		/// <summary>
		/// Static method to create a circle using three 3d points.
		/// </summary>
		public static Circle CircleFrom3Points( Point3d p1, Point3d p2, Point3d p3)
		{
			if (p1.Equals( p2) || p2.Equals( p3) || p1.Equals( p3))
			{
				throw( new InvalidOperationException("3 distinct points required."));
			}

			// Move the points to the XY plane defined by a plane containing the three 3d points.

			Plane p = new Plane(p1,p2,p3);

			// Map the points into the frame of that plane (origin p1, z along its normal), where
			// they lie on the XY plane.
			Point3dCollection transPoints = new Point3dCollection(new Point3d[] {p1,p2,p3});
			TransformationMatrix planeTransform = transPoints.PlaneTransform;
			transPoints.TransformBy(planeTransform.Inverse());

			Circle xyplaneCircle = Circle.CircleFrom3Points(new Point2d(transPoints[0]), 
				new  Point2d(transPoints[1]),
				new Point2d(transPoints[2]));

			Point3dCollection retPts = new Point3dCollection(new Point3d[] {xyplaneCircle.Centre,xyplaneCircle.Normal});

			// Centre and normal point are mapped back onto the points' plane, reversing the
			// earlier move.
			retPts.TransformBy(planeTransform);

			return new Circle(retPts[0], retPts[1], xyplaneCircle.Radius);

		}

	}
}
