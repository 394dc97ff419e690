// Example: builds a 6 x 4 building with two walls (a door in one, a window in the other) and a
// roof, exports it as indented XML to building.mxf (or the path given) and prints the file.
using System;
using System.IO;
using MXFLibraryWrapper;

static class Program
{
    static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : "building.mxf";
        I_MXFDocument document = new MXFDocument();
        I_MXFBuilding building;
        document.add_building(out building);
        building.set_description("Example house", "Job 1");

        I_MXFWall front = AddWall(building, 0, 0, 1, 0, 6);
        I_MXFDoor door;
        front.add_door(out door);
        door.set_width(0.9);
        door.set_height(2.1);
        door.set_profile("0,0;0.9,0;0.9,2.1;0,2.1");
        door.set_x_axis(1, 0, 0); door.set_y_axis(0, 0, 1); door.set_z_axis(0, -1, 0);
        door.set_origin(1, 0, 0);

        I_MXFWall side = AddWall(building, 6, 0, 0, 1, 4);
        I_MXFWindow window;
        side.add_window(out window);
        window.set_width(1.2);
        window.set_height(1.0);
        window.set_profile("0,0;1.2,0;1.2,1;0,1");
        window.set_x_axis(0, 1, 0); window.set_y_axis(0, 0, 1); window.set_z_axis(1, 0, 0);
        window.set_origin(6, 1.4, 0.9);

        I_MXFSurface roof;
        building.add_surface(out roof);
        roof.set_vertical_offset(2.4);
        roof.add_point(0, 0, 2.4); roof.add_point(6, 0, 2.4); roof.add_point(6, 4, 2.4); roof.add_point(0, 4, 2.4);

        document.export_file(path, true, false);
        Console.WriteLine(File.ReadAllText(path));
    }

    // A 2.4 m high, 0.2 m thick wall of the given length from (x, y) along (dx, dy), with one skin.
    static I_MXFWall AddWall(I_MXFBuilding building, double x, double y, double dx, double dy, double length)
    {
        I_MXFWall wall;
        building.add_wall(out wall);
        wall.set_origin(x, y, 0);
        wall.set_x_axis(dx, dy, 0); wall.set_y_axis(0, 0, 1); wall.set_z_axis(dy, -dx, 0);
        wall.set_thickness(0.2);
        wall.set_type("External");
        I_MXFWallSkin skin;
        wall.add_skin(out skin);
        skin.set_thickness(0.2);
        skin.add_front_face_point(0, 0); skin.add_front_face_point(length, 0);
        skin.add_front_face_point(length, 2.4); skin.add_front_face_point(0, 2.4);
        skin.add_back_face_point(0, 0); skin.add_back_face_point(length, 0);
        skin.add_back_face_point(length, 2.4); skin.add_back_face_point(0, 2.4);
        skin.set_front_face_end_point_indices(0, 1, 3, 2); skin.set_front_face_z(0);
        skin.set_back_face_end_point_indices(0, 1, 3, 2); skin.set_back_face_z(0.2);
        return wall;
    }
}
