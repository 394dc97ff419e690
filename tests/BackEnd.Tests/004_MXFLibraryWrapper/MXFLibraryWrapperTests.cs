/*
 * Builds MXF documents through the wrapper's interfaces, exports them to a temporary file and
 * checks the resulting XML with XPath. Each child object comes from an out parameter of an add_
 * method on its parent, and setters on the child change what the parent document exports. The
 * export keeps wall, door and window definitions and their positions in top-level lists. Placed
 * items reference those lists by Id, so several tests resolve a reference attribute to its
 * definition before asserting. One test also compares the pretty, compact and encrypted forms of
 * export_file.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using MXFLibraryWrapper;
using Xunit;

namespace BackEnd.Tests.MXF
{
    public class MXFLibraryWrapperTests
    {
        /// <summary>
        /// Exports compact and unencrypted, with both flags false, then loads the XML; the
        /// temporary file is deleted before returning.
        /// </summary>
        private static XmlDocument Export(I_MXFDocument _document)
        {
            string path = Path.GetTempFileName();
            _document.export_file(path, false, false);
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            File.Delete(path);
            return xml;
        }

        /// <summary>
        /// Returns the Value of the node that the XPath selects, which is meant for attribute
        /// paths; a path matching nothing throws NullReferenceException and so fails the test.
        /// </summary>
        private static string Value(XmlNode _node, string _xpath)
        {
            return _node.SelectSingleNode(_xpath).Value;
        }

        /// <summary>
        /// Creates a document with one building holding one wall, and passes the document out so
        /// the caller can export it later.
        /// </summary>
        private static I_MXFWall NewWall(out I_MXFDocument _document)
        {
            I_MXFBuilding building;
            I_MXFWall wall;
            _document = new MXFDocument();
            _document.add_building(out building);
            building.add_wall(out wall);
            return wall;
        }

        [Fact]
        public void ExportFile_PrettyIsIndented_CompactIsOneLine_EncryptedHoldsTheSameXml()
        {
            I_MXFDocument document = new MXFDocument();
            I_MXFBuilding building;
            document.add_building(out building);
            building.set_description("House", "Job 7");
            string path = Path.GetTempFileName();
            // The same path is overwritten three times: pretty, then compact, then encrypted
            // through the second flag.
            document.export_file(path, true, false);
            string pretty = File.ReadAllText(path);
            document.export_file(path, false, false);
            byte[] compact = File.ReadAllBytes(path);
            document.export_file(path, false, true);
            byte[] encrypted = File.ReadAllBytes(path);
            File.Delete(path);

            // Pretty output puts each child element on a new line indented by two spaces.
            Assert.Contains("\n  <Buildings>", pretty);
            string compactText = Encoding.UTF8.GetString(compact);
            Assert.DoesNotContain("\n", compactText);
            XmlDocument fromPretty = new XmlDocument();
            fromPretty.LoadXml(pretty);
            // The compact text may begin with a declaration, so it only has to end with the root
            // element's markup as reloaded from the pretty text; this shows both forms carry the
            // same content.
            Assert.EndsWith(fromPretty.DocumentElement.OuterXml, compactText);
            using (Aes aes = Aes.Create())
            {
                // The key is the SHA-256 hash of a fixed passphrase, 32 bytes and so AES-256. The
                // first 16 bytes of the file are the IV, and the remaining bytes must decrypt to
                // exactly the compact bytes.
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("RenviNix.MXF"));
                aes.IV = encrypted.Take(16).ToArray();
                Assert.Equal(compact, aes.CreateDecryptor().TransformFinalBlock(encrypted, 16, encrypted.Length - 16));
            }
        }

        [Fact]
        public void AddBuilding_EachCallAddsABuildingWithItsDescription()
        {
            I_MXFDocument document = new MXFDocument();
            I_MXFBuilding first, second;
            document.add_building(out first);
            document.add_building(out second);
            second.set_description("Garage", "Job 2");
            XmlNodeList buildings = Export(document).SelectNodes("/MXF/Buildings/Building");
            Assert.Equal(2, buildings.Count);
            Assert.Equal("Garage", Value(buildings[1], "@Name"));
            Assert.Equal("Job 2", Value(buildings[1], "@JobName"));
        }

        [Fact]
        public void AddWall_PlacementGoesToTheBuildingWall_ThicknessAndTypeToItsDefinition()
        {
            I_MXFDocument document = new MXFDocument();
            I_MXFBuilding building;
            I_MXFWall wall;
            document.add_building(out building);
            building.add_wall(out wall);
            // Two walls are added and only the second is configured, so the assertions read
            // BuildingWall[2] and show that setters reach the wall they were called on.
            building.add_wall(out wall);
            wall.set_origin(1, 2, 3);
            wall.set_x_axis(0, 1, 0);
            wall.set_z_axis(1, 0, 0);
            wall.set_thickness(0.25);
            wall.set_type("External");
            XmlDocument xml = Export(document);
            XmlNode placed = xml.SelectSingleNode("/MXF/Buildings/Building/Walls/BuildingWall[2]");
            // WallRef holds the Id of the definition under /MXF/Walls; origin and axes live in a
            // separate Position found through PositionRef.
            XmlNode definition = xml.SelectSingleNode("/MXF/Walls/Wall[@Id=" + Value(placed, "@WallRef") + "]");
            Assert.Equal("External", Value(definition, "@Type"));
            Assert.Equal("0.25", Value(definition, "@OverallThickness"));
            XmlNode position = xml.SelectSingleNode("/MXF/Positions/Position[@Id=" + Value(placed, "@PositionRef") + "]");
            // Origin (1,2,3) gives Y=2, the x-axis (0,1,0) gives Y=1, and the z-axis (1,0,0) gives
            // X=1.
            Assert.Equal("2", Value(position, "Origin/@Y"));
            Assert.Equal("1", Value(position, "XAxis/@Y"));
            Assert.Equal("1", Value(position, "ZAxis/@X"));
        }

        [Fact]
        public void AddSkin_FacesKeepTheirOwnPointsIndicesAndZ()
        {
            I_MXFDocument document;
            I_MXFWallSkin skin;
            NewWall(out document).add_skin(out skin);
            skin.set_thickness(0.1);
            skin.add_front_face_point(0, 0);
            skin.add_front_face_point(5, 0);
            // The third index becomes UpperStart and the fourth UpperEnd, as the asserts for 3 and
            // 7 show.
            skin.set_front_face_end_point_indices(0, 1, 3, 2);
            skin.set_front_face_z(0.5);
            skin.add_back_face_point(7, 8);
            skin.set_back_face_end_point_indices(4, 5, 6, 7);
            skin.set_back_face_z(0.6);
            XmlNode xmlSkin = Export(document).SelectSingleNode("/MXF/Walls/Wall/Skins/Skin");
            Assert.Equal("0.1", Value(xmlSkin, "@Thickness"));
            Assert.Equal("5", Value(xmlSkin, "FrontFace/Polygon/Point[2]/@X"));
            Assert.Equal("3", Value(xmlSkin, "FrontFace/@UpperStart"));
            Assert.Equal("0.5", Value(xmlSkin, "FrontFace/@Z"));
            // The back face holds only the single point added to it, so front and back polygons
            // are kept apart.
            Assert.Equal(1, xmlSkin.SelectNodes("BackFace/Polygon/Point").Count);
            Assert.Equal("8", Value(xmlSkin, "BackFace/Polygon/Point/@Y"));
            Assert.Equal("7", Value(xmlSkin, "BackFace/@UpperEnd"));
            Assert.Equal("0.6", Value(xmlSkin, "BackFace/@Z"));
        }

        [Fact]
        public void AddDoorAndWindow_InsertsReferToTheirDefinitionAndPosition()
        {
            I_MXFDocument document;
            I_MXFWall wall = NewWall(out document);
            I_MXFDoor door;
            I_MXFWindow window;
            wall.add_window(out window);
            wall.add_door(out door);
            door.set_width(0.9);
            door.set_height(2.1);
            // The profile is a list of x,y pairs separated by semicolons; spaces and a trailing
            // empty entry are accepted, giving three points with a last Y of 2.1.
            door.set_profile(" 0,0; 0.9,0;0.9,2.1;");
            door.set_origin(1, 0, 0);
            window.set_profile("0,1;1.5,1");
            window.set_y_axis(0, 0, 1);
            // A pair with only one number throws FormatException, and the profile set before it
            // stays: the export still shows three points.
            Assert.Throws<FormatException>(() => door.set_profile("0,0;1"));
            XmlDocument xml = Export(document);

            XmlNode insert = xml.SelectSingleNode("/MXF/Walls/Wall/DoorInserts/DoorInsert");
            XmlNode definition = xml.SelectSingleNode("/MXF/Doors/Door[@Id=" + Value(insert, "@DoorRef") + "]");
            Assert.Equal("0.9", Value(definition, "@Width"));
            Assert.Equal("2.1", Value(definition, "@Height"));
            Assert.Equal(3, definition.SelectNodes("Profile/Point").Count);
            Assert.Equal("2.1", Value(definition, "Profile/Point[3]/@Y"));
            Assert.Equal("1", Value(xml, "/MXF/Positions/Position[@Id=" + Value(insert, "@PositionRef") + "]/Origin/@X"));

            insert = xml.SelectSingleNode("/MXF/Walls/Wall/WindowInserts/WindowInsert");
            Assert.Equal("1.5", Value(xml, "/MXF/Windows/Window[@Id=" + Value(insert, "@WindowRef") + "]/Profile/Point[2]/@X"));
            // The window's y-axis (0,0,1) is exported as Z=1 on its position.
            Assert.Equal("1", Value(xml, "/MXF/Positions/Position[@Id=" + Value(insert, "@PositionRef") + "]/YAxis/@Z"));
        }

        [Fact]
        public void AddSurface_KeepsOffsetAndOutlineInOrder()
        {
            I_MXFDocument document = new MXFDocument();
            I_MXFBuilding building;
            I_MXFSurface roof;
            document.add_building(out building);
            building.add_surface(out roof);
            // Points keep the order they were added in, and the offset is written as an attribute
            // of the Surface under the building's Roofs.
            roof.set_vertical_offset(2.4);
            roof.add_point(0, 0, 3);
            roof.add_point(6, 0, 3);
            roof.add_point(3, 4, 5);
            XmlNode surface = Export(document).SelectSingleNode("/MXF/Buildings/Building/Roofs/Surface");
            Assert.Equal("2.4", Value(surface, "@VerticalOffset"));
            Assert.Equal(3, surface.SelectNodes("Polygon/Point").Count);
            Assert.Equal("6", Value(surface, "Polygon/Point[2]/@X"));
            Assert.Equal("5", Value(surface, "Polygon/Point[3]/@Z"));
        }
    }
}
