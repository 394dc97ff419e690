namespace RenviNix.Geometry
{
    /// <summary>
    /// Geometry algorithms that this library does not hold itself: the library's caller hands
    /// in an implementation through <see cref="ExternalGeometry.Algorithms"/>.
    /// </summary>
    public interface IExternalGeometryAlgorithms
    {
        /// <summary>
        /// Projects a vector onto the plane with the given normal, orthogonally.
        /// </summary>
        Vector3d OrthoProject(Vector3d vector, Vector3d planeNormal);

        /// <summary>
        /// Returns true when any two segments of the ring cross.
        /// </summary>
        bool IsSelfIntersecting(Ring ring);

        /// <summary>
        /// Returns true when any ring of the profile crosses itself or another ring.
        /// </summary>
        bool IsSelfIntersecting(Profile profile);

        /// <summary>
        /// Returns the area shared by both profiles.
        /// </summary>
        Profile IntersectWith(Profile lhs, Profile rhs);

        /// <summary>
        /// Returns the first profile less the area of the second.
        /// </summary>
        Profile SubtractProfile(Profile lhs, Profile rhs);

        /// <summary>
        /// Returns the area covered by either profile, or null when there is no union.
        /// </summary>
        Profile UnionWith(Profile lhs, Profile rhs);
    }

    /// <summary>
    /// Holds the algorithms handed in by the library's caller. Until one is set, the members
    /// that need it throw InvalidOperationException.
    /// </summary>
    public static class ExternalGeometry
    {
        private static IExternalGeometryAlgorithms _Algorithms;

        /// <summary>
        /// Gets or sets the algorithms that the library hands on to; null when none is provided.
        /// </summary>
        public static IExternalGeometryAlgorithms Algorithms
        {
            get { return _Algorithms; }
            set { _Algorithms = value; }
        }
    }
}
