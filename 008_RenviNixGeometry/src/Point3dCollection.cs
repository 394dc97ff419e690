/*
 * A list of 3D points that most members treat as the vertices of a closed polygon. Segments and
 * Normal wrap from the last point back to the first, and the duplicate cleanup compares across
 * that wrap too. Besides plain list use, the class provides the axis-aligned extent, in-place
 * transform and translation, a Newell normal, a local frame built from that normal, and a
 * coplanarity test. The two cleanup methods build a new collection while reading the current
 * contents, then replace the contents, so every decision sees the unmodified points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RenviNix.Geometry.Trigonometry;

namespace RenviNix.Geometry
{
  [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "List<>")]
  public class Point3dCollection : List<Point3d>
  {
    public Point3dCollection()
    {
    }

    public Point3dCollection(IEnumerable<Point3d> enumerable)
      : base(enumerable)
    {
    }

    public Point3dCollection(int capacity)
      : base(capacity)
    {
    }

    /// <summary>
    /// A null source gives an empty collection. Otherwise each point is rebuilt through the Point3d
    /// copy constructor into a list pre-sized to the source count.
    /// </summary>
    public static Point3dCollection CreateCopy(Point3dCollection copyPoint3dCollection)
    {
      if (copyPoint3dCollection == null)
      {
        return new Point3dCollection();
      }
      Point3dCollection returnValue = new Point3dCollection(copyPoint3dCollection.Count);
      foreach (Point3d item in copyPoint3dCollection)
      {
        returnValue.Add(new Point3d(item));
      }
      return returnValue;
    }

    public void AddPoints(params Point3d[] points)
    {
      foreach (Point3d eachPoint3d in points)
      {
        Add(eachPoint3d);
      }
    }

    public LineSeg3d Extent()
    {
      // Returns the axis-aligned bounding box as a segment from the minimum corner to the maximum
      // corner, or null when the collection is empty. Example: (1, 5, 0) and (3, 2, 4) give Start
      // (1, 2, 0) and End (3, 5, 4).
      LineSeg3d retVal = null;
      foreach (Point3d neighborPoint3d in this)
      {
        if (retVal == null)
        {
          retVal = new LineSeg3d(neighborPoint3d, neighborPoint3d);

        }
        else
        {
          Point3d newStart = retVal.Start;
          Point3d newEnd = retVal.End;
          if (neighborPoint3d.X < newStart.X) newStart.X = neighborPoint3d.X;
          if (neighborPoint3d.Y < newStart.Y) newStart.Y = neighborPoint3d.Y;
          if (neighborPoint3d.Z < newStart.Z) newStart.Z = neighborPoint3d.Z;
          if (neighborPoint3d.X > newEnd.X) newEnd.X = neighborPoint3d.X;
          if (neighborPoint3d.Y > newEnd.Y) newEnd.Y = neighborPoint3d.Y;
          if (neighborPoint3d.Z > newEnd.Z) newEnd.Z = neighborPoint3d.Z;
          retVal.Set(newStart, newEnd);
        }
      }
      return retVal;
    }

    public void TransformBy(TransformationMatrix transform)
    {
      if (transform == null)
      {
        throw new ArgumentNullException("transform");
      }
      for (int i = 0; i < Count; i++)
      {
        Point3d newResult = this[i];
        newResult.TransformBy(transform);
        this[i] = newResult;
      }
    }

    public void TranslateBy(Vector3d translate)
    {
      for (int i = 0; i < Count; i++)
      {
        Point3d newResult = this[i];
        newResult += translate;
        this[i] = newResult;
      }
    }

    public LineSeg3dCollection Segments
    {
      get
      {
        // Yields one segment per consecutive pair. The ring is closed only when the last point is
        // more than the tolerance-converted 1 mm from the first, so a list that already repeats
        // its first point gets no zero-length closing segment. An empty collection throws at
        // this[0]; a single point gives no segments.
        LineSeg3dCollection newSegments = new LineSeg3dCollection();
        for (int i = 0; i < Count - 1; i++)
        {
          newSegments.Add(new LineSeg3d(this[i], this[i + 1]));
        }
        //close the ring if required...
        if (this[0].DistanceTo(this[Count - 1]) > Tolerance.ConvertFromMilliMetres(1.0))
        {
          newSegments.Add(new LineSeg3d(this[Count - 1], this[0]));
        }
        return newSegments;
      }
    }

    public bool HasSharedSegment(Point3dCollection other)
    {
      bool result = false;
      // Every segment here is compared with every segment of other via LineSeg3d.IsEqual. The
      // break leaves only the inner loop, but once result is true it stays true.
      foreach (LineSeg3d lineSeg3d in Segments)
      {
        foreach (LineSeg3d otherLineSeg3d in other.Segments)
        {
          if (lineSeg3d.IsEqual(otherLineSeg3d))
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    public Vector3d Normal
    {
      get
      {
        // Uses Newell's method: summing over every edge, including the closing one reached through
        // the modulo, gives a polygon normal that follows the vertex order by the right-hand rule.
        // Example: (0,0,0), (1,0,0), (1,1,0), (0,1,0) sum to (0, 0, 2), normalized to (0, 0, 1).
        Vector3d result = new Vector3d(0, 0, 0);
        for (int i = 0; i < Count; i++)
        {
          Point3d p = this[i];
          Point3d q = this[(i + 1) % Count];
          result.X += (p.Y - q.Y) * (p.Z + q.Z);
          result.Y += (p.Z - q.Z) * (p.X + q.X);
          result.Z += (p.X - q.X) * (p.Y + q.Y);
        }
        return (result.Normal());
      }
    }

    public TransformationMatrix PlaneTransform
    {
      get
      {
        // Fewer than three points give null. The origin is the first point, X runs along the first
        // edge and Z is the Newell normal. Y is X × Z, so for the counterclockwise unit square
        // above it is (0, −1, 0).
        if (Count < 3)
        {
          return null;
        }
        Point3d origin = this[0];
        Vector3d xAxis = (this[1] - this[0]).Normal();
        Vector3d zAxis = Normal;
        Vector3d yAxis = xAxis.CrossProduct(zAxis);
        return new TransformationMatrix(origin, xAxis, yAxis, zAxis);
      }
    }

    public void RemoveAdjacentDuplicatePoints()
    {
      Point3dCollection result = new Point3dCollection();
      // Each kept point absorbs the run of equal points after it: the inner loop advances
      // currentIndex over them, and the outer increment then steps past the run. For the last
      // point, nextIndex reaches Count and wraps to index 0. Example: A, A, B, B, C gives A, B, C.
      for (int currentIndex = 0; currentIndex < Count; currentIndex++)
      {
        Point3d currentPoint = this[currentIndex];
        for (int nextIndex = currentIndex + 1; nextIndex <= Count; nextIndex++)
        {
          int adjustedNextIndex = nextIndex % Count;
          if (currentPoint == this[adjustedNextIndex])
          {
            currentIndex++;
          }
          else
          {
            break;
          }
        }
        result.Add(currentPoint);
      }
      Clear();
      AddRange(result);
    }

    public void RemoveAdjacentColinearPoints()
    {
      Point3dCollection result = new Point3dCollection();
      // With fewer than three points, the list is left unchanged.
      if (Count < 3)
      {
        return;
      }
      for (int i = 0; i < Count; i++)
      {
        int first = i - 1;
        if (first < 0)
        {
          first = Count - 1;
        }
        int second = i;
        int third = i + 1;
        if (third == Count)
        {
          third = 0;
        }
        Point3d firstPoint = this[first];
        Point3d secondPoint = this[second];
        Point3d thirdPoint = this[third];
        Vector3d firstVector = secondPoint - firstPoint;
        Vector3d secondVector = thirdPoint - secondPoint;
        // A point that coincides with a neighbour is always kept, since a zero-length edge has no
        // direction to compare.
        if ((firstPoint == secondPoint) || (secondPoint == thirdPoint))
        {
          result.Add(secondPoint);
        }
        else
        {
          firstVector.Normalize();
          secondVector.Normalize();
          double dot = firstVector.DotProduct(secondVector);
          // A point is kept only when the path turns there by more than 0.1 degrees. A straight
          // continuation has a dot product near 1 and is dropped, while a reversal (dot −1) is
          // kept. Example: in (0,0,0), (1,0,0), (2,0,0), (2,1,0), the point (1,0,0) has both
          // directions (1,0,0), dot 1, and is removed.
          if (dot < Math.Cos(Angle.DegreesToRadians(0.1)))
          {
            result.Add(secondPoint);
          }
        }
      }
      Clear();
      AddRange(result);
    }

    public bool AreCoPlanar()
    {
      // Three or fewer points always lie in one plane.
      if (Count < 4)
      {
        return true;
      }
      // Builds a reference plane at this[0]. v1 is the first non-zero offset, and v2 is a later
      // non-zero offset whose cross product with v1 is not zero, giving the normal n. Whenever the
      // points run out first, they all lie on one line or at one point, and the answer is true.
      Vector3d v1 = this[1] - this[0];
      int index = 2;
      while (v1.IsZeroLength() && index < Count)
      {
        v1 = this[index] - this[0];
        ++index;
      }
      if (index == Count)
      {
        // All vectors are zero
        return true;
      }
      Vector3d v2 = this[index] - this[0];
      ++index;
      while (v2.IsZeroLength() && index < Count)
      {
        v2 = this[index] - this[0];
        ++index;
      }
      if (index == Count)
      {
        // Only v1 is non-zero
        return true;
      }
      v1.Normalize();
      v2.Normalize();
      Vector3d n = v1.CrossProduct(v2);
      while (n.IsZeroLength() && index < Count)
      {
        v2 = this[index] - this[0];
        while (v2.IsZeroLength() && index < Count)
        {
          v2 = this[index] - this[0];
          ++index;
        }
        v2.Normalize();
        n = v1.CrossProduct(v2);
        ++index;
      }

      if (index == Count)
      {
        // if n is still zero then all remaining points align with this[0]  and all are in one line
        return true;
      }
      // Each remaining non-zero offset that is not along v1 must give a cross product parallel to
      // n. Offsets along v1 lie on the reference line and are accepted.
      bool isCoPlanar = true;
      while (index < Count)
      {
        v2 = this[index] - this[0];
        ++index;
        if (!v2.IsZeroLength())
        {
          Vector3d v3 = v1.CrossProduct(v2);
          if (!v3.IsZeroLength())
          {
            v3.Normalize();
            if (!v3.IsParallelTo(n))
            {
              isCoPlanar = false;
              break;
            }
          }
        }
      }
      return isCoPlanar;
    }
  }
}
