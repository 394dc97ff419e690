using System;

namespace RenviNix.Geometry.Trigonometry
{
    /// <summary>
    /// Right-angle triangle formulas; angles are in radians and every result is made non-negative
    /// with Math.Abs.
    /// </summary>
    public static class RAT
    {
        #region Calculate method

        /// <summary>
        /// Calculates angle in radians from opposite side and hypotenuse.
        /// </summary>
        public static double AngleFromOppAndHyp(double opposite, double hypotenuse)
        {
            // The ratio must lie in [-1, 1], otherwise Math.Asin returns NaN; a zero hypotenuse
            // divides by zero.
            return Math.Abs(Math.Asin(opposite / hypotenuse));
        }

        /// <summary>
        /// Calculates angle in radians from adjacent side and hypotenuse.
        /// </summary>
        public static double AngleFromAdjAndHyp(double adjacent, double hypotenuse)
        {
            return Math.Abs(Math.Acos(adjacent / hypotenuse));
        }

        /// <summary>
        /// Calculates angle in radians from opposite and adjacent sides.
        /// </summary>
        public static double AngleFromOppAndAdj(double opposite, double adjacent)
        {
            return Math.Abs(Math.Atan(opposite / adjacent));
        }

        /// <summary>
        /// Calculates length of opposite side from hypotenuse and angle.
        /// </summary>
        public static double OppFromHypAndAngle(double hypotenuse, double angle)
        {
            return Math.Abs(hypotenuse * Math.Sin(angle));
        }

        /// <summary>
        /// Calculates length of adjacent side from hypotenuse and angle.
        /// </summary>
        public static double AdjFromHypAndAngle(double hypotenuse, double angle)
        {
            return Math.Abs(hypotenuse * Math.Cos(angle));
        }

        /// <summary>
        /// Calculates length of opposite side from adjacent side and angle (adjacent & opposite).
        /// </summary>
        public static double OppFromAdjAndAngle(double adjacent, double angle)
        {
            // Tangent grows without bound near 90 degrees, so lengths from it become very large
            // there.
            return Math.Abs(adjacent * Math.Tan(angle));
        }

        /// <summary>
        /// Calculates length of hypotenuse from opposite side and angle (hypotenuse & adjacent).
        /// </summary>
        public static double HypFromOppAndAngle(double opposite, double angle)
        {
            return Math.Abs(opposite / Math.Sin(angle));
        }

        /// <summary>
        /// Calculates length of hypotenuse from adjacent side and angle (adjacent & hypotenuse).
        /// </summary>
        public static double HypFromAdjAndAngle(double adjacent, double angle)
        {
            return Math.Abs(adjacent / Math.Cos(angle));
        }

        /// <summary>
        /// Calculates length of adjacent side from opposite side and angle (opposite & adjacent).
        /// </summary>
        public static double AdjFromOppAndAngle(double opposite, double angle)
        {
            // An angle of zero gives a zero tangent and a division by zero, yielding infinity.
            return Math.Abs(opposite / Math.Tan(angle));
        }

        /// <summary>
        /// Calculates length of hypotenuse from opposite and adjacent sides (opposite & adjacent).
        /// </summary>
        public static double HypFromOppAndAdj(double opposite, double adjacent)
        {
            return Math.Abs(Math.Sqrt(opposite * opposite + adjacent * adjacent));
        }

        /// <summary>
        /// Calculates length of opposite side from hypotenuse and adjacent sides.
        /// </summary>
        public static double OppFromHypAndAdj(double hypotenuse, double adjacent)
        {
            // If adjacent exceeds hypotenuse the square root is of a negative and the result is
            // NaN.
            return Math.Abs(Math.Sqrt(hypotenuse * hypotenuse - adjacent * adjacent));
        }
              
        /// <summary>
        /// Calculates length of adjacent side from hypotenuse and opposite sides.
        /// </summary>
        public static double AdjFromHypAndOpp(double hypotenuse, double opposite)
        {
            return Math.Abs(Math.Sqrt(hypotenuse * hypotenuse - opposite * opposite));
        }
        #endregion
    }
}
