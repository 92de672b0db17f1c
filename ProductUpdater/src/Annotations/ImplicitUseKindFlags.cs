namespace ProductUpdater.Annotations
{
    /// <summary>
    /// Should be used on attributes and causes ReSharper
    /// to not mark symbols marked with such attributes 
    /// as unused (as well as by other usage inspections)
    /// </summary>
    [System.Flags] public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default equals Access | Assign | InstantiatedWithFixedConstructorSignature, which is 7.
        /// InstantiatedNoFixedConstructorSignature (8) is not included and must be added
        /// explicitly.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Only entity marked with attribute considered used
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to a member
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature 
        /// (i.e. attributes, delegates, and so on)
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
