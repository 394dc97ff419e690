/*
 * Holds a list of 3D line segments and builds it from a 2D point profile, a 3D point chain or
 * another collection. Segments are appended through AddSegments and then queried in place: Extent
 * folds them into one minimum-to-maximum corner segment, AsPointArray turns consecutive segments
 * back into a vertex chain, and Intersections collects distinct crossing points against another
 * collection. TransformBy and TranslateBy move every segment in place and write each one back to
 * its slot.
 */
using System;
using System.Collections.Generic;

namespace RenviNix.Geometry
{
    public class LineSeg3dCollection : List<LineSeg3d>
    {
        public LineSeg3dCollection()
            : base()
        {
        }

        public LineSeg3dCollection(IEnumerable<LineSeg3d> enumerable)
            : base(enumerable)
        {
        }

        public LineSeg3dCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Each 2D segment from the profile's Segments is converted to a LineSeg3d by the explicit
        /// cast and appended in order; a null profile leaves the collection empty.
        /// </summary>
        public LineSeg3dCollection(PointList2d profile)
            : base()
        {
            if (profile != null)
            {
                List<LineSeg2d> segments = profile.Segments;

                foreach (LineSeg2d segment in segments)
                {
                    LineSeg3d newSeg = (LineSeg3d)segment;
                    AddSegments(new LineSeg3d[] { newSeg });
                }
            }
        }

