using System;
using RenviNix.Geometry;

namespace RenviNix.Geometry
{
  /// <summary>
  /// An object that provides tolerances and comparisons
  /// </summary>
  public static class Tolerance
  {
    #region Public Constants
    /// <summary>
    /// the tolerance for comparing angles in radians
    /// </summary>
    /// <remarks>
    /// value is (1/4 degree) in radians.
    /// </remarks>
    public const double AngleTolerance = (1.0 / 4.0) * (System.Math.PI / 180.0);
    #endregion

    #region Static Public Methods
    /// <summary>
    /// Gets an IDisposable instance that can be used by clients using, 
    /// for example, the following code
    /// <code>
    /// using (Tolerance.SaveState())
    /// {
    ///   Tolerance.SetTolerance(0.000002, 304.8);
    /// }
    /// </code>
    /// Once this method has been called, internal state in the Tolerance class
    /// is reset by &quot;disposing&quot; 
    /// the returned object.
    /// </summary>
    /// <returns>
    /// An object that returns the current state of the Tolerance class.
    /// </returns>
    public static System.IDisposable SaveState()
    {
      // Captures every tolerance field now. Disposing the result writes them all back, including
      // any changed by SetTolerance inside the using block. Nested saves restore in reverse order
      // of disposal.
      return new SavedStateData();
    }

    #endregion

    #region Static Public Properties
    /// <summary>
    /// An absolute value that defines two numbers as equal when 
    /// their difference do not exceed the given tolerance.
    /// </summary>
    public static double ComparisonTolerance
    {
      // Absolute, in internal units. It defaults to 0.0001 and changes only through SetTolerance
      // or a disposed saved state.
      get { return _comparisonTolerance; }
    }

    /// <summary>
    /// Normalised tolerance for normalised vectors
    /// </summary>
    public static double NormalisedTolerance
    {
      get { return _normalisedTolerance ; }
    }
    #endregion

    #region Public Static Methods

    /// <summary>
    /// The number of internal units in one metre.
    /// </summary>
    public static double ConvertFromMetreFactor
    {
      get { return _convertFromMetreFactor; }
    }

    /// <summary>
    /// Sets a new global tolerance for distance comparisons when the
    /// internal units are Metres, the scaleFactor is 1.
    /// </summary>
    /// <remarks>
    /// Comparison tolerance is the absolute tolerance in internal units.
    /// The convert factor is the number of internal units in one metre.
    /// </remarks>
    ///
    /// <param name="comparisonTolerance">
    /// The new comparison tolerance 
    /// </param>
    /// <param name="convertFromMetreFactor">
    /// The new convertFromMetreFactor value for used with the tolerance 
    /// </param>
    public static void SetTolerance(
      double comparisonTolerance,
      double convertFromMetreFactor)
    {
      // Zero or negative tolerances are rejected. With zero, the strict less-than in IsNearZero
      // would never be true, so no two distances could compare equal.
      if (comparisonTolerance <= 0.0)
      {
        throw new ArgumentOutOfRangeException(
          "comparisonTolerance", comparisonTolerance, Resource.ComparisonToleranceTooSmall);
      }

      // The factor is a divisor in every ConvertTo method, so zero would divide by zero and a
      // negative would flip signs.
      if (convertFromMetreFactor <= 0.0)
      {
        throw new ArgumentOutOfRangeException(
          "convertFromMetreFactor", convertFromMetreFactor, Resource.ConvertFactorTooSmall);
      }

      _comparisonTolerance = comparisonTolerance;
      // Kept in step so IsNearZeroSquared compares against the same distance. For example, 0.0001
      // gives 1e-8.
      _comparisonToleranceSquared = _comparisonTolerance * _comparisonTolerance;
      _convertFromMetreFactor = convertFromMetreFactor;
      // The normalised tolerance follows the distance tolerance at one millionth of it. For
      // example, 0.0001 gives 1e-10. The squared normalised tolerance is recomputed to match.
      _normalisedTolerance = _comparisonTolerance / 1000000.0;
      _normalisedToleranceSquared = _normalisedTolerance * _normalisedTolerance;
    }

    /// <summary>
    /// returns distance in metres converted to the current internal unit.
    /// </summary>
    /// <param name="distance">
    /// distance in metres to be converted to internal unit.
    /// </param>
    /// <returns>
    /// distance converted to internal unit.
    /// </returns>
    public static double ConvertFromMetres(double distance)
    {
      return distance * _convertFromMetreFactor;
    }

