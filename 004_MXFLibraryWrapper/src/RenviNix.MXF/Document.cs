// RenviNix.MXF: written for this repository from the wrapper's calls (MXFDocument.cs,
// MXFBuilding.cs, MXFWall.cs); the original library is missing.
using System;
using System.Collections.Generic;

namespace RenviNix.MXF
{
    /// <summary>
    /// The model written to an MXF file: buildings, wall definitions, and the door, window and
    /// position definitions registered by their constructors.
    /// </summary>
    public class Document
    {
        #region Private Member Variables

        private MXFCollection<Building> buildings_;
        private MXFCollection<Wall> walls_;
        internal List<Door> doors_ = new List<Door>();
        internal List<Window> windows_ = new List<Window>();
        internal List<Position> positions_ = new List<Position>();
        private int wall_count_;

        #endregion


        #region Constructors, Destructors, Operators

        internal Document()
        {
            buildings_ = new MXFCollection<Building>(delegate() { return new Building(this); });
            // Wall definitions are numbered in creation order so that building walls can refer to them.
            walls_ = new MXFCollection<Wall>(delegate() { return new Wall(++wall_count_); });
        }

        #endregion


        #region Properties

        public MXFCollection<Building> Buildings
        {
            get { return buildings_; }
        }

        public MXFCollection<Wall> Walls
        {
            get { return walls_; }
        }

        #endregion
    }

    /// <summary>
    /// A building: description plus wall placements and roof surfaces.
    /// </summary>
    public class Building
    {
        #region Private Member Variables

        private MXFCollection<BuildingWall> walls_;
        private MXFCollection<Surface> roofs_;

        #endregion


        #region Constructors, Destructors, Operators

        internal Building(Document _document)
        {
            walls_ = new MXFCollection<BuildingWall>(delegate() { return new BuildingWall(_document); });
            roofs_ = new MXFCollection<Surface>(delegate() { return new Surface(); });
        }

        #endregion


        #region Properties

        public string Name { get; set; }

        public string JobName { get; set; }

        public MXFCollection<BuildingWall> Walls
        {
            get { return walls_; }
        }

        public MXFCollection<Surface> Roofs
        {
            get { return roofs_; }
        }

        #endregion
    }

    /// <summary>
    /// A wall placed in a building: its own position and a reference to a wall definition.
    /// </summary>
    public class BuildingWall
    {
        #region Private Member Variables

        private Position position_;

        #endregion


        #region Constructors, Destructors, Operators

        internal BuildingWall(Document _document)
        {
            position_ = new Position(_document);
        }

        #endregion


        #region Properties

        public Wall WallRef { get; set; }

        public Position Position
        {
            get { return position_; }
        }

        #endregion
    }

    /// <summary>
    /// A local frame (origin and three axes), registered in its document so that several objects
    /// can refer to the same one.
    /// </summary>
    public class Position
    {
        #region Constructors, Destructors, Operators

        public Position(Document _document)
        {
            _document.positions_.Add(this);
            Id = _document.positions_.Count;
        }

        #endregion


        #region Properties

        internal int Id { get; private set; }

        public RenviNix.Geometry.Point3d XAxis { get; set; }

        public RenviNix.Geometry.Point3d YAxis { get; set; }

        public RenviNix.Geometry.Point3d ZAxis { get; set; }

        public RenviNix.Geometry.Point3d Origin { get; set; }

        #endregion
    }

    /// <summary>
    /// A roof surface: a vertical offset and a 3D outline in point order.
    /// </summary>
    public class Surface
    {
        #region Private Member Variables

        private MXFList<RenviNix.Geometry.Point3d> polygon_ = new MXFList<RenviNix.Geometry.Point3d>();

        #endregion


        #region Properties

        public float VerticalOffset { get; set; }

        public MXFList<RenviNix.Geometry.Point3d> Polygon
        {
            get { return polygon_; }
        }

        #endregion
    }
}
