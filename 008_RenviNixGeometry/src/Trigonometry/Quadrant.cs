using System;

namespace RenviNix.Geometry.Trigonometry
{
    /// <summary>
    /// The quadrant in which an angle lies, or the axis it lies along.
    /// </summary>
    [Serializable]
    public enum Quadrant
    {
        /// <summary>Between 0 and 90 degrees.</summary>
        Q1,
        /// <summary>Between 90 and 180 degrees.</summary>
        Q2,
        /// <summary>Between 180 and 270 degrees.</summary>
        Q3,
        /// <summary>Between 270 and 360 degrees.</summary>
        Q4,
        /// <summary>Along the 0 degree axis.</summary>
        A0,
        /// <summary>Along the 90 degree axis.</summary>
        A90,
        /// <summary>Along the 180 degree axis.</summary>
        A180,
        /// <summary>Along the 270 degree axis.</summary>
        A270
    }
}
