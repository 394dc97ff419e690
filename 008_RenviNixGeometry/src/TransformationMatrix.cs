using System;
using System.ComponentModel;

namespace RenviNix.Geometry
{
    /// <summary>
    /// Represents a 4 by 4 homogeneous transformation matrix applied to column vectors:
    /// <code>p' = M * (x, y, z, 1)</code>. The translation is held in column 3.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TransformationMatrix
    {
        #region Members
        private const int Size = 4;
        private readonly double[,] _Data = new double[Size, Size];
        #endregion

        #region Initializers

        /// <summary>
        /// Initializes the matrix of a local coordinate system: points given in the local
        /// system are transformed into world coordinates.
        /// </summary>
        /// <param name="origin">The origin of the local system, held in column 3.</param>
        /// <param name="xAxis">The local X axis, held in column 0.</param>
        /// <param name="yAxis">The local Y axis, held in column 1.</param>
        /// <param name="zAxis">The local Z axis, held in column 2.</param>
        public TransformationMatrix(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            SetColumn(0, xAxis.X, xAxis.Y, xAxis.Z);
            SetColumn(1, yAxis.X, yAxis.Y, yAxis.Z);
            SetColumn(2, zAxis.X, zAxis.Y, zAxis.Z);
            SetColumn(3, origin.X, origin.Y, origin.Z);
            _Data[3, 3] = 1.0;
        }

        private TransformationMatrix()
        {
            _Data[3, 3] = 1.0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value at the given row and column.
        /// </summary>
        /// <param name="row">The row, 0 to 3.</param>
        /// <param name="col">The column, 0 to 3.</param>
        public double this[int row, int col]
        {
            get
            {
                if (row < 0 || row >= Size)
                {
                    throw new ArgumentOutOfRangeException("row", row, Resource.RowOutOfRange);
                }
                if (col < 0 || col >= Size)
                {
                    throw new ArgumentOutOfRangeException("col", col, Resource.ColumnOutOfRange);
                }
                return _Data[row, col];
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the affine inverse of this matrix: the inverse of the upper-left 3 by 3 and
        /// the translation taken back through it. The axes need not be unit length or
        /// orthogonal; coplanar axes have no inverse and give non-finite values.
        /// </summary>
        public TransformationMatrix Inverse()
        {
            double[,] m = _Data;
            // Cofactors of the upper-left 3 by 3
            double c00 = m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1];
            double c01 = m[1, 2] * m[2, 0] - m[1, 0] * m[2, 2];
            double c02 = m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0];
            double det = m[0, 0] * c00 + m[0, 1] * c01 + m[0, 2] * c02;

            TransformationMatrix inverse = new TransformationMatrix();
            double[,] r = inverse._Data;
            r[0, 0] = c00 / det;
            r[1, 0] = c01 / det;
            r[2, 0] = c02 / det;
            r[0, 1] = (m[0, 2] * m[2, 1] - m[0, 1] * m[2, 2]) / det;
            r[1, 1] = (m[0, 0] * m[2, 2] - m[0, 2] * m[2, 0]) / det;
            r[2, 1] = (m[0, 1] * m[2, 0] - m[0, 0] * m[2, 1]) / det;
            r[0, 2] = (m[0, 1] * m[1, 2] - m[0, 2] * m[1, 1]) / det;
            r[1, 2] = (m[0, 2] * m[1, 0] - m[0, 0] * m[1, 2]) / det;
            r[2, 2] = (m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]) / det;

            // The translation is taken back through the inverted axes.
            for (int row = 0; row < 3; row++)
            {
                r[row, 3] = -(r[row, 0] * m[0, 3] + r[row, 1] * m[1, 3] + r[row, 2] * m[2, 3]);
            }
            return inverse;
        }

        private void SetColumn(int col, double x, double y, double z)
        {
            _Data[0, col] = x;
            _Data[1, col] = y;
            _Data[2, col] = z;
        }

        #endregion
    }
}
