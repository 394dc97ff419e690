// Example: reads the corners of a flat polygon as "x,y,z" (command-line arguments, or one per line on
// stdin) and prints its area, normal, extent and the circle through its first three corners.
using System;
using System.Collections.Generic;
using System.Globalization;
using RenviNix.Geometry;

static class Program
{
	static int Main(string[] args)
	{
		List<string> items = new List<string>(args);
		if (items.Count == 0)
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length > 0) items.Add(line.Trim());
			}
		}

		Point3dCollection corners = new Point3dCollection();
		foreach (string item in items)
		{
			string[] xyz = item.Split(',');
			if (xyz.Length != 3)
			{
				Console.Error.WriteLine("Expected x,y,z but got: " + item);
				return 1;
			}
			corners.Add(new Point3d(double.Parse(xyz[0], CultureInfo.InvariantCulture),
				double.Parse(xyz[1], CultureInfo.InvariantCulture),
				double.Parse(xyz[2], CultureInfo.InvariantCulture)));
		}
		if (corners.Count < 3)
		{
			Console.Error.WriteLine("Usage: GeometryExample x,y,z x,y,z x,y,z [...]  (or the points on stdin)");
			return 1;
		}

		try
		{
			Ring ring = new Ring();
			ring.AddVertices(corners.ToArray());
			Console.WriteLine("Area:   " + Math.Abs(ring.Area3D()));
			Console.WriteLine("Normal: " + corners.Normal);
			LineSeg3d extent = corners.Extent();
			Console.WriteLine("Extent: " + extent.Start + " to " + extent.End);
			Circle circle = Circle.CircleFrom3Points(corners[0], corners[1], corners[2]);
			Console.WriteLine("Circle through the first three: centre " + circle.Centre + ", radius " + circle.Radius);
		}
		catch (InvalidOperationException e)
		{
			Console.Error.WriteLine(e.Message);
			return 1;
		}
		return 0;
	}
}
