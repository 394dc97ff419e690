using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace RenviNix.Geometry.Trigonometry
{
    /// <summary>
    /// Represents a measurement of angles
    /// </summary>
    [Serializable]
    public struct Angle : IEquatable<Angle>
    {
        #region Private Constants
        /// <summary>
        /// Cos and Sin rarely give an exact 0. Math.Cos of 90 degrees gives about 6.1e-17, which
        /// stays below this limit, so 90 degrees is neither east nor west.
        /// </summary>
        private const double ZeroLimit = 1e-15;
        #endregion

        #region Private Fields

        /// <summary>
        /// The angle in degrees.
        /// </summary>
        private readonly double _angle;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Angle class.
        /// </summary>
        /// <param name="angle">The angle expressed in degrees.</param>
        public Angle(double angle)
        {
            // The value is kept as given: it is not normalized, so 370 and -30 are stored as they
            // are. NaN represents None.
            _angle = angle;
        }

        /// <summary>
        ///  Initializes a new instance of the Angle class by the cosine and sine.
        /// </summary>
        /// <param name="dx">The cosine of an angle.</param>
        /// <param name="dy">The sine of an angle.</param>
        public Angle(double dx, double dy)
        {
            // compute angle
            _angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;
        }

        #endregion

        #region Constructor By Quadrant, on Axes

        /// <summary>
        /// Initializes a new instance of the Angle class.
        /// </summary>
        /// <param name="q">The quadrant.</param>
        /// <returns>A new instance of the Angle class with
        /// pre-assigned value to align along axes.</returns>
        public static Angle FromQuadrant(Quadrant q)
        {
            // Quadrants map to their middle angle, and the axial values map to the axis angle.
            switch (q)
            {
                case Quadrant.Q1:
                    return A45;
                case Quadrant.Q2:
                    return new Angle(135);
                case Quadrant.Q3:
                    return new Angle(225);
                case Quadrant.Q4:
                    return new Angle(315);
                case Quadrant.A0:
                    return A0;
                case Quadrant.A90:
                    return A90;
                case Quadrant.A180:
                    return A180;
                case Quadrant.A270:
                    return A270;
                default:
                    throw new ArgumentOutOfRangeException("q");
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// gets the value of the angle in degrees.
        /// </summary>
        public double Degrees
        {
            get { return _angle; }
        }

        /// <summary>
        /// gets the value of the angle in radians.
        /// </summary>
        public double Radians
        {
            get { return _angle * Math.PI / 180.0; }
        }

        /// <summary>
        /// Converts the given angle in radians to degrees.
        /// </summary>
        /// <param name="radians">The angle in radians</param>
        /// <returns>The angle in degrees</returns>
        public static double RadiansToDegrees(double radians)
        {
            return (radians * 180.0 / Math.PI);
        }

        /// <summary>
        /// Converts the given angle in degrees to radians.
        /// </summary>
        /// <param name="degrees">The angle in degrees</param>
        /// <returns>The angle in radians</returns>
        public static double DegreesToRadians(double degrees)
        {
            return (degrees * Math.PI / 180.0);
        }

        /// <summary>
        /// gets the Cosine value of the angle.
        /// </summary>
        public double Cos
        {
            get { return Math.Cos(Radians); }
        }

        /// <summary>
        /// gets the Sine value of the angle.
        /// </summary>
        public double Sin
        {
            get { return Math.Sin(Radians); }
        }

        /// <summary>
        /// gets the Tangent value of the angle.
        /// </summary>
        public double Tan
        {
            get { return Math.Tan(Radians); }
        }

        /// <summary>
        /// gets the equivalent angle in the range of 0 (inclusive) to 360 (exclusive) degrees.
        /// </summary>
        public Angle ToPositive
        {
            get
            {
                double ang = _angle;

                // Whole turns are removed one at a time: -30 becomes 330, 725 becomes 5 and 360
                // becomes 0. NaN passes through both loops unchanged.
                while (ang < 0)
                    ang += 360;
                while (ang >= 360)
                    ang -= 360;

                return new Angle(ang);
            }
        }

        /// <summary>
        /// Returns the absolute value of this angle.
        /// </summary>
        public Angle Abs
        {
            get
            {
                return new Angle(Math.Abs(_angle));
            }
        }

        /// <summary>
        /// Returns the folded Angle in the range of 0 to 90 degrees.
        /// </summary>
        public Angle Range0To90
        {
            get
            {
                double ang = new Angle(_angle).ToPositive.Degrees;

                // The angle is folded to the nearest line angle in [0, 90]: 300 gives 120 and then
                // 60, 135 gives 45, and 180 gives 0.
                if (ang > A180._angle)
                {
                    ang -= A180._angle;
                }
                if (ang > A90._angle)
                {
                    ang = A180._angle - ang;
                }

                return new Angle(ang);
            }
        }

        /// <summary>
        /// Returns the folded Angle in the range of -90 to 90 degrees.
        /// </summary>
        public Angle RangeNeg90ToPos90
        {
            get
            {
                double ang = Range0To180.Degrees;

                // Example: 135 gives -45. Exactly 90 stays 90, so the range is (-90, 90].
                if (ang > A90._angle)
                {
                    ang -= A180._angle;
                }

                return new Angle(ang);
            }
        }

        /// <summary>
        /// Returns the folded Angle in the range of 0 to 180 degrees.
        /// </summary>
        public Angle Range0To180
        {
            get
            {
                double ang = new Angle(_angle).ToPositive.Degrees;

                // Exactly 180 stays 180, while 190 gives 10 and 360 gives 0.
                if (ang > A180._angle)
                {
                    ang -= A180._angle;
                }

                return new Angle(ang);
            }
        }

        /// <summary>
        /// Gets the normal line that is perpendicular and to 
        /// the left of this angle.
        /// </summary>
        public Angle NormalLeft
        {
            get 
            {
                // Increasing angles turn from +X toward +Y, as in the Atan2 constructor. Example:
                // 350 gives 80.
                return new Angle(_angle + 90).ToPositive;
            }
        }

        /// <summary>
        /// Gets the normal line that is perpendicular and to 
        /// the right of this angle.
        /// </summary>
        public Angle NormalRight
        {
            get
            {
                return new Angle(_angle - 90).ToPositive;
            }
        }

        /// <summary>
        /// Gets the reverse angle
        /// (Rotated by 180o if [0 to 360o] bassed.
        /// </summary>
        public Angle Reverse
        {
            get
            {
                // Example: 30 gives 210, and the result is always in [0, 360).
                return new Angle(_angle - Angle.A180.Degrees).ToPositive;
            }
        }
        #endregion

        #region Complements

        /// <summary>
        /// Returns the Complement of this angle (to 90 degrees).
        /// </summary>
        public Angle Complement
        {
            // The result is always in [0, 360), never negative. For example, 120 gives 330 rather
            // than -30.
            get { return ((Angle.A90 - ToPositive).ToPositive); }
        }

        /// <summary>
        /// Returns the Supplement of this angle (to 180 degrees).
        /// </summary>
        public Angle Supplement
        {
            // Example: 200 gives 340.
            get { return ((Angle.A180 - ToPositive).ToPositive); }
        }

        /// <summary>
        /// Returns the Explement of this angle (to 360 degrees).
        /// </summary>
        public Angle Explement
        {
            // Example: 30 gives 330, and 0 gives 0 rather than 360.
            get { return ((Angle.A360 - ToPositive).ToPositive); }
        }

        /// <summary>
        /// Returns the Reflection of this angle.
        /// </summary>
        /// <param name="mirror">The angle to reflect.</param>
        /// <returns>an angle.</returns>
        public Angle Reflect(Angle mirror)
        {
            // The result is 2 * mirror - this. Mirror 45 and this 10 give 80.
            return ((new Angle(2 * mirror._angle) - ToPositive).ToPositive);
        }

        #endregion

        #region Bisection
        /// <summary>
        /// (deprecated) Bisects this angle to the given angle.
        /// </summary>
        public Angle BisectTo(Angle ang)
        {
            // dif is ang minus this, folded into [0, 360). The result is not folded: this 350 and
            // ang 10 give 360, not 0.
            double dif = (ang - this).ToPositive._angle;
            return new Angle(_angle + 0.5 * dif);
        }

        /// <summary>
        /// Bisects this Angle to the given angle.
        /// </summary>
        /// <param name="ang">The specified angle.</param>
        /// <param name="fullCircle">True to include a full circle in the operation.</param>
        public Angle BisectTo(Angle ang, bool fullCircle)
        {
            // Equal angles under fullCircle span a whole turn, so the bisector is the opposite
            // direction.
            if (fullCircle && (this == ang))
            {
                return ang.Reverse;
            }
            double dif = (ang - this).ToPositive._angle;
            return new Angle(_angle + 0.5 * dif);
        }

        /// <summary>
        /// Bisects two angles into a gap.
        /// </summary>
        public Angle Bisect(Angle ang)
        {
            Angle min = Angle.Min(this, ang);
            // Min and Gap use the shorter way round. 350 and 10 give min 350 and gap 20, so the
            // result is 360, folded to 0. Angles 0 and 180 give 90.
            return new Angle(min._angle + 0.5 * Gap(ang)._angle).ToPositive;
        }

        #endregion

        #region Geometric Properties of Angle

        public bool IsNone
        {
            // NaN stands for None.
            get { return (Double.IsNaN(_angle)); }
        }

        /// <summary>
        /// Returns if the angle is parallel to the give angle.
        /// </summary>
        /// <param name="ang">The angle to check.</param>
        /// <returns>true, if is parallel.</returns>
        public bool IsParallel(Angle ang)
        {
            return (IsParallel(ang, Angle.Tolerance));
        }

        /// <summary>
        /// Returns if the angle is parallel to the give angle
        /// using a custom tolerance.
        /// </summary>
        /// <param name="ang">The angle to check.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if is parallel.</returns>
        public bool IsParallel(Angle ang, Angle tolerance)
        {
            // Abs first, because % on doubles keeps the sign of the left operand. For 0 and
            // 180.005, the remainder is 0.005, which is within 0.01. A NaN angle is never
            // parallel.
            double remainder = Math.Abs(_angle - ang._angle) % 180;
            return (remainder < tolerance._angle ||
                180 - remainder < tolerance._angle);
        }

        /// <summary>
        /// Returns if the angle is perpendicular to the give angle.
        /// </summary>
        /// <param name="ang">The angle to check.</param>
        /// <returns>true, if is perpendicular.</returns>
        public bool IsPerpendicular(Angle ang)
        {
            return (IsPerpendicular(ang, Angle.Tolerance));
        }

        /// <summary>
        /// Returns if the angle is perpendicular to the give angle
        /// using a custom tolerance.
        /// </summary>
        /// <param name="ang">The angle to check.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if is perpendicular.</returns>
        public bool IsPerpendicular(Angle ang, Angle tolerance)
        {
            // Perpendicular means parallel to the normal.
            return (IsParallel(ang.NormalLeft, tolerance));
        }


        /// <summary>
        /// Returns is the angle is spans between a regin
        /// (+ve), including the 'from' and 'to' boundary angles.
        /// </summary>
        /// <param name="angFrom">Lower or clockwise angle.</param>
        /// <param name="angTo">Upper or counterclockwise angle.</param>
        /// <returns>true, if angle is within span.</returns>
        public bool IsInGap(Angle angFrom, Angle angTo)
        {
            return (IsInGap(angFrom, angTo, Angle.Tolerance));
        }
        
        /// <summary>
        /// Returns is the angle is spans between a regin
        /// (+ve), including the 'from' and 'to' boundary angles.
        /// </summary>
        /// <param name="angFrom">Lower or clockwise angle.</param>
        /// <param name="angTo">Upper or counterclockwise angle.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if angle is within span.</returns>
        public bool IsInGap(Angle angFrom, Angle angTo, Angle tolerance)
        {
            // Both the test angle and angTo are measured from angFrom, folded into [0, 360). From
            // 350 to 20 the span is 30, and 5 measures 15, so it is inside. From 20 to 350 the
            // span is 330.
            double angReferenceTo = angFrom.ToPositive._angle;
            double angRefDifTo = new Angle(angTo._angle - angReferenceTo).
                ToPositive._angle;
            double angRef = new Angle(_angle - angReferenceTo).ToPositive._angle;

            return ((angRef >= -tolerance._angle && 
                angRef <= angRefDifTo + tolerance._angle) ||
                angRef >= 360 - tolerance._angle);
        }

        /// <summary>
        /// Returns true of the angle is vertical (A90 or A270).
        /// </summary>
        public bool IsVertical()
        {
            return (IsParallel(Angle.A90, Angle.Tolerance));
        }

        /// <summary>
        /// Returns true of the angle is vertical (A90 or A270)
        /// with a custom tolerance.
        /// </summary>
        /// <param name="tolerance">The tolerance in degrees.</param>
        public bool IsVertical(Angle tolerance)
        {
            return (IsParallel(Angle.A90, tolerance));
        }

        /// <summary>
        /// Returns true of the angle is horizontal (A0 or A180).
        /// </summary>
        public bool IsHorizontal()
        {
            return (IsParallel(Angle.A0, Angle.Tolerance));
        }

        public bool IsAxial()
        {
            return (this.IsVertical() || this.IsHorizontal());
        }

        public bool IsAxial(Angle tolerance)
        {
            return (this.IsVertical(tolerance) || this.IsHorizontal(tolerance));
        }

        /// <summary>
        /// Returns true of the angle is horizontal (A0 or A180)
        /// with a custom tolerance.
        /// </summary>
        /// <param name="tolerance">The tolerance in degrees.</param>
        public bool IsHorizontal(Angle tolerance)
        {
            return (IsParallel(Angle.A0, tolerance));
        }

        /// <summary>
        /// Gets whether this angle is clockwise of the specified angle.
        /// </summary>
        /// <param name="ang">The angle (GPoint[0].90].).</param>
        /// <returns>true, if clockwise.</returns>
        public bool IsClockwise(Angle ang)
        {
            Angle gap = new Angle(Degrees - ang.Degrees);
            // The result is true when sin(this - ang) is not negative, that is, when this lies
            // from 0 to 180 degrees past ang toward +Y. 100 against 10 gives true, 10 against 100
            // gives false, and equal angles give true.
            if (gap.Sin < 0)
            {
                return (false);
            }
            return (true);
        }

        #endregion

        #region Object Overrides

        public override int GetHashCode()
        {
            // Equality is tolerant and ignores whole turns, so only a constant hash agrees with it.
            return (0);
        }

        public override bool Equals(object obj)
        {
            return (obj is Angle && this == (Angle)obj);
        }

        public static bool operator==(Angle value1, Angle value2)
        {
            if (Double.IsNaN(value1.Degrees) && Double.IsNaN(value2.Degrees))
            {
                return (true);
            }

            Angle gap = value2 - value1;
            double ang = gap.ToPositive._angle;
            // The equality test is tolerant and ignores whole turns, so 10 equals 370. Checking
            // against 360 as well catches tiny negative gaps, which ToPositive turns into values
            // just under 360. The private field Tolerance shadows the class of the same name,
            // hence the full name here.
            return (RenviNix.Geometry.Tolerance.CompareAngle(ang, 0) == 0 ||
                RenviNix.Geometry.Tolerance.CompareAngle(ang, 360) == 0);
        }

        public static bool operator !=(Angle value1, Angle value2)
        {
            return !(value1 == value2);
        }

        public static Angle operator +(Angle value1, Angle value2)
        {
            return new Angle(value1._angle + value2._angle);
        }

        public static Angle operator -(Angle value1, Angle value2)
        {
            return new Angle(value1._angle - value2._angle);
        }

        public static Angle operator -(Angle a)
        {
            return new Angle(-a.Degrees);
        }

        public static Angle operator *(Angle a, double factor)
        {
            return new Angle(a.Degrees * factor);
        }

        public static Angle operator *(double factor, Angle a)
        {
            return a * factor;
        }
        #endregion

        #region Angle Utilities

        /// <summary>
        /// Returns the clockwise gap from this angle to specified angle.
        /// </summary>
        /// <param name="ang">The to-angle.</param>
        public Angle Gap(Angle ang)
        {
            // Gap is always the shorter separation, in [0, 180]. 350 and 10 give 20, whichever way
            // round they are passed.
            Angle thisangle = Angle.Min(this, ang);
            Angle toAngle = Angle.Max(this, ang);

            return (new Angle(toAngle._angle - thisangle._angle).ToPositive);
        }
        
        /// <summary>
        /// Returns the clockwise gap from this angle to specified angle.
        /// </summary>
        /// <param name="ang">The to-angle.</param>
        public Angle GapTo(Angle ang)
        {
            // The result is ang - this folded into [0, 360): 350 to 10 gives 20, and 10 to 350
            // gives 340.
            return (new Angle(ang._angle - _angle).ToPositive);
        }

        /// <summary>
        /// Returns the clockwise gap from this angle to specified angle.
        /// </summary>
        /// <param name="ang">The specified angle</param>
        /// <param name="fullCircle">True to include a full circle in the operation.</param>
        public Angle GapTo(Angle ang, bool fullCircle)
        {
            if (fullCircle && (this == ang))
            {
                // Under fullCircle, equal angles give a whole turn instead of 0.
                return A360;
            }
            return (new Angle(ang._angle - _angle).ToPositive);
        }

        /// <summary>
        /// Returns the directionally-independent gap between this
        /// angle and the another (GPoint[0.90] or GPoint[0.180]).
        /// </summary>
        public Angle GapDirectionIndependent(Angle ang)
        {
            Angle gap1 = this.Gap(ang);
            Angle gap2 = this.Gap(ang.Reverse);
            Angle gap3, gap4;
            gap3 = this.Reverse.Gap(ang);
            gap4 = this.Reverse.Gap(ang.Reverse);

            // Each angle is treated as an undirected line, so the result lies in [0, 90]. 10 and
            // 200 give 10.
            return (Angle.Min(Angle.Min(gap1, gap2), Angle.Min(gap3, gap4)));
        }

        /// <summary>
        /// Find the codirectionality of the given Angles.
        /// </summary>
        /// <returns>cosine of the angle gap</returns>
        public static double CoDirectionality(Angle a1, Angle a2)
        {
            // The result is 1 for the same direction, 0 for perpendicular and -1 for opposite.
            return (a1.Gap(a2).Cos);
        }

        /// <summary>
        /// Returns the minimum clockwise angle between this
        /// angle and the specified angle.
        /// </summary>
        public static Angle Min(Angle ang1, Angle ang2)
        {
            Angle sum = (ang1 - ang2).ToPositive;

            // Min returns the angle from which the other lies less than 180 degrees further round.
            // Min(350, 10) is 350. Exactly opposite angles fall back to the smaller absolute
            // value, so Min(0, 180) is 0. For two values in [0, 180], this is the numeric minimum.
            if (sum == Angle.A180)
            {
                if (Math.Abs(ang1.Degrees) < Math.Abs(ang2.Degrees))
                {
                    return ang1;
                }
                else
                {
                    return ang2;
                }
            }
            else if (sum.Degrees > Angle.A180.Degrees)
            {
                return ang1;
            }
            else
            {
                return ang2;
            }
        }

        /// <summary>
        /// Returns the maximum clockwise angle between this angle and
        /// the specified angle.
        /// </summary>
        public static Angle Max(Angle ang1, Angle ang2)
        {
            Angle sum = (ang1 - ang2).ToPositive;

            // Max mirrors Min: Max(350, 10) is 10, and opposite angles give the larger absolute
            // value.
            if (sum == Angle.A180)
            {
                if (Math.Abs(ang1.Degrees) > Math.Abs(ang2.Degrees))
                {
                    return ang1;
                }
                else
                {
                    return ang2;
                }
            }
            else if (sum.Degrees > Angle.A180.Degrees)
            {
                return ang2;
            }
            else
            {
                return ang1;
            }
        }


        /// <summary>
        /// Returns the description of this Angle structure.
        /// </summary>
        /// <returns>The description of this Angle structure.</returns>
        public override string ToString()
        {
            return ("Angle[" + Degrees + "deg]");
        }

        #endregion

        #region Quadrants, Selectional Indicators

        /// <summary>
        /// Returns a Quadrant value that depitics the
        /// quadrant in which the angle lies, along with its
        /// axial quadrant.
        /// </summary>
        public Quadrant GetQuadrant()
        {
            double angle = this.ToPositive.Degrees;

            // Boundaries belong to the quadrant they start: 0 gives Q1 and 90 gives Q2.
            if (angle < 90)
            {
                return Quadrant.Q1;
            }
            else if (angle < 180)
            {
                return Quadrant.Q2;
            }
            else if (angle < 270)
            {
                return Quadrant.Q3;
            }
            else
            {
                return Quadrant.Q4;
            }
        }

        /// <summary>
        /// Returns a Quadrant value that depitics the
        /// quadrant in which the angle lies, including its
        /// axial quadrant.
        /// </summary>
        public Quadrant GetQuadrant(Angle tolerance)
        {
            double angle = this.ToPositive.Degrees;
            double tol = tolerance.Degrees;

            // ToPositive maps a small negative angle to just under 360, so values near 360 are
            // axial 0 as well.
            if (RenviNix.Geometry.Tolerance.IsNearZero(angle, tol) ||
                RenviNix.Geometry.Tolerance.CompareDouble(angle, 360, tol) == 0)
            {
                return Quadrant.A0;
            }

            if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 90, tol) == 0)
            {
                return Quadrant.A90;
            }

            if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 180, tol) == 0)
            {
                return Quadrant.A180;
            }

            if (RenviNix.Geometry.Tolerance.CompareDouble(angle, 270, tol) == 0)
            {
                return Quadrant.A270;
            }

            return (GetQuadrant());
        }


        #region Cardinal - East's Quadrant

        /// <summary>
        /// Determines whether the coordinates have cardinal east indication.
        /// East is defined from clock wise from 270-90 degrees,
        /// which is basically Cos greater than 1e-15.
        /// </summary>
        /// <returns>true, if Cardinal East direction.</returns>
        public bool IsEast()
        {
            return (this.Cos > Angle.ZeroLimit);
        }


        /// <summary>
        /// Determines whether the coordinates have cardinal east indication
        /// within a given tolerance.
        /// East is defined from clock wise from 270-90 degrees.
        /// </summary>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if Cardinal East direction.</returns>
        public bool IsEast(Angle tolerance)
        {
            // With a tolerance, the east half widens by about that much at each side. A tolerance
            // of 1 degree has a sine of about 0.0175, so up to about 91 degrees counts as east.
            return (this.Cos > (-1 * tolerance.Sin));
        }
        
        #endregion

        #region Cardinal - West's Quadrant

        /// <summary>
        /// Determines whether the coordinates have cardinal west indication.
        /// West is defined from 90-270 degrees,
        /// which is basically Cos less than -1e-15.
        /// </summary>
        /// <returns>true, if Cardinal West direction.</returns>
        public bool IsWest()
        {
            return (this.Cos < -Angle.ZeroLimit);
        }

        /// <summary>
        /// Determines whether the coordinates have cardinal west indication.
        /// West is defined from 90-270 degrees.
        /// </summary>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if Cardinal West direction.</returns>
        public bool IsWest(Angle tolerance)
        {
            // With a tolerance, angles near 90 and 270 are both east and west.
            return (this.Cos < (tolerance.Sin));
        }

        #endregion

        #region Cardinal - North's Quadrant

        /// <summary>
        /// Determines whether the coordinates have cardinal North indication.
        /// North is defined from clock wise from 0-180 degrees,
        /// which is basically Sin greater than 1e-15.
        /// </summary>
        /// <returns>true, if Cardinal North direction.</returns>
        public bool IsNorth()
        {
            return (this.Sin > Angle.ZeroLimit);
        }

        /// <summary>
        /// Determines whether the coordinates have cardinal North indication.
        /// North is defined from clock wise from 0-180 degrees.
        /// </summary>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if Cardinal North direction.</returns>
        public bool IsNorth(Angle tolerance)
        {
            // This widens like IsEast(tolerance); angles near 0 and 180 are then both north and
            // south.
            return (this.Sin > (-1 * tolerance.Sin));
        }

        #endregion

        #region Cardinal - South's Quadrant

        /// <summary>
        /// Determines whether the coordinates have cardinal south indication.
        /// South is defined from 180-360 degrees,
        /// which is basically Sin less than -1e-15.
        /// </summary>
        /// <returns>true, if Cardinal South direction.</returns>
        public bool IsSouth()
        {
            return (this.Sin < -Angle.ZeroLimit);
        }

        /// <summary>
        /// Determines whether the coordinates have cardinal south indication.
        /// South is defined from 180-360 degrees.
        /// </summary>
        /// <param name="tolerance">The tolerance.</param>
        /// <returns>true, if Cardinal South direction.</returns>
        public bool IsSouth(Angle tolerance)
        {
            return (this.Sin < (tolerance.Sin));
        }

        #endregion
        #endregion

        #region Static Methods

        public void Swap(ref Angle ang)
        {
            Angle temp = ang;
            ang = this;
            // Assigning this is allowed in a struct method. Called on a readonly field such as
            // A90, the swap acts on a copy: the field keeps its value, and ang still receives it.
            this = temp;
        }

        public Angle ReadingAngle
        {
            get
            {
                Angle tol = new Angle(0.1);
                // Angles within 0.1 degree of 90 or 270 all map to 90.
                if (this.IsVertical(tol))
                {
                    return Angle.A90;
                }
                else if(this.IsWest())
                {
                    // West-facing angles are turned half a turn into the east half. Other angles
                    // are returned unfolded, so -30 stays -30.
                    return this.Reverse;
                }
                else
                {
                    return this;
                }
            }
        }
        #endregion

        #region Static Readonly

        #region Constants
        
        public static readonly Angle None = new Angle(Double.NaN);
        public static readonly Angle A360 = new Angle(360);
        public static readonly Angle A270 = new Angle(270);
        public static readonly Angle A180 = new Angle(180);
        public static readonly Angle A90 = new Angle(90);
        public static readonly Angle A45 = new Angle(45);
        public static readonly Angle A0 = new Angle(0);

        /// <summary>
        /// These values are in radians despite their names: Degrees90 is pi / 2, about 1.5708.
        /// </summary>
        public static readonly double Degrees90 = Math.PI / 2;
        public static readonly double Degrees180 = Math.PI;
        public static readonly double Degrees270 = 3 * Math.PI / 2;
        public static readonly double Degrees360 = Math.PI * 2;

        #endregion

        #region Comparison worker methods

        /// <summary>
        /// 0.01 degree is the default tolerance for the parallel, perpendicular, gap, vertical and
        /// horizontal tests.
        /// </summary>
        private static readonly Angle Tolerance = new Angle(0.01);
        #endregion

        #region Miscellaneous
        public static readonly ReadOnlyCollection<Angle> Axes =
        System.Array.AsReadOnly(new Angle[] {
            Angle.A0, Angle.A90, Angle.A180, Angle.A270 });
        #endregion

        #endregion

        #region IEquatable<Angle> Members
        public bool Equals(Angle other)
        {
            // This uses the tolerant == operator.
            return this == other;
        }
        #endregion
    }
}
