/*
 * Interface with a fixed Guid through which clients name a building and add walls and roof
 * surfaces to it.
 */
using System;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("D212788F-22A2-4194-BDA4-EBE416F6DDFC")]
    public interface I_MXFBuilding
    {
        void set_description(string _name, string _job_name);
        void add_wall(out I_MXFWall _wall);
        void add_surface(out I_MXFSurface _surface);
    };
}