    /// <summary>
    /// returns distance in the current internal unit  converted to metres
    /// </summary>
    /// <param name="distance">
    /// distance in internal unit to be converted to metres.
    /// </param>
    /// <returns>
    /// distance converted to metres.
    /// </returns>
    public static double ConvertToMetres(double distance)
    {
      return distance / _convertFromMetreFactor;
    }

    /// <summary>
    /// returns area in the current internal unit converted to SquareMetres
    /// </summary>
    /// <param name="area">
    /// area in internal unit to be converted to SquareMetres.
    /// </param>
    /// <returns>
    /// area converted to SquareMetres.
    /// </returns>
    public static double ConvertToMetresSquared(double area)
    {
      // Area scales with the square of the length factor. For example, with 1000 units per metre,
      // 2,000,000 square units is 2 square metres.
      return area / (_convertFromMetreFactor * _convertFromMetreFactor);
    }

    /// <summary>
    /// returns distance in the current internal unit converted to inches.
    /// </summary>
    /// <param name="distance">
    /// distance in internal unit to be converted to inches.
    /// </param>
    /// <returns>
    /// distance converted to inches.
    /// </returns>
    public static double ConvertToInches(double distance)
    {
      // There are 0.0254 metres in an inch. For example, with factor 1, 0.0254 gives 1 inch.
      return ConvertToMetres(distance) / 0.0254;
    }

    /// <summary>
    /// returns distance in the current internal unit converted to millimetres.
    /// </summary>
    /// <param name="distance">
    /// distance in internal unit to be converted to millimetres.
    /// </param>
    /// <returns>
    /// distance converted to millimetres.
    /// </returns>
    public static double ConvertToMilliMetres(double distance)
    {
      // Division happens before the multiply. For example, with factor 1000, 5 units gives 5 mm.
      return distance/_convertFromMetreFactor * 1000;
    }

    /// <summary>
    /// returns distance in inches converted to the current internal unit.
    /// </summary>
    /// <param name="distance">
    /// distance in inches to be converted to internal unit.
    /// </param>
    /// <returns>
    /// distance converted to internal unit.
    /// </returns>
    public static double ConvertFromInches(double distance)
    {
      return ConvertFromMetres(distance * 0.0254);
    }

    /// <summary>
    /// returns distance in mm converted to the current internal unit.
    /// </summary>
    /// <param name="distance">
    /// distance in millimetres to be converted to internal unit.
    /// </param>
    /// <returns>
    /// distance converted to internal unit.
    /// </returns>
    public static double ConvertFromMilliMetres(double distance)
    {
      return ConvertFromMetres(distance / 1000);
    }
    
    /// <summary>
    /// Returns true if the given value is within comparison tolerance of zero.
    /// </summary>
    /// <param name="distance">
    /// the value to be tested against zero.
    /// </param>
    public static bool IsNearZero(
      double distance)
    {
      // The comparison is strict, so a difference of exactly the tolerance is not near zero. The
      // metre overload below uses less-than-or-equal instead.
      return System.Math.Abs(distance) < _comparisonTolerance;
    }

    /// <summary>
    /// Returns true if the given value is within the given tolerance of zero.
    /// </summary>
    /// <param name="distance">
    /// the value to be tested against zero.
    /// </param>
    /// <param name="comparisonToleranceInMetres">
    /// comparison tolerance to be used in metres.
    ///  The value will be converted to internal units.
    /// </param>
    public static bool IsNearZero(
      double distance,
      double comparisonToleranceInMetres)
    {
      // The tolerance is given in metres and scaled to internal units on each call. A difference
      // exactly equal to it counts as near zero.
      return System.Math.Abs(distance) <= ConvertFromMetres(comparisonToleranceInMetres);
    }

    /// <summary>
    /// Returns true if the given squared value is within 
    /// comparison tolerance squared of zero.
    /// </summary>
    /// <param name="distance">
    /// the squared value to be tested against squared zero.
    /// </param>
    public static bool IsNearZeroSquared(
      double distance)
    {
      // The argument must already be squared, such as Vector3d.LengthSquared, which avoids a
      // square root.
      return System.Math.Abs(distance) < _comparisonToleranceSquared;
    }

    /// <summary>
    /// Returns true if the given value is within normalisedTolerance of zero.
    /// </summary>
    /// <param name="normal">
    /// the value to be tested against zero.
    /// </param>
    public static bool IsNormalNearZero(
      double normal)
    {
      return System.Math.Abs(normal) < _normalisedTolerance;
    }

