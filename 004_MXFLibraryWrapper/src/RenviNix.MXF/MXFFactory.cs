// RenviNix.MXF: written for this repository from the wrapper's calls (MXFDocument.cs); the
// original library is missing.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using RenviNix.Geometry;

namespace RenviNix.MXF
{
    /// <summary>
    /// Creates documents and writes them to MXF files.
    /// </summary>
    public static class MXFFactory
    {
        #region Private Member Variables

        // An encrypted file is the 16-byte IV followed by the XML encrypted with AES-256 (CBC,
        // PKCS7); the key is the SHA-256 hash of this UTF-8 string.
        private const string ENCRYPTION_PASSPHRASE = "RenviNix.MXF";

        #endregion


        #region Public Methods

        /// <summary>
        /// Each call returns a new Document, and nothing is cached, so every caller owns its own
        /// instance.
        /// </summary>
        public static Document CreateDocument()
        {
            return new Document();
        }

        /// <summary>
        /// Writes the whole document as UTF-8 XML: indented when prettyXml is set, compact
        /// otherwise, and encrypted when encrypt is set.
        /// </summary>
        public static void WriteDocumentToFile(string _file_path, Document _document, bool _pretty_xml, bool _encrypt)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Passing false leaves out the byte-order mark, so the file starts directly with the
            // XML declaration.
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = _pretty_xml;
            // The XML is built in memory first, so the same bytes can either be written as they
            // are or go through AES before a single file write.
            MemoryStream xml = new MemoryStream();
            // The writer must be disposed before ToArray is called, because disposal flushes its
            // buffered output into the stream; reading the stream earlier could give a cut-short
            // byte array.
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                WriteDocument(writer, _document);
            }
            byte[] bytes = xml.ToArray();

