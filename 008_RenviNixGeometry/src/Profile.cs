/*
 * A region made of rings, some marked as voids, whose geometric queries mostly require every ring
 * to lie in the XY plane. Per-ring work is delegated to each Ring and combined here: extent,
 * orientation, transform, translation, area and line intersection. Intersection, subtraction,
 * union and the self-intersection test go to ExternalGeometry.Algorithms. Before that hand-off the
 * same checks run each time: an implementation must be registered, and both profiles must be in
 * the XY plane.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace RenviNix.Geometry
{
  [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Naming of class matches domain concepts")]
  public class Profile : List<Ring>
  {
    public Profile()
    {
    }

    /// <summary>
    /// Creates a new Ring from each source ring through the Ring copy constructor, so the two
    /// profiles hold distinct Ring objects.
    /// </summary>
    public Profile(Profile profile)
    {
      if (profile == null)
      {
        throw new ArgumentNullException("profile");
      }
      foreach(Ring Ring in profile)
      {
        Ring newRing = new Ring(Ring);
        Add(newRing);
      }
    }

    /// <summary>
    /// One ring is created per facet, in collection order.
    /// </summary>
    public Profile(FacetCollection facetCollection)
    {
      if (facetCollection == null)
      {
        throw new ArgumentNullException("facetCollection");
      }
      foreach (Facet facet in facetCollection)
      {
        Ring newRing = new Ring(facet);
        Add(newRing);
      }
    }

    public LineSeg3d Extent()
    {
      // Merges the ring boxes into one. Rings whose extent is null are skipped, and null is
      // returned if no ring has an extent. The first box is copied into a new segment, so later
      // Set calls modify only the result.
      LineSeg3d retVal = null;
      foreach (Ring Ring in this)
      {
        LineSeg3d ringExtent = Ring.Extent();
        if (ringExtent != null)
        {
          if (retVal == null)
          {
            retVal = new LineSeg3d(ringExtent.Start, ringExtent.End);
          }
          else
          {
            Point3d newStart = retVal.Start;
            Point3d newEnd = retVal.End;
            if (ringExtent.Start.X < newStart.X) newStart.X = ringExtent.Start.X;
            if (ringExtent.Start.Y < newStart.Y) newStart.Y = ringExtent.Start.Y;
            if (ringExtent.Start.Z < newStart.Z) newStart.Z = ringExtent.Start.Z;
            if (ringExtent.End.X > newEnd.X) newEnd.X = ringExtent.End.X;
            if (ringExtent.End.Y > newEnd.Y) newEnd.Y = ringExtent.End.Y;
            if (ringExtent.End.Z > newEnd.Z) newEnd.Z = ringExtent.End.Z;
            retVal.Set(newStart, newEnd);
          }
        }
      }
      return retVal;
    }

    public bool IsPointInProfile(Point3d point)
    {
      // The point must have z near zero and every ring must be in the XY plane; otherwise an
      // exception is thrown before any containment test.
      if (!Tolerance.IsNearZero(point.Z))
      {
        throw new ArgumentException(Resource.PointMustBeOnPlane, "point");
      }
      if (!AreAllRingsInTheXYPlane())
      {
        throw new InvalidOperationException(Resource.PointInProfNotInPlane);
      }
      
      bool result = false;
      foreach (Ring ring in this)
      {
        // The point is inside when some non-void ring contains it and no void ring contains it or
        // has it on its boundary. Voids are checked against the whole profile, not matched to a
        // particular outer ring.
        if(!ring.IsVoid && ring.IsPointInRing(point))
        {
          result = true; // the point is in the outer ring, now see if it is inside any inner rings
          break;
        }
      }
      if(result)
      {
        foreach (Ring ring in this)
        {
          if(ring.IsVoid)
          {
            if(ring.IsPointOnRing(point) || ring.IsPointInRing(point))
            {
              result = false; //the point is on a inner ring or in it.
              break;
            }
          }
        }
      }
      return result;
    }

    #region Methods
    public void ConsistentlyOrientRings()
    {
      if(!AreAllRingsInTheXYPlane())
      {
        throw new InvalidOperationException(Resource.OrientRingNotInPlane);
      }
      foreach(Ring Ring in this)
      {
        Ring.ConsistentlyOrientRing();
      }
    }
    
    public void TransformBy(TransformationMatrix transform)
    {
      if (transform == null)
      {
        throw new ArgumentNullException("transform");
      }
      foreach (Ring Ring in this)
      {
        Ring.TransformBy(transform);
      }
    }

    public void TranslateBy(Vector3d translate)
    {
      foreach (Ring Ring in this)
      {
        Ring.TranslateBy(translate);
      }
    }
    public bool AreAllRingsInTheXYPlane()
    {
      foreach (Ring Ring in this)
      {
        if(!Ring.IsRingInXYPlane())
        {
          return false;
        }
      }
      return true;
    }
    #endregion

    #region Boolean Operations

    public Profile IntersectWith(Profile rhs)
    {
      if(rhs==null)
      {
        throw new ArgumentNullException("rhs");
      }
      // Checks run in this order: null rhs, missing algorithms, then planarity of both profiles.
      if (ExternalGeometry.Algorithms == null)
      {
        throw new InvalidOperationException("No external geometry algorthims provided");
      }
      if (!AreAllRingsInTheXYPlane() || !rhs.AreAllRingsInTheXYPlane())
      {
        throw new InvalidOperationException("Profiles must be in the XY plane");
      }
      return ExternalGeometry.Algorithms.IntersectWith(this, rhs);
    }

    public bool IsSelfIntersecting
    {
      get
      {
        if (ExternalGeometry.Algorithms == null)
        {
          throw new InvalidOperationException("No external geometry algorthims provided");
        }
        if(!AreAllRingsInTheXYPlane())
        {
          throw new InvalidOperationException("Profile must be in the XY plane");
        }
        return ExternalGeometry.Algorithms.IsSelfIntersecting(this);
      }
    }

    public Profile SubtractProfile(Profile rhs)
    {
      if (rhs == null)
      {
        // A null rhs subtracts nothing, so a copy of this profile is returned without needing the
        // external algorithms.
        return new Profile(this);
      }
      if (ExternalGeometry.Algorithms == null)
      {
        throw new InvalidOperationException("No external geometry algorthims provided");
      }
      if (!AreAllRingsInTheXYPlane() || !rhs.AreAllRingsInTheXYPlane())
      {
        throw new InvalidOperationException("Profiles must be in the XY plane");
      }
      return ExternalGeometry.Algorithms.SubtractProfile(this, rhs);
    }

    public Profile UnionWith(Profile rhs)
    {
      if (rhs == null)
      {
        return new Profile(this);
      }
      if (ExternalGeometry.Algorithms == null)
      {
        throw new InvalidOperationException("No external geometry algorthims provided");
      }
      if (!AreAllRingsInTheXYPlane() || !rhs.AreAllRingsInTheXYPlane())
      {
        throw new InvalidOperationException("Profiles must be in the XY plane");
      }
      Profile retVal = ExternalGeometry.Algorithms.UnionWith(this, rhs);
      // When the external union returns null, this same instance is returned, not a copy, so
      // changing the result changes this profile. A null rhs, by contrast, yields a copy.
      if(retVal == null)
        retVal = this;
      return retVal;
    }
    #endregion

    public double Area()
    {
      double area = 0.0;
      // Ring areas are simply added, so any reduction for voids has to come from the sign each
      // Ring.Area returns.
      foreach (Ring Ring in this)
      {
        area += Ring.Area();
      }
      return area;
    }
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public Ring GetItemAt(int i)
    {
      return this[i];
    }

    public bool AreSameProfile(Profile other)
    {
      if (other == null) return false;
      // Rings are compared pairwise by position, so the same rings in a different order are
      // reported as different.
      if (Count != other.Count) return false;
      for (int i=0; i<Count; i++)
      {
        if (!(this[i].AreSameRing(other[i]))) return false;
      }
      return true;
    }

    public ArrayList IntersectWith(LinearEntity3d intersectLine)
    {
      // Never returns null: rings that return null add nothing, and the list may be empty.
      ArrayList allIntersections = new ArrayList();
      foreach (Ring ring in this)
      {
        ArrayList ringIntersections = ring.IntersectWith(intersectLine);
        if (ringIntersections != null)
        {
          allIntersections.AddRange(ringIntersections);
        }
      }
      return allIntersections;
    }
  }
}
