/*
 * Interface for sizing and shaping a window and placing it with three axes and an origin,
 * mirroring I_MXFDoor.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("C1FD1DF0-8263-434b-8501-BEE6A22A4583")]
    public interface I_MXFWindow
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
