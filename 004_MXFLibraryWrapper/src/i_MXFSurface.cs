/*
 * Interface for a roof surface: a vertical offset and polygon points added one at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("494C269B-78C9-4aec-9829-7AF8B6AA074B")]
    public interface I_MXFSurface
    {        
        void set_vertical_offset(double _offset);
        void add_point(double _x, double _y, double _z);
    };
}
