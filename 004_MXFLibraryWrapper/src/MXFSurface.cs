/*
 * Fills in one roof surface of a building: a vertical offset and a polygon of 3D points.
 */
using System;
using RenviNix.MXF;
using RenviNix.Geometry;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("F10F3C5D-BEAB-4086-A4CF-A242222E4788")]
    public class MXFSurface : I_MXFSurface
    {
        #region Private Member Variables

        private Surface surface_;

        #endregion


        #region Constructors, Destructors, Operators

        public MXFSurface(Surface _surface)
        {
            surface_ = _surface;
        }

        #endregion

        #region I_MXFSurface Members

        public void set_vertical_offset(double _offset)
        {
            // Narrowed to float, so precision beyond a float is lost.
            surface_.VerticalOffset = (float)_offset;
        }

        public void add_point(double _x, double _y, double _z)
        {
            // Points are appended in call order, so the caller must add them in the order the
            // polygon should run; nothing removes points or checks for duplicates.
            surface_.Polygon.AddItem(new Point3d(_x, _y, _z));
        }

        #endregion
    }
}
