namespace RenviNix.Geometry
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Reflection;
  using System.Resources;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Strongly-typed and parameterized string resources.
  /// </summary>
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  internal class Resource
  {
    private static ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal Resource() {}

    /// <summary>
    /// Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          ResourceManager temp = new ResourceManager("RenviNix.Geometry.Resource", typeof(Resource).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    /// <summary>
    /// Overrides the current thread's CurrentUICulture property for all
    /// resource lookups using this strongly typed resource class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static string CantProjectProfile
    {
      get
      {
        return ResourceManager.GetString("CantProjectProfile", resourceCulture);
      }
    }

    internal static string ColumnOutOfRange
    {
      get
      {
        return ResourceManager.GetString("ColumnOutOfRange", resourceCulture);
      }
    }

    internal static string ComparisonToleranceTooSmall
    {
      get
      {
        return ResourceManager.GetString("ComparisonToleranceTooSmall", resourceCulture);
      }
    }

    internal static string ConvertFactorTooSmall
    {
      get
      {
        return ResourceManager.GetString("ConvertFactorTooSmall", resourceCulture);
      }
    }

    internal static string DataLength
    {
      get
      {
        return ResourceManager.GetString("DataLength", resourceCulture);
      }
    }

    internal static string DecinmalPlacesTooSmall
    {
      get
      {
        return ResourceManager.GetString("DecinmalPlacesTooSmall", resourceCulture);
      }
    }

    internal static string EntriesNotPoint3D
    {
      get
      {
        return ResourceManager.GetString("EntriesNotPoint3D", resourceCulture);
      }
    }

    internal static string LineNotHorizontal
    {
      get
      {
        return ResourceManager.GetString("LineNotHorizontal", resourceCulture);
      }
    }

    internal static string LineZeroNotLength
    {
      get
      {
        return ResourceManager.GetString("LineZeroNotLength", resourceCulture);
      }
    }

    internal static string NumberOfDecimals
    {
      get
      {
        return ResourceManager.GetString("NumberOfDecimals", resourceCulture);
      }
    }

    internal static string OrientRingNotInPlane
    {
      get
      {
        return ResourceManager.GetString("OrientRingNotInPlane", resourceCulture);
      }
    }

    internal static string PointInProfNotInPlane
    {
      get
      {
        return ResourceManager.GetString("PointInProfNotInPlane", resourceCulture);
      }
    }

    internal static string PointInRingNotInPlane
    {
      get
      {
        return ResourceManager.GetString("PointInRingNotInPlane", resourceCulture);
      }
    }

    internal static string PointMustBeOnPlane
    {
      get
      {
        return ResourceManager.GetString("PointMustBeOnPlane", resourceCulture);
      }
    }

    internal static string PointOnRingNotInPlane
    {
      get
      {
        return ResourceManager.GetString("PointOnRingNotInPlane", resourceCulture);
      }
    }

    internal static string RingNotInPlane
    {
      get
      {
        return ResourceManager.GetString("RingNotInPlane", resourceCulture);
      }
    }

    internal static string RowOutOfRange
    {
      get
      {
        return ResourceManager.GetString("RowOutOfRange", resourceCulture);
      }
    }

    internal static string SegmentNumOutOfRange
    {
      get
      {
        return ResourceManager.GetString("SegmentNumOutOfRange", resourceCulture);
      }
    }

    internal static string ThisVectorZeroLength
    {
      get
      {
        return ResourceManager.GetString("ThisVectorZeroLength", resourceCulture);
      }
    }

    internal static string ThreePointColinear
    {
      get
      {
        return ResourceManager.GetString("ThreePointColinear", resourceCulture);
      }
    }

    internal static string UndefinedLineVectorZeroLength
    {
      get
      {
        return ResourceManager.GetString("UndefinedLineVectorZeroLength", resourceCulture);
      }
    }

    internal static string UndefinedLineZeroLength
    {
      get
      {
        return ResourceManager.GetString("UndefinedLineZeroLength", resourceCulture);
      }
    }

    internal static string UndefinedMirrorPlane
    {
      get
      {
        return ResourceManager.GetString("UndefinedMirrorPlane", resourceCulture);
      }
    }

    internal static string UndefinedPlane
    {
      get
      {
        return ResourceManager.GetString("UndefinedPlane", resourceCulture);
      }
    }

    internal static string UndefinedPlaneZeroLength
    {
      get
      {
        return ResourceManager.GetString("UndefinedPlaneZeroLength", resourceCulture);
      }
    }

    internal static string UndefinedRotation
    {
      get
      {
        return ResourceManager.GetString("UndefinedRotation", resourceCulture);
      }
    }

    internal static string VectorZeroLength
    {
      get
      {
        return ResourceManager.GetString("VectorZeroLength", resourceCulture);
      }
    }

    internal static string WidthWithUndefinedLine
    {
      get
      {
        return ResourceManager.GetString("WidthWithUndefinedLine", resourceCulture);
      }
    }
  }
}
