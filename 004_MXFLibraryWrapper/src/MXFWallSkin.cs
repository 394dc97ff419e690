/*
 * Fills in one skin layer of a wall: a thickness, plus a front and a back face, each with a 2D
 * polygon, four end point indices and a Z value. The two faces are set through mirrored methods
 * that each touch only their own face.
 */
using System;
using RenviNix.MXF;
using RenviNix.Geometry;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("CFEACDE8-5125-4b56-9D59-E87FC896F080")]
    public class MXFWallSkin : I_MXFWallSkin
    {
        #region Private Member Variables

        private Skin wall_skin_;

        #endregion


        #region Constructors, Destructors, Operators

        public MXFWallSkin(Skin _wall_skin)
        {
            wall_skin_ = _wall_skin;
        }

        #endregion


        #region I_MXFWallSkin Members

        public void set_thickness(double _thickness)
        {
            wall_skin_.Thickness = (float)_thickness;
        }

        public void add_front_face_point(double _x, double _y)
        {
            // Points are appended in call order, which gives each point its index in the polygon.
            wall_skin_.FrontFace.Polygon.AddItem(new Point2d(_x, _y));
        }

        public void set_front_face_end_point_indices(int _lower_start, int _lower_end, int _upper_start, int _upper_end)
        {
            // The four indices are stored as given, with no check against the number of points
            // added, so points and indices may be set in either order.
            wall_skin_.FrontFace.LowerStart = _lower_start;
            wall_skin_.FrontFace.LowerEnd = _lower_end;
            wall_skin_.FrontFace.UpperStart = _upper_start;
            wall_skin_.FrontFace.UpperEnd = _upper_end;
        }

        public void set_front_face_z(double _z)
        {
            // Narrowed to float like the thickness.
            wall_skin_.FrontFace.Z = (float)_z;
        }

        public void add_back_face_point(double _x, double _y)
        {
            // Same as the front face, but appended to the back face's own polygon.
            wall_skin_.BackFace.Polygon.AddItem(new Point2d(_x, _y));
        }

        public void set_back_face_end_point_indices(int _lower_start, int _lower_end, int _upper_start, int _upper_end)
        {
            wall_skin_.BackFace.LowerStart = _lower_start;
            wall_skin_.BackFace.LowerEnd = _lower_end;
            wall_skin_.BackFace.UpperStart = _upper_start;
            wall_skin_.BackFace.UpperEnd = _upper_end;
        }

        public void set_back_face_z(double _z)
        {
            wall_skin_.BackFace.Z = (float)_z;
        }
        #endregion
    }
}
