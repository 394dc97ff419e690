/*
 * Interface for placing a wall, setting its thickness and type, and adding skins, windows and
 * doors, each returned as a new wrapper through an out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("AAFBEC26-600F-47ff-95EB-722ED55DDC80")]
    public interface I_MXFWall
    {
        void set_x_axis(double _x, double _y, double _z);
        void set_y_axis(double _x, double _y, double _z);
        void set_z_axis(double _x, double _y, double _z);
        void set_origin(double _x, double _y, double _z);
        void set_thickness(double _thickness);
        void set_type(string _type);
        void add_skin(out I_MXFWallSkin _wall_skin);
        void add_window(out I_MXFWindow _window);
        void add_door(out I_MXFDoor _door);
    };
}
