namespace ProductUpdater.Annotations
{
    /// <summary>
    /// Specifies the condition type.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Specified condition is <c>true</c>.
        /// </summary>
        IS_TRUE = 0,
        /// <summary>
        /// Specified condition is <c>false</c>.
        /// </summary>
        IS_FALSE = 1,
        /// <summary>
        /// Specified condition is <c>null</c>.
        /// </summary>
        IS_NULL = 2,
        /// <summary>
        /// Specified condition is not <c>null</c>.
        /// </summary>
        IS_NOT_NULL = 3
    }
}
