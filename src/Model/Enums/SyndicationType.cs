namespace JalraNo.Feedsource.Model.Enums
{
    /// <summary>
    /// The feed format asked for in the query string.
    /// </summary>
    public enum SyndicationType
    {
        /// <summary>
        /// The type is missing or not one of the others; no feed is written.
        /// </summary>
        Unknown,
        RSS,
        Atom
    }
}
