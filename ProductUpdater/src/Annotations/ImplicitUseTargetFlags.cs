namespace ProductUpdater.Annotations
{
    /// <summary>
    /// Specify what is considered to be used implicitly when marked
    /// with ImplicitUseKindFlags or MeansImplicitUseAttribute
    /// Should be used on attributes and causes ReSharper
    /// to not mark symbols marked with such attributes
    /// as unused (as well as by other usage inspections)
    /// </summary>
    [System.Flags] public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is Itself (1), so members are not covered. WithMembers (3) covers both.
        /// </summary>
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
