/*
 * Interface for sizing and shaping a door and placing it with three axes and an origin; each
 * vector is passed as separate x, y and z doubles.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("2F2603D8-9245-4f1b-8F96-97ADD6377BEF")]
    public interface I_MXFDoor
    {
        void set_height(double _height);
        void set_width(double _width);
        void set_profile(string _profile_pts_string);
        void set_x_axis(double _x, double _y, double _z);
        void set_y_axis(double _x, double _y, double _z);
        void set_z_axis(double _x, double _y, double _z);
        void set_origin(double _x, double _y, double _z);
    };
}
