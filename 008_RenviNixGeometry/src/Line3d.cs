using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Represents an infinite line in three dimensions.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Guid("45182079-20DF-490e-A69D-182ACB373678")]
	public class Line3d : LinearEntity3d
	{
        #region Members
        /// <summary>
        /// The direction is stored as given: it is not normalized and may be zero, as after the
        /// default constructor.
        /// </summary>
        private Point3d _Point;
        private Vector3d _DirectionVector;
        #endregion

        #region Initializers

        /// <summary>
        /// Initialize a Line3d instance.
        /// </summary>
        public Line3d()
        {
        }

        /// <summary>
        /// Initialize a Line3d instance.
        /// </summary>
        /// <param name="point">Point on the line.</param>
        /// <param name="vector">Direction of the line.</param>
        public Line3d(Point3d point, Vector3d vector)
        {
            Set(point, vector);
        }

        /// <summary>
        /// Initialize a <see cref="Line3d"/> instance.
        /// </summary>
        /// <param name="pointOne">The first point.</param>
        /// <param name="pointTwo">The second point.</param>
        public Line3d(Point3d pointOne, Point3d pointTwo)
        {
            // The direction is pointTwo - pointOne, so its length equals the distance between the
            // points. Equal points give a zero direction.
            Set(pointOne, pointTwo);
        }

        /// <summary>
        /// Initialize a Line3d from a Segment3d.
        /// </summary>
        /// <param name="segment3d">The segment that forms the line.</param>
        public Line3d(LineSeg3d segment3d)
        {
            if (segment3d == null)
            {
                throw new ArgumentNullException("segment3d");
            }

            Set(segment3d.Start, segment3d.End);
        }

        /// <summary>
        /// Initialize a Line3d instance.
        /// </summary>
        /// <param name="line">The line to copy the data from.</param>
        public Line3d(Line3d line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Point and direction are copied field by field.
            _Point = line._Point;
            _DirectionVector = line._DirectionVector;
        }

        /// <summary>
        /// Initialize a Line3d from a Line2d.
        /// </summary>
        /// <param name="line">The line to copy the data from.</param>
        public Line3d(Line2d line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // The Z values of the point and direction become 0, as FromLine2d also documents.
            _Point = (Point3d)line.Point;
            _DirectionVector = (Vector3d)line.DirectionVector;
        }
        #endregion

        #region Operators

        /// <summary>
        /// Convert from three-dimensional to two-dimensional.
        /// </summary>
        /// <param name="line">The <see cref="Line3d"/> instance to convert.</param>
        /// <returns>The <see cref="Line2d"/> instance that represents the specified instance.</returns>
        /// <remarks>THE Z COORDINATES ARE LOST and the resulting two-dimensional
        /// point is not normalized.</remarks>
        public static explicit operator Line2d(Line3d line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Z values are discarded, and the direction keeps its X and Y lengths.
            return (new Line2d((Point2d)line.Point, (Vector2d)line.DirectionVector));
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Convert this <see cref="Line3d"/> instance to a <see cref="Line2d"/> instance by converting
        /// its components to two-dimensional values.
        /// </summary>
        /// <returns>The two-dimensional form of this instance.</returns>
        /// <remarks>
        /// The returned result is NOT normalized, and z coordinates are just discarded.
        /// </remarks>
        public Line2d ToLine2d()
        {
            return((Line2d)this);
        }

        /// <summary>
        /// Copies the values of the given line2d to this instance.
        /// </summary>
        /// <param name="line">The line2d to copy</param>
        /// <remarks>The Z coordinates are zeroed in the resultant line3d.</remarks>
        public void FromLine2d(Line2d line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            _Point = (Point3d)line.Point;
            _DirectionVector = (Vector3d)line.DirectionVector;
        }

        /// <summary>
        /// Represent this <see cref="Line3d"/> instance as a string.
        /// </summary>
        /// <returns>This <see cref="Line3d"/> instance as a string.</returns>
        public override string ToString()
        {
            return (String.Format("{0} {1}", _Point.ToString(), _DirectionVector.ToString()));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the point of this <see cref="Line3d"/> instance.
        /// </summary>
        public Point3d Point
        {
            get { return _Point; }
            set { _Point = value; }
        }

        /// <summary>
        /// Get or set the direction vector of this <see cref="Line3d"/> instance.
        /// </summary>
        public Vector3d DirectionVector
        {
            get { return _DirectionVector; }
            set { _DirectionVector = value; }
        }

        /// <summary>
        /// Set the bounding points of this <see cref="Line3d"/> instance from the given points.
        /// </summary>
        /// <param name="pointOne">First point</param>
        /// <param name="pointTwo">Second point</param>
        public void Set(Point3d pointOne, Point3d pointTwo)
        {
            _Point = pointOne;
            // Points (1,2,3) and (4,6,3) give the direction (3,4,0), of length 5 rather than 1.
            _DirectionVector = pointTwo - pointOne;
        }

        /// <summary>
        /// Set the point and vector of this <see cref="Line3d"/> instance from the given parameters
        /// </summary>
        /// <param name="point">The point through which the line passes</param>
        /// <param name="vector">The vector in which the line consists</param>
        public void Set(Point3d point, Vector3d vector)
        {
            _Point = point;
            _DirectionVector = vector;
        }

        /// <summary>
        /// Set this instance from the geometry of the specified <see cref="LineSeg3d"/> instance.
        /// </summary>
        /// <param name="segment">The <see cref="LineSeg3d"/> instance to copy.</param>
        public void Set(LineSeg3d segment)
        {
            _Point = segment.Start;
            _DirectionVector = segment.Direction();
        }

        /// <summary>
        /// Get the directional vector of this <see cref="Line3d"/> instance.
        /// </summary>
        /// <returns>The directional vector of this instance.</returns>
        /// <remarks>
        /// The stored direction vector is returned as it is, without normalization.
        /// </remarks>
        public override Vector3d Direction()
        {
            return(_DirectionVector);
        }
        
        /// <summary>
        /// Get the point through which this <see cref="Line3d"/> instance passes.
        /// </summary>
        /// <returns>The stored point of this instance's line.</returns>
        public override Point3d PointOnLine()
        {
            return(_Point);
        }

        /// <summary>
        /// Translate this <see cref="Line3d"/> instance by the specified vector.
        /// </summary>
        /// <param name="vector">The distance and direction of the translation.</param>
        public override void TranslateBy(Vector3d vector)
        {
            // Only the point moves; a translation leaves the direction unchanged.
            _Point += vector;
        }

        /// <summary>
        /// Apply the specified transform to this instance.
        /// </summary>
        /// <param name="transform">The transform to apply to this instance.</param>
        /// <exception cref="ArgumentNullException">A non-nullable parameter was specified as null.</exception>
        public override void TransformBy(TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            _Point.TransformBy(transform);
            _DirectionVector.TransformBy(transform);
        }

        /// <summary>
        /// Get the indictor of whether this <see cref="Line3d"/> instance is a segment.
        /// </summary>
        /// <value>Always returns false.</value>
        public override bool IsSegment()
        {
            // An infinite line is never a segment.
            return(false);
        }

        #endregion

        #region Readonly

        /// <summary>
        /// A line with a defined point and direction along the X axis.
        /// </summary>
        public static readonly Line3d XAxis = new Line3d(Point3d.Origin, Vector3d.XAxis);

        /// <summary>
        /// A line with a defined point and direction along the Y axis.
        /// </summary>
        public static readonly Line3d YAxis = new Line3d(Point3d.Origin, Vector3d.YAxis);

        /// <summary>
        /// A line with a defined point and direction along the Z axis.
        /// </summary>
        public static readonly Line3d ZAxis = new Line3d(Point3d.Origin, Vector3d.ZAxis);
        #endregion
    }
}
