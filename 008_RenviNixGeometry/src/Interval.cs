using System;
using System.ComponentModel;

namespace RenviNix.Geometry
{
	/// <summary>
	/// Represents an interval defined by Minimum and Maximum values.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Interval
	{
        #region Members
        /// <summary>
        /// The setters do not keep Minimum &lt;= Maximum, so Length, MidPoint, IntersectWith,
        /// Contains and Enlarge check it and throw. A new default interval is (0, 0).
        /// </summary>
        private double _Minimum;
        private double _Maximum;
        #endregion

        #region Initializers

        /// <summary>
        /// Initialize an interval.
        /// </summary>
        public Interval()
        {
        }

        /// <summary>
        /// Initialize an interval using two values.
        /// </summary>
        /// <param name="minimum">The minimum value.</param>
        /// <param name="maximum">The maximum value.</param>
        /// <remarks>If minimum is greater than maximum, then the values are swapped.</remarks>
        public Interval(double minimum, double maximum)
        {
            _Minimum = minimum;
            _Maximum = maximum;
            // Reversed bounds are swapped: (5, 2) becomes (2, 5).
            EnforceOrder();
        }

        /// <summary>
        /// Initialize an <see cref="Interval"/>.
        /// </summary>
        /// <param name="interval">
        /// The <see cref="Interval"/> instance from which to copy values.
        /// </param>
        public Interval(Interval interval)
        {
            // The bounds are copied as they are, without reordering.
            _Minimum = interval.Minimum;
            _Maximum = interval.Maximum;
        }

        /// <summary>
        /// ENsure that the value of the Minimum is not greater than the value of the Maximum
        /// </summary>
        public void EnforceOrder()
        {
            if (_Minimum > _Maximum)
            {
                double temp = _Minimum;
                _Minimum = _Maximum;
                _Maximum = temp;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Represent this <see cref="Interval"/> instance as a string.
        /// </summary>
        /// <returns>This <see cref="Interval"/> instance as a string.</returns>
        public override string ToString()
        {
            // The current culture sets the decimal separator, so 1.5 may appear as "1,5".
            return (String.Format("({0}, {1})", _Minimum.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat), _Maximum.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat)));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get or set the minimum value of this instance.
        /// </summary>
        public double Minimum
        {
            get { return _Minimum; }
            // Call EnforceOrder after setting bounds by hand.
            set { _Minimum = value; }
        }

        /// <summary>
        /// Get or set the maximum value of this instance.
        /// </summary>
        public double Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; }
        }

        /// <summary>
        /// Get the length of this instance.
        /// </summary>
        public double Length
        {
            get 
            {
                if (_Minimum > _Maximum)
                {
                    throw new System.InvalidOperationException("Minimum should not be greater than Maximum");
                }
                else
                {
                    return (_Maximum - _Minimum); 
                }
            }
        }

        /// <summary>
        /// Get the midpoint of this instance.
        /// </summary>
        public double MidPoint
        {
            get 
            {
                if (_Minimum > _Maximum)
                {
                    throw new System.InvalidOperationException("Minimum should not be greater than Maximum");
                }
                else
                {
                    return ((_Minimum + _Maximum) / 2);
                }
            }
        }

        /// <summary>
        /// Calculate the intersection between this instance and an interval.
        /// </summary>
        /// <param name="interval">The interval to intersect with this instance.</param>
        /// <param name="tolerance">A factor within which intersection is also determined.</param>
        /// <returns>The interval bounded by the maxima and minima of this instance and interval,
        /// but null if they do not intersect.</returns>
        /// <exception cref="ArgumentNullException">If interval is not specified.</exception>
        /// <exception cref="InvalidOperationException">If the minimum of this instance is greater than the maximum.</exception>
        /// <exception cref="ArgumentException">If the minimum of interval is greater than the maximum.</exception>
        public Interval IntersectWith(Interval interval, double tolerance)
        {
            if (interval == null)
            {
                throw new ArgumentNullException("interval");
            }

            if (interval._Minimum > interval._Maximum)
            {
                throw new System.ArgumentException("Minimum should not be greater than Maximum", "interval");
            }

            if (_Minimum > _Maximum)
            {
                throw new System.InvalidOperationException("Minimum should not be greater than Maximum");
            }

            // The tolerance lets a near miss count. [0, 1] and [1.05, 2] with a tolerance of 0.1
            // give min 1.05 and max 1. The constructor swaps these to (1, 1.05), which is the gap
            // between the two intervals.
            if (_Minimum > interval._Maximum + tolerance || _Maximum < interval._Minimum - tolerance)
            {
                return null;
            }

            double newMin = Math.Max(_Minimum, interval._Minimum);
            double newMax = Math.Min(_Maximum, interval._Maximum);

            return new Interval(newMin, newMax);
        }