    /// <summary>
    /// Returns true if the given squared value is within 
    /// normalisedTolerance squared of zero.
    /// </summary>
    /// <param name="normalSquared">
    /// the squared value to be tested against squared normalisedTolerance zero.
    /// </param>
    public static bool IsNormalNearZeroSquared(
      double normalSquared)
    {
      // Uses the squared value kept in step by SetTolerance.
      return System.Math.Abs(normalSquared) < _normalisedToleranceSquared;
    }

    /// <summary>
    /// Returns true if the given value is a valid normal.
    /// ie. in the range -_normalisedTolerance to 1+_normalisedTolerance
    /// </summary>
    /// <param name="v">
    /// the value to be tested against zero and one.
    /// </param>
    public static bool IsValidNormal(double v)
    {
      // Accepts values in the range 0 to 1, widened by the normalised tolerance at both ends.
      return ((-_normalisedTolerance <= v) && (v <= (1.0 + _normalisedTolerance)));
    }

    /// <summary>
    /// Compares the two distance values within the set comparison tolerance
    /// </summary>
    /// <param name="distanceOne">
    /// the first distance to be compared
    /// </param>
    /// <param name="distanceTwo">
    /// the second distance to be compared
    /// </param>
    /// <returns>
    /// The comparison between distanceOne and distanceTwo: 
    /// 0 is returned if they are within comparison tolerance of one another.
    /// 1 is returned if distanceOne is greater than distanceTwo, 
    /// -1 is returned if distanceTwo is greater than disatanceOne
    /// </returns>
    public static int Compare(
      double distanceOne,
      double distanceTwo)
    {
      // Equality within tolerance is checked first, so 1 or -1 is returned only for a clear
      // difference. Because of this, Compare is not transitive over chains of near values.
      if (IsNearZero(distanceOne - distanceTwo))
      {
        return 0;
      }
      else if (distanceOne > distanceTwo)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Compares the two distance values within the given tolerance
    /// </summary>
    /// <param name="distanceOne">
    /// the first distance (A-value) to be compared
    /// </param>
    /// <param name="distanceTwo">
    /// the second distance (B-value) to be compared
    /// </param>
    /// <param name="comparisonToleranceInMetres">
    /// the comparison tolerance in metres, converted to model units.
    /// </param>
    /// <returns>
    /// the comparison between the two distances:
    /// <example>
    /// "0" is returned if they are within "comparisonToleranceInMetres"*scalefactor tolerance 
    /// of one another.
    /// <para />
    /// "1" is returned if A-Value is greater than B-Value,
    /// <para />
    /// "-1" is returned if B-Value is greater than A-Value
    /// </example>
    /// </returns>
    public static int Compare(
      double distanceOne,
      double distanceTwo,
      double comparisonToleranceInMetres)
    {
      if (IsNearZero(distanceOne - distanceTwo, comparisonToleranceInMetres))
      {
        return 0;
      }
      else if (distanceOne > distanceTwo)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Compares the two doubles within double.Epsilon.
    /// </summary>
    /// <param name="valueOne">
    /// The first value to be compared.
    /// </param>
    /// <param name="valueTwo">
    /// The second value to be compared
    /// </param>
    /// <returns>
    /// The comparison between valueOne and valueTwo: 
    /// 0 is returned if they are within double.Epsilon of one another,
    /// 1 is returned if valueOne is greater than valueTwo, and
    /// -1 is returned if valueTwo is greater than disatanceOne
    /// </returns>
    public static int CompareDouble(
      double valueOne,
      double valueTwo)
    {
      // Double.Epsilon is the smallest positive double, so in practice 0 is returned only for
      // exactly equal values.
      return CompareDouble(valueOne, valueTwo, Double.Epsilon);
    }

    /// <summary>
    /// Compares the two doubles within the given comparison tolerance
    /// </summary>
    /// <param name="valueOne">
    /// The first value to be compared.
    /// </param>
    /// <param name="valueTwo">
    /// The second value to be compared
    /// </param>
    /// <param name="comparisonTolerance">
    /// The tolerance used for comparing the values
    /// </param>
    /// <returns>
    /// The comparison between valueOne and valueTwo: 
    /// 0 is returned if they are within comparisonTolerance of one another,
    /// 1 is returned if valueOne is greater than valueTwo, and
    /// -1 is returned if valueTwo is greater than disatanceOne
    /// </returns>
    public static int CompareDouble(
      double valueOne,
      double valueTwo,
      double comparisonTolerance)
    {
      // NaN on either side fails every test and falls through to -1.
      if (System.Math.Abs(valueOne - valueTwo) < comparisonTolerance)
      {
        return 0;
      }
      else if (valueOne > valueTwo)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Compares the two angles within AngleTolerance
    /// </summary>
    /// <param name="angleOne">
    /// the first angle to be compared
    /// </param>
    /// <param name="angleTwo">
    /// the second angle to be compared
    /// </param>
    /// <returns>
    /// The comparison between angleOne and angleTwo: 
    /// 0 is returned if they are within AngleTolerance of one another,
    /// 1 is returned if angleOne is greater than angleTwo, 
    /// -1 is returned if angleTwo is greater than angleOne
    /// </returns>
    public static int CompareAngle(
  double angleOne,
  double angleTwo)
    {
      // Both values are taken as radians. No wrap-around is applied, so angles near 0 and 2π
      // compare as far apart.
      return CompareDouble(angleOne, angleTwo, AngleTolerance);
    }

    /// <summary>
    /// rounds the given numberToRound up or down depending on the 
    /// number of decimal places to round to.  
    /// </summary>
    /// <param name="numberToRound">
    /// the number to round. 
    /// </param>
    /// <param name="numberOfDecimals">
    /// the number of decimal places to round to.
    /// </param>
    /// <returns>
    /// numberToRound rounded to numberOfDecimals
    /// </returns>
    public static decimal Rounding(
      double numberToRound,
      int numberOfDecimals)
    {
      if (numberOfDecimals < 0)
        throw new ArgumentOutOfRangeException(
          Resource.DecinmalPlacesTooSmall, Resource.NumberOfDecimals);
      // The cast throws OverflowException for values beyond the decimal range, or for NaN and
      // infinity.
      decimal rt = (decimal)numberToRound;

      for (int i = 1; i <= numberOfDecimals; i++)
        rt *= new decimal(10);
      // Rounds half away from zero. For example, 2.345 to 2 places gives 234.5 plus 0.5, which is
      // 235, then 2.35. The value -2.345 gives -2.35.
      if (rt < new decimal(0))
        rt -= new decimal(0.5);
      else
        rt += new decimal(0.5);

      // Truncates toward zero within the decimal range. For example, 3e7 to 2 places scales to 3e9.
      rt = decimal.Truncate(rt);
      for (int i = 1; i <= numberOfDecimals; i++)
        rt /= new decimal(10);
      return rt;
    }
    #endregion

    #region Nested class SavedData
    ///<summary>
    /// for internal use
    ///</summary>
    private class SavedStateData : System.IDisposable
    {
      /// <summary>
      /// Snapshot taken at construction; this object holds no link to later changes.
      /// </summary>
      public SavedStateData()
      {
        _comparisonTolerance = Tolerance._comparisonTolerance;
        _comparisonToleranceSquared = Tolerance._comparisonToleranceSquared;
        _normalisedTolerance = Tolerance._normalisedTolerance;
        _normalisedToleranceSquared = Tolerance._normalisedToleranceSquared;
        _convertFromMetreFactor = Tolerance._convertFromMetreFactor;
      }
      public void Dispose()
      {
        Tolerance._comparisonTolerance = _comparisonTolerance;
        Tolerance._comparisonToleranceSquared = _comparisonToleranceSquared;
        Tolerance._normalisedTolerance = _normalisedTolerance;
        Tolerance._normalisedToleranceSquared = _normalisedToleranceSquared;
        Tolerance._convertFromMetreFactor = _convertFromMetreFactor;
      }
      private double _comparisonTolerance;
      private double _comparisonToleranceSquared;
      private double _normalisedTolerance;
      private double _normalisedToleranceSquared;
      private double _convertFromMetreFactor;
    }
    #endregion 

    #region private static members

    private static double _comparisonTolerance = 0.0001;
    // Value = _comparisonTolerance*_comparisonTolerance
    private static double _comparisonToleranceSquared = 0.00000001;
    private static double _normalisedTolerance = 0.000000001;
    /// <summary>
    /// Derived at type initialisation from the default, giving 1e-18.
    /// </summary>
    private static double _normalisedToleranceSquared =
      _normalisedTolerance * _normalisedTolerance;
    /// <summary>
    /// A factor of 1 means internal units are metres.
    /// </summary>
    private static double _convertFromMetreFactor = 1.0;
    #endregion

  }
}
