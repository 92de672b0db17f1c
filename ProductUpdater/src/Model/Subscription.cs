namespace ProductUpdater.Model
{
    public class Subscription
    {
        /// <summary>
        /// False until a caller sets it.
        /// </summary>
        public bool IsCanceledByUser { get; set; }
    }
}
