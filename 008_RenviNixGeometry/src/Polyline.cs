/*
 * Builds a chain of line and arc sections that share endpoints. It stores them as one point list
 * plus a table mapping each section's starting point index to its type. A first line adds two
 * points and a first arc three (start, midpoint, end). Each later section reuses the previous end,
 * so it adds one or two points and is keyed at the index of that shared point. The getters rebuild
 * Arc and LineSeg3d objects from the stored points on request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace RenviNix.Geometry
{
  public class Polyline
  {
    public enum SectionType
    {
      Unknown = 0,
      Line=1,
      Arc=2
    }
    readonly Point3dCollection _points;
    readonly Dictionary<int, SectionType> _typesTable;

    public Polyline()
    {
      _points = new Point3dCollection();
      _typesTable = new Dictionary<int, SectionType>();
    }

    /// <summary>
    /// Copies the point list and the table into new containers, so adding sections to either
    /// polyline leaves the other's containers unchanged.
    /// </summary>
    public Polyline(Polyline other)
    {
      _points = new Point3dCollection(other._points);
      _typesTable = new Dictionary<int, SectionType>(other._typesTable);
    }

    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Simpler as a collection"), SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Simpler as a collection"), SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Simpler as a collection")]
    public Point3dCollection Points { get { return _points; } }
    public IEnumerable<SectionType> SectionTypes { get { return _typesTable.Values; } }
    public IEnumerable<int> SectionIndices { get { return _typesTable.Keys; } }
    /// <summary>
    /// Counts sections, not points.
    /// </summary>
    public int Count { get { return _typesTable.Count; } }
    public bool EndsWithArc
    {
      get
      {
        bool retVal = false;
        if (_typesTable.Count > 0)
        {
          // Keys are point indices and only grow as sections are added, so the largest key marks
          // the last section.
          int lastIndex = 0;
          foreach (int sectionIndex in _typesTable.Keys)
          {
            if (sectionIndex > lastIndex) lastIndex = sectionIndex;
          }
          retVal = (_typesTable[lastIndex] == SectionType.Arc);
        }
        return retVal;
      }
    }

    public bool AddSection(object section)
    {
      // Objects that are neither an Arc nor a LineSeg3d are ignored, and false is returned.
      bool retVal = false;
      Arc arc = section as Arc;
      if (arc != null)
      {
        AddArc(arc);
        retVal = true;
      }
      else
      {
        LineSeg3d line = section as LineSeg3d;
        if (line != null)
        {
          AddSegment(line);
          retVal = true;
        }
      }
      return retVal;
    }

    void AddSegment(LineSeg3d line)
    {
      // Example: a line P0→P1 on an empty polyline stores [P0, P1] under key 0. An arc from P1
      // through M to P2 then appends M and P2 under key 1, and a following line from P2 is keyed
      // 3.
      int index = _points.Count;
      if (index == 0)
      {
        _points.Add(line.Start);
        _points.Add(line.End);
      }
      else
      {
        // The new start must equal the last stored point, which keeps the chain connected.
        // Otherwise InvalidOperationException is thrown before anything is changed.
        if (line.Start != _points[_points.Count - 1])
        {
          throw new InvalidOperationException("New segment start must be at last point.");
        }
        -- index;
        _points.Add(line.End);
      }
      _typesTable.Add(index, SectionType.Line);
    }

    void AddArc(Arc arc)
    {
      int index = _points.Count;
      if (index == 0)
      {
        _points.Add(arc.From);
        _points.Add(arc.MidPoint);
        _points.Add(arc.To);
      }
      else
      {
        if (arc.From != _points[_points.Count - 1])
        {
          throw new InvalidOperationException("New arc start must be at last point.");
        }
        -- index;
        _points.Add(arc.MidPoint);
        _points.Add(arc.To);
      }
      _typesTable.Add(index, SectionType.Arc);
    }

    public object GetSection(int index)
    {
      object retVal = null;
      if (_typesTable.ContainsKey(index))
      {
        // index is a point index as listed by SectionIndices, not a section ordinal; in the
        // AddSegment example, the third section is at 3. Null is returned where no section starts.
        retVal = (_typesTable[index] == SectionType.Arc) ? GetArc(index) as object : GetSegment(index);
      }
      return retVal;
    }

    public Arc GetArc(int index)
    {
      Arc retVal = null;
      if (_typesTable.ContainsKey(index))
      {
        if (_typesTable[index] == SectionType.Arc)
        {
          // Too few points after index give null instead of an exception.
          if (_points.Count > index + 2)
          {
            // The points are stored as From, MidPoint, To: the arc is rebuilt through its midpoint.
            bool valid;
            retVal = new Arc(_points[index], _points[index + 2], _points[index + 1], out valid);
          }
        }
      }
      return retVal;
    }

    public LineSeg3d GetSegment(int index)
    {
      LineSeg3d retVal = null;
      if (_typesTable.ContainsKey(index))
      {
        if (_typesTable[index] == SectionType.Line)
        {
          if (_points.Count > index + 1)
          {
            retVal = new LineSeg3d(_points[index], _points[index + 1]);
          }
        }
      }
      return retVal;
    }

    public SectionType GetSectionType(int index)
    {
      // Unknown is returned for an index where no section starts.
      SectionType retVal = SectionType.Unknown;
      if (_typesTable.ContainsKey(index))
      {
        retVal = _typesTable[index];
      }
      return retVal;
    }
  }
}
