using System;

namespace ProductUpdater.Tools
{
    /// <summary>
    /// A value computed by its factory on the first read of <see cref="System.Lazy{T}.Value"/>, and only once.
    /// </summary>
    public class Lazy<T> : System.Lazy<T>
    {
        /// <summary>
        /// The single-argument base constructor gives thread-safe, run-once initialization.
        /// </summary>
        public Lazy(Func<T> valueFactory)
            : base(valueFactory)
        {
        }
    }
}