            if (_encrypt)
            {
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    // The key is recomputed on every call from the same constant, so every
                    // encrypted file uses one 32-byte key and only the IV differs between files.
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ENCRYPTION_PASSPHRASE));
                    // A fresh random IV is made for each write, so encrypting the same document
                    // twice gives different bytes; a reader must take the first 16 bytes as the
                    // IV.
                    aes.GenerateIV();
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        // TransformFinalBlock pads to whole 16-byte blocks. For example, 100 bytes
                        // of XML give 112 bytes of cipher text, which makes a 128-byte file with
                        // the IV. An exact 112-byte XML gets a full extra block, giving 128 bytes
                        // of cipher text.
                        byte[] cipher = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
                        bytes = new byte[aes.IV.Length + cipher.Length];
                        aes.IV.CopyTo(bytes, 0);
                        cipher.CopyTo(bytes, aes.IV.Length);
                    }
                }
            }
            // WriteAllBytes creates the file or replaces its whole content.
            File.WriteAllBytes(_file_path, bytes);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Writes one MXF root holding five sections in a fixed order. The Position, Door and
        /// Window definitions come first. Walls and Buildings follow, and their children point back
        /// to those definitions only by Id.
        /// </summary>
        private static void WriteDocument(XmlWriter _writer, Document _document)
        {
            _writer.WriteStartElement("MXF");

            _writer.WriteStartElement("Positions");
            foreach (Position position in _document.positions_)
            {
                _writer.WriteStartElement("Position");
                WriteValue(_writer, "Id", position.Id);
                WritePoint(_writer, "Origin", position.Origin);
                WritePoint(_writer, "XAxis", position.XAxis);
                WritePoint(_writer, "YAxis", position.YAxis);
                WritePoint(_writer, "ZAxis", position.ZAxis);
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();

            _writer.WriteStartElement("Doors");
            foreach (Door door in _document.doors_)
            {
                WriteOpening(_writer, "Door", door.Id, door.Height, door.Width, door.Profile);
            }
            _writer.WriteEndElement();

            _writer.WriteStartElement("Windows");
            foreach (Window window in _document.windows_)
            {
                WriteOpening(_writer, "Window", window.Id, window.Height, window.Width, window.Profile);
            }
            _writer.WriteEndElement();

            _writer.WriteStartElement("Walls");
            foreach (Wall wall in _document.Walls)
            {
                // XmlWriter requires every attribute of an element to be written before its first
                // child element, and throws InvalidOperationException otherwise. That is why Id,
                // Type and OverallThickness all come before Skins is opened.
                _writer.WriteStartElement("Wall");
                WriteValue(_writer, "Id", wall.Id);
                // A null Type leaves the attribute out instead of writing an empty value.
                if (wall.Type != null)
                {
                    _writer.WriteAttributeString("Type", wall.Type);
                }
                WriteValue(_writer, "OverallThickness", wall.OverallThickness);
                _writer.WriteStartElement("Skins");
                foreach (Skin skin in wall.Skins)
                {
                    _writer.WriteStartElement("Skin");
                    WriteValue(_writer, "Thickness", skin.Thickness);
                    WriteFace(_writer, "FrontFace", skin.FrontFace);
                    WriteFace(_writer, "BackFace", skin.BackFace);
                    _writer.WriteEndElement();
                }
                _writer.WriteEndElement();
                _writer.WriteStartElement("WindowInserts");
                foreach (WindowInsert insert in wall.WindowInserts)
                {
                    // A missing window becomes 0, which WriteInsert treats as no reference and
                    // omits, so a window whose own Id is 0 can never be referenced.
                    WriteInsert(_writer, "WindowInsert", "WindowRef", insert.WindowRef == null ? 0 : insert.WindowRef.Id, insert.PositionRef);
                }
                _writer.WriteEndElement();
                _writer.WriteStartElement("DoorInserts");
                foreach (DoorInsert insert in wall.DoorInserts)
                {
                    WriteInsert(_writer, "DoorInsert", "DoorRef", insert.DoorRef == null ? 0 : insert.DoorRef.Id, insert.PositionRef);
                }
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();

            _writer.WriteStartElement("Buildings");
            foreach (Building building in _document.Buildings)
            {
                _writer.WriteStartElement("Building");
                if (building.Name != null)
                {
                    _writer.WriteAttributeString("Name", building.Name);
                }
                if (building.JobName != null)
                {
                    _writer.WriteAttributeString("JobName", building.JobName);
                }
                _writer.WriteStartElement("Walls");
                foreach (BuildingWall building_wall in building.Walls)
                {
                    // BuildingWall keeps its position in Position, but it is written under the
                    // same PositionRef attribute name that the inserts use.
                    WriteInsert(_writer, "BuildingWall", "WallRef", building_wall.WallRef == null ? 0 : building_wall.WallRef.Id, building_wall.Position);
                }
                _writer.WriteEndElement();
                _writer.WriteStartElement("Roofs");
                foreach (Surface surface in building.Roofs)
                {
                    _writer.WriteStartElement("Surface");
                    WriteValue(_writer, "VerticalOffset", surface.VerticalOffset);
                    _writer.WriteStartElement("Polygon");
                    foreach (Point3d point in surface.Polygon)
                    {
                        WritePoint(_writer, "Point", point);
                    }
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
                }
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();

            _writer.WriteEndElement();
        }

        /// <summary>
        /// Doors and windows share this layout; only the element name differs. A null profile still
        /// produces an empty Profile element, so a Profile element is always present.
        /// </summary>
        private static void WriteOpening(XmlWriter _writer, string _name, int _id, float _height, float _width, PointList2d _profile)
        {
            _writer.WriteStartElement(_name);
            WriteValue(_writer, "Id", _id);
            WriteValue(_writer, "Height", _height);
            WriteValue(_writer, "Width", _width);
            _writer.WriteStartElement("Profile");
            if (_profile != null)
            {
                foreach (Point2d point in _profile)
                {
                    WritePoint(_writer, "Point", point);
                }
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element referring to a definition (0 = none set) and to a shared position.
        /// </summary>
        private static void WriteInsert(XmlWriter _writer, string _name, string _ref_name, int _ref_id, Position _position)
        {
            _writer.WriteStartElement(_name);
            if (_ref_id != 0)
            {
                WriteValue(_writer, _ref_name, _ref_id);
            }
            // With no definition reference and no position, the insert is written as an element
            // with no attributes at all.
            if (_position != null)
            {
                WriteValue(_writer, "PositionRef", _position.Id);
            }
            _writer.WriteEndElement();
        }

        /// <summary>
        /// The face and its Polygon are read without null checks, so both must be set. The five
        /// scalar values are attributes and must precede the Polygon child.
        /// </summary>
        private static void WriteFace(XmlWriter _writer, string _name, SkinFace _face)
        {
            _writer.WriteStartElement(_name);
            WriteValue(_writer, "Z", _face.Z);
            WriteValue(_writer, "LowerStart", _face.LowerStart);
            WriteValue(_writer, "LowerEnd", _face.LowerEnd);
            WriteValue(_writer, "UpperStart", _face.UpperStart);
            WriteValue(_writer, "UpperEnd", _face.UpperEnd);
            _writer.WriteStartElement("Polygon");
            foreach (Point2d point in _face.Polygon)
            {
                WritePoint(_writer, "Point", point);
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the three coordinates as attributes of one empty element, for example &lt;Origin
        /// X="1" Y="0" Z="2.5" /&gt;.
        /// </summary>
        private static void WritePoint(XmlWriter _writer, string _name, Point3d _point)
        {
            _writer.WriteStartElement(_name);
            WriteValue(_writer, "X", _point.X);
            WriteValue(_writer, "Y", _point.Y);
            WriteValue(_writer, "Z", _point.Z);
            _writer.WriteEndElement();
        }

        private static void WritePoint(XmlWriter _writer, string _name, Point2d _point)
        {
            _writer.WriteStartElement(_name);
            WriteValue(_writer, "X", _point.X);
            WriteValue(_writer, "Y", _point.Y);
            _writer.WriteEndElement();
        }

        private static void WriteValue(XmlWriter _writer, string _name, IFormattable _value)
        {
            // Integers use the default format. Every other value uses "R", the round-trip format,
            // so a float reads back to the same value. InvariantCulture keeps "." as the decimal
            // separator on every locale, so 0.1f is written as "0.1" and never as "0,1".
            _writer.WriteAttributeString(_name, _value.ToString(_value is int ? null : "R", CultureInfo.InvariantCulture));
        }

        #endregion
    }
}
