// RenviNix.MXF: written for this repository from the wrapper's calls (MXFWall.cs, MXFWallSkin.cs,
// MXFDoor.cs, MXFWindow.cs); the original library is missing.
using System;
using RenviNix.Geometry;

namespace RenviNix.MXF
{
    /// <summary>
    /// A wall definition: type, thickness, skin layers and the door and window inserts in it.
    /// </summary>
    public class Wall
    {
        #region Private Member Variables

        private MXFCollection<Skin> skins_;
        private MXFCollection<WindowInsert> window_inserts_;
        private MXFCollection<DoorInsert> door_inserts_;

        #endregion


        #region Constructors, Destructors, Operators

        internal Wall(int _id)
        {
            Id = _id;
            skins_ = new MXFCollection<Skin>(delegate() { return new Skin(); });
            window_inserts_ = new MXFCollection<WindowInsert>(delegate() { return new WindowInsert(); });
            door_inserts_ = new MXFCollection<DoorInsert>(delegate() { return new DoorInsert(); });
        }

        #endregion


        #region Properties

        internal int Id { get; private set; }

        public float OverallThickness { get; set; }

        public string Type { get; set; }

        public MXFCollection<Skin> Skins
        {
            get { return skins_; }
        }

        public MXFCollection<WindowInsert> WindowInserts
        {
            get { return window_inserts_; }
        }

        public MXFCollection<DoorInsert> DoorInserts
        {
            get { return door_inserts_; }
        }

        #endregion
    }

    /// <summary>
    /// One layer of a wall, with a front and a back face.
    /// </summary>
    public class Skin
    {
        #region Private Member Variables

        private SkinFace front_face_ = new SkinFace();
        private SkinFace back_face_ = new SkinFace();

        #endregion


        #region Properties

        public float Thickness { get; set; }

        public SkinFace FrontFace
        {
            get { return front_face_; }
        }

        public SkinFace BackFace
        {
            get { return back_face_; }
        }

        #endregion
    }

    /// <summary>
    /// One face of a skin: a 2D outline at height Z and the indices of its lower and upper end
    /// points within that outline.
    /// </summary>
    public class SkinFace
    {
        #region Private Member Variables

        private MXFList<Point2d> polygon_ = new MXFList<Point2d>();

        #endregion


        #region Properties

        public MXFList<Point2d> Polygon
        {
            get { return polygon_; }
        }

        public int LowerStart { get; set; }

        public int LowerEnd { get; set; }

        public int UpperStart { get; set; }

        public int UpperEnd { get; set; }

        public float Z { get; set; }

        #endregion
    }

    /// <summary>
    /// A door definition, registered in its document.
    /// </summary>
    public class Door
    {
        #region Constructors, Destructors, Operators

        public Door(Document _document)
        {
            _document.doors_.Add(this);
            Id = _document.doors_.Count;
        }

        #endregion


        #region Properties

        internal int Id { get; private set; }

        public float Height { get; set; }

        public float Width { get; set; }

        public PointList2d Profile { get; set; }

        #endregion
    }

    /// <summary>
    /// A window definition, registered in its document.
    /// </summary>
    public class Window
    {
        #region Constructors, Destructors, Operators

        public Window(Document _document)
        {
            _document.windows_.Add(this);
            Id = _document.windows_.Count;
        }

        #endregion


        #region Properties

        internal int Id { get; private set; }

        public float Height { get; set; }

        public float Width { get; set; }

        public PointList2d Profile { get; set; }

        #endregion
    }

    /// <summary>
    /// A door placed in a wall: references to a door definition and to a shared position.
    /// </summary>
    public class DoorInsert
    {
        #region Properties

        public Door DoorRef { get; set; }

        public Position PositionRef { get; set; }

        #endregion
    }

    /// <summary>
    /// A window placed in a wall: references to a window definition and to a shared position.
    /// </summary>
    public class WindowInsert
    {
        #region Properties

        public Window WindowRef { get; set; }

        public Position PositionRef { get; set; }

        #endregion
    }

    public static class Utilities
    {
        /// <summary>
        /// Reads a profile written as "x,y;x,y;..." (invariant culture, '.' as the decimal point)
        /// into 2D points in the given order. Empty entries are skipped.
        /// </summary>
        public static PointList2d StringToProfile(string _profile)
        {
            PointList2d profile = new PointList2d();
            foreach (string point in (_profile ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (point.Trim().Length == 0)
                {
                    continue;
                }
                string[] xy = point.Split(',');
                if (xy.Length != 2)
                {
                    throw new FormatException("A profile point must be written as x,y: \"" + point + "\"");
                }
                profile.Add(new Point2d(double.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture),
                    double.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture)));
            }
            return profile;
        }
    }
}
