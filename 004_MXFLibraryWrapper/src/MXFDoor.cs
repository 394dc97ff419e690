/*
 * Gives access to a door and the insert that places it in a wall: height, width and profile go on
 * the door, while the axes and origin go on the position the insert refers to.
 */
using System;
using RenviNix.MXF;
using RenviNix.Geometry;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("8C4B903E-5331-4ad4-B9B7-5EAC42333F67")]
    public class MXFDoor : I_MXFDoor
    {
        #region Private Member Variables

        private Door door_;
        private DoorInsert door_insert_;

        #endregion


        #region Constructors, Destructors, Operators

        /// <summary>
        /// Linking happens here, so the insert already points at its door and position before any
        /// setter runs; the axis setters depend on PositionRef being set.
        /// </summary>
        public MXFDoor(Door _door, DoorInsert _door_insert, Position _position)
        {
            door_ = _door;
            door_insert_ = _door_insert;
            door_insert_.DoorRef = _door;
            door_insert_.PositionRef = _position; // Positions are shared among DoorInserts so use the same one that is passed in
        }
        #endregion


        #region I_MXFDoor Members

        public void set_height(double _height)
        {
            // Narrowed to float, so a value like 0.1 is stored as the nearest float and reads back
            // slightly different.
            door_.Height = (float)_height;
        }

        public void set_width(double _width)
        {
            door_.Width = (float)_width;
        }

        public void set_profile(string _profile_pts_string)
        {
            // The profile is parsed from the given string by Utilities.StringToProfile and
            // replaces any earlier one.
            door_.Profile = Utilities.StringToProfile(_profile_pts_string);
        }

        public void set_x_axis(double _x, double _y, double _z)
        {
            // Writes through PositionRef, so every insert that refers to the same Position sees
            // the change.
            door_insert_.PositionRef.XAxis = new Point3d(_x, _y, _z);
        }

        public void set_y_axis(double _x, double _y, double _z)
        {
            door_insert_.PositionRef.YAxis = new Point3d(_x, _y, _z);
        }

        public void set_z_axis(double _x, double _y, double _z)
        {
            door_insert_.PositionRef.ZAxis = new Point3d(_x, _y, _z);
        }

        public void set_origin(double _x, double _y, double _z)
        {
            door_insert_.PositionRef.Origin = new Point3d(_x, _y, _z);
        }

        #endregion
    }
}
