/*
 * Interface for one wall skin, with matching method sets for the front and back faces: 2D points,
 * four end point indices and a Z value each.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("88422AE7-2103-4e75-9600-D6A13C248D3F")]
    public interface I_MXFWallSkin
    {
        void set_thickness(double _thickness);
        void add_front_face_point(double _x, double _y);
        void set_front_face_end_point_indices(int _lower_start, int _lower_end, int _upper_start, int _upper_end);
        void set_front_face_z(double _z);
        void add_back_face_point(double _x, double _y);
        void set_back_face_end_point_indices(int _lower_start, int _lower_end, int _upper_start, int _upper_end);
        void set_back_face_z(double _z);
    };
}