        /// <summary>
        /// Check if the two instances are the same.
        /// </summary>
        /// <param name="lhs">The first instance to compare.</param>
        /// <param name="rhs">The second instance to compare.</param>
        public static bool operator ==(Interval lhs, Interval rhs)
        {
            bool returnValue;

            // Both objects are null
            if (System.Object.ReferenceEquals(lhs, null) && System.Object.ReferenceEquals(rhs, null))
            {
                returnValue = true;
            }
            else if (System.Object.ReferenceEquals(lhs, null) || System.Object.ReferenceEquals(rhs, null))
            {
                returnValue = false;
            }
            else
            {
                // The test uses a fixed absolute tolerance of 0.0001 on each bound: (0, 1) equals
                // (0.00005, 1).
                returnValue = (Math.Abs(lhs.Minimum - rhs.Minimum) < 0.0001 &&
                               Math.Abs(lhs.Maximum - rhs.Maximum) < 0.0001);
            }

            return returnValue;
        }

        /// <summary>
        /// Check if the specified <see cref="Object"/> is this instance.
        /// </summary>
        /// <param name="obj">The object to compare as an <see cref="Interval"/> instance.</param>
        /// <returns>True, if the specified <see cref="Object"/> equals this instance.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A non-Interval argument gives null here, which is not equal.
            Interval interval = obj as Interval;
            return this == interval;
        }

        public override int GetHashCode()
        {
            return (_Minimum + _Maximum).GetHashCode();
        }


        /// <summary>
        /// Check if the two instances are different.
        /// </summary>
        /// <param name="lhs">The first instance to compare.</param>
        /// <param name="rhs">The second instance to compare.</param>
        public static bool operator !=(Interval lhs, Interval rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Check whether a value fits within this instance boundary, including a tolerance.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="tolerance">The tolerance within which the boundaries also match.</param>
        /// <returns>true, if the value is within the interval, otherwise false.</returns>
        public bool Contains(double value, double tolerance)
        {
            if (_Minimum > _Maximum)
            {
                throw new System.InvalidOperationException("Minimum should not be greater than Maximum");
            }
            
            bool returnValue = false;
            if (value >= _Minimum && value <= _Maximum)
            {
                returnValue = true;
            }
            else if((Tolerance.CompareDouble(value, _Maximum, tolerance) == 0) || (Tolerance.CompareDouble(value, _Minimum, tolerance) == 0))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Adjust this instance so that it grows or shrinks by a fixed value.
        /// </summary>
        /// <param name="value">The value by which to grow or shrink this instance.</param>
        /// <remarks>
        /// Subtracting a value from this instance's minimum and adding a value to this
        /// instance's maximum then enforcing order will effectively grow this instance.
        /// A negative value increases the minimum and decreases the maximum, making this
        /// instance smaller; if the bounds cross, order is enforced by swapping them.
        /// </remarks>
        public void Enlarge(double value)
        {
            if (_Minimum > _Maximum)
            {
                throw new System.InvalidOperationException("Minimum should not be greater than Maximum");
            }

            // [2, 5] enlarged by 1 gives [1, 6]. Enlarged by -2 it gives 4 and 3, which are
            // swapped to [3, 4].
            _Minimum = _Minimum - value;
            _Maximum = _Maximum + value;
            EnforceOrder();
        }
        #endregion
    }
}
