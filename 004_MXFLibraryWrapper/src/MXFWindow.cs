/*
 * Gives access to a window and the insert that places it in a wall: height, width and profile go
 * on the window, while the axes and origin go on the position the insert refers to.
 */
using System;
using RenviNix.MXF;
using RenviNix.Geometry;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("C34838C1-0569-491d-A5FC-21EB723E053D")]
    public class MXFWindow : I_MXFWindow
    {
        #region Private Member Variables

        private Window window_;
        private WindowInsert window_insert_;

        #endregion


        #region Constructors, Destructors, Operators

        public MXFWindow(Window _window, WindowInsert _window_insert, Position _position)
        {
            window_ = _window;
            window_insert_ = _window_insert;
            // Linking here means the insert points at its window and position before any setter
            // runs, which the axis setters rely on.
            window_insert_.WindowRef = window_;
            window_insert_.PositionRef = _position;
        }
        #endregion


        #region I_MXFWindow Members

        public void set_height(double _height)
        {
            // Narrowed to float, so precision beyond a float is lost.
            window_.Height = (float)_height;
        }

        public void set_width(double _width)
        {
            window_.Width = (float)_width;
        }

        public void set_profile(string _profile_pts_string)
        {
            // The profile is parsed from the given string by Utilities.StringToProfile and
            // replaces any earlier one.
            window_.Profile = Utilities.StringToProfile(_profile_pts_string);
        }

        public void set_x_axis(double _x, double _y, double _z)
        {
            // Writes through PositionRef, so any other insert sharing this Position sees the
            // change too.
            window_insert_.PositionRef.XAxis = new Point3d(_x, _y, _z);
        }

        public void set_y_axis(double _x, double _y, double _z)
        {
            window_insert_.PositionRef.YAxis = new Point3d(_x, _y, _z);
        }

        public void set_z_axis(double _x, double _y, double _z)
        {
            window_insert_.PositionRef.ZAxis = new Point3d(_x, _y, _z);
        }

        public void set_origin(double _x, double _y, double _z)
        {
            window_insert_.PositionRef.Origin = new Point3d(_x, _y, _z);
        }

        #endregion
    }
}
