/*
 * Fills in one wall of a building, which lives as two linked objects: the building's wall entry,
 * holding its placement, and the wall definition, holding thickness, type, skins and openings. It
 * also creates the window and door wrappers, which is why it keeps the document.
 */
using System;
using RenviNix.MXF;
using RenviNix.Geometry;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("2FE0A215-6873-401c-8301-BD661564239B")]
    public class MXFWall : I_MXFWall
    {
        #region Private Member Variables

        private Wall wall_;
        private BuildingWall building_wall_;
        /// <summary>
        /// Kept only to construct the windows, doors and positions that new openings need.
        /// </summary>
        private Document document_;

        #endregion


        #region Constructors, Destructors, Operators

        public MXFWall(Document _document, BuildingWall _building_wall, Wall _wall)
        {
            document_ = _document;
            building_wall_ = _building_wall;
            // Linking here means the building entry refers to its wall definition before any
            // setter runs.
            building_wall_.WallRef = _wall;
            wall_ = _wall;
        }
        #endregion


        #region I_MXFWall Members

        public void set_x_axis(double _x, double _y, double _z)
        {
            // The axes and origin go on the building entry's own Position, not on the wall
            // definition.
            building_wall_.Position.XAxis = new Point3d(_x, _y, _z);
        }

        public void set_y_axis(double _x, double _y, double _z)
        {
            building_wall_.Position.YAxis = new Point3d(_x, _y, _z);
        }

        public void set_z_axis(double _x, double _y, double _z)
        {
            building_wall_.Position.ZAxis = new Point3d(_x, _y, _z);
        }

        public void set_origin(double _x, double _y, double _z)
        {
            building_wall_.Position.Origin = new Point3d(_x, _y, _z);
        }

        public void set_thickness(double _thickness)
        {
            wall_.OverallThickness = (float)_thickness;
        }

        public void set_type(string _type)
        {
            wall_.Type = _type;
        }

        // Through the magic of COM interfaces, these methods on wall C++ objects will actually return COM objects so that
        // C++ clients will be able to set the actual attributes.
        public void add_skin(out I_MXFWallSkin _wall_skin)
        {
            // Each call appends a new skin to the wall's Skins.
            _wall_skin = new MXFWallSkin(wall_.Skins.CreateItem());
        }

        public void add_window(out I_MXFWindow _window)
        {
            // Each window gets a new Window and a new Position of its own, while its insert is
            // appended to this wall's WindowInserts; add_door follows the same pattern with
            // DoorInserts.
            _window = new MXFWindow(new Window(document_), wall_.WindowInserts.CreateItem(), new Position(document_));
        }

        public void add_door(out I_MXFDoor _door)
        {
            _door = new MXFDoor(new Door(document_), wall_.DoorInserts.CreateItem(), new Position(document_));
        }

        #endregion
    }
}