        /// <summary>
        /// Links consecutive points into segments, so n points give at most n - 1 segments. A pair
        /// whose points compare equal is skipped rather than stored as a zero-length segment. A
        /// null array, or one with fewer than two points, yields an empty collection.
        /// </summary>
        public LineSeg3dCollection(Point3d[] profile)
            : base()
        {
            if (profile != null)
            {
                for (int i = 0; i < profile.Length - 1; i++)
                {
                    if (profile[i] != profile[i + 1])
                    {
                        LineSeg3d newSeg = new LineSeg3d(profile[i], profile[i + 1]);
                        AddSegments(new LineSeg3d[] { newSeg });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every segment from its Start and End so the copy holds its own segment objects;
        /// a null source gives an empty collection rather than an exception.
        /// </summary>
        public static LineSeg3dCollection CreateCopy(LineSeg3dCollection copyLineSeg3dCollection)
        {
            if (copyLineSeg3dCollection == null)
            {
                return new LineSeg3dCollection();
            }

            LineSeg3dCollection newLineSegs = new LineSeg3dCollection(copyLineSeg3dCollection.Count);
            foreach (LineSeg3d seg in copyLineSeg3dCollection)
            {
                newLineSegs.Add(new LineSeg3d(seg.Start, seg.End));
            }

            return newLineSegs;
        }

        public void AddSegments(params LineSeg3d[] segments)
        {
            foreach (LineSeg3d l in segments)
            {
                this.Add(l);
            }
        }

        /// <summary>
        /// Returns an axis-aligned box as a segment from the minimum corner to the maximum corner,
        /// or null when the collection is empty. For example, segments (0,5,0)-(2,1,0) and
        /// (3,0,0)-(1,4,1) give (0,1,0)-(2,5,0) after the first and (0,0,0)-(3,5,1) after the
        /// second.
        /// </summary>
        public LineSeg3d Extent()
        {
            LineSeg3d result = null;

            // loop through and calculate the maximum extent of the segments
            foreach (LineSeg3d seg in this)
            {
                if (result == null)
                {
                    // The first segment is ordered into its minimum and maximum corners.
                    result = new LineSeg3d(
                        new Point3d(Math.Min(seg.Start.X, seg.End.X), Math.Min(seg.Start.Y, seg.End.Y), Math.Min(seg.Start.Z, seg.End.Z)),
                        new Point3d(Math.Max(seg.Start.X, seg.End.X), Math.Max(seg.Start.Y, seg.End.Y), Math.Max(seg.Start.Z, seg.End.Z)));
                }
                else
                {
                    Point3d tStart = result.Start;
                    Point3d tEnd = result.End;

                    // Each segment is reduced to its own minimum and maximum corner before
                    // comparison, so the direction a segment runs does not matter.
                    double segX1 = Math.Min(seg.Start.X, seg.End.X);
                    double segY1 = Math.Min(seg.Start.Y, seg.End.Y);
                    double segZ1 = Math.Min(seg.Start.Z, seg.End.Z);

                    double segX2 = Math.Max(seg.Start.X, seg.End.X);
                    double segY2 = Math.Max(seg.Start.Y, seg.End.Y);
                    double segZ2 = Math.Max(seg.Start.Z, seg.End.Z);

                    if (segX1 < tStart.X) { tStart.X = segX1; }
                    if (segY1 < tStart.Y) { tStart.Y = segY1; }
                    if (segZ1 < tStart.Z) { tStart.Z = segZ1; }

                    if (segX2 > tEnd.X) { tEnd.X = segX2; }
                    if (segY2 > tEnd.Y) { tEnd.Y = segY2; }
                    if (segZ2 > tEnd.Z) { tEnd.Z = segZ2; }

                    // The widened corners are written back through Set, so the next segment is
                    // compared against the grown box.
                    result.Set(tStart, tEnd);
                }
            }

            return result;
        }

        /// <summary>
        /// Transform these line segments using the given transformation matrix
        /// </summary>
        /// <param name="transform"></param>
        public void TransformBy(TransformationMatrix transform)
        {
            if (transform == null)
            {
                throw new ArgumentNullException("transform");
            }

            for (int i = 0; i < this.Count; i++)
            {
                LineSeg3d transformSegment = this[i];

                transformSegment.TransformBy(transform);

                this[i] = transformSegment;
            }
        }

        /// <summary>
        /// Translate by the given vector
        /// </summary>
        /// <param name="translate"></param>
        public void TranslateBy(Vector3d translate)
        {
            for (int i = 0; i < this.Count; i++)
            {
                LineSeg3d translateSegment = this[i];

                // Both ends are shifted by the same vector, so each segment keeps its length and
                // direction.
                translateSegment.Start += translate;
                translateSegment.End += translate;

                this[i] = translateSegment;
            }
        }

        /// Return an array of unique Point3ds extracted from the segments
        /// Use this to convert line segments back to the original array
        /// of Vertex values, to avoid duplicates.
        public Point3d[] AsPointArray
        {
            get
            {
                Point3dCollection vertices = new Point3dCollection();
                Point3d prevPoint = new Point3d(0,0,0); // arbitrary value of class Point3d
                // prevPoint only matters once atLeastOnePoint is set, so its starting value never
                // decides whether the first point is added.
                bool atLeastOnePoint = false;

                // A point is dropped only when it equals the last point added, so the chain A-B,
                // B-C gives A, B, C, while repeats that are not adjacent stay: A-B, B-A gives A,
                // B, A.
                for (int i = 0; i < this.Count; i++)
                {
                    bool add = true;
                    Point3d work = this[i].Start;
                    if (atLeastOnePoint && prevPoint == work)
                    {
                        add = false;
                    }
                    if (add)
                    {
                        vertices.Add(work);
                        prevPoint = work;
                        atLeastOnePoint = true;
                    }
                    add = true;
                    work = this[i].End;
                    if (atLeastOnePoint && prevPoint == work)
                    {
                        add = false;
                    }
                    if (add)
                    {
                        vertices.Add(work);
                        prevPoint = work;
                        atLeastOnePoint = true;
                    }
                }

                Point3d[] result = new Point3d[vertices.Count];
                if (vertices.Count > 0)
                {
                    vertices.CopyTo(result);
                }

                return result;
            }
        }

        /// <summary>
        /// Calculate intersection of this set of segments with another set
        /// </summary>
        public Point3d[] Intersections(LineSeg3dCollection segs)
        {
            if (segs == null)
            {
                throw new ArgumentNullException("segs");
            }

            Point3dCollection intersectColl = new Point3dCollection();

            // Every pair of segments from the two collections is tested, Count times segs.Count
            // checks in all, and results are ordered by this collection's segment first, then by
            // the other's.
            for (int thisIdx = 0; thisIdx < this.Count; thisIdx++)
            {
                for (int thatIdx = 0; thatIdx < segs.Count; thatIdx++)
                {
                    Point3d intersection;
                    if (this[thisIdx].IntersectWith(segs[thatIdx], out intersection))
                    {
                        // A point already collected under Point3d equality is not added again, so
                        // a crossing shared by several segment pairs appears once.
                        if (!intersectColl.Exists(pt => pt == intersection))
                        {
                            intersectColl.Add(intersection);
                        }
                    }
                }
            }

            Point3d[] resultArray = new Point3d[intersectColl.Count];
            if (intersectColl.Count > 0)
            {
                intersectColl.CopyTo(resultArray);
            }

            return resultArray;
        }
    }
}
