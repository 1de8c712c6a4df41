using System;

namespace JalraNo.Feedsource.Model
{
    /// <summary>
    /// One entry of a folder.
    /// </summary>
    public class Entry
    {
        public string Title { get; set; }
        public Uri Link { get; set; }
        public DateTimeOffset Date { get; set; }
        public string Summary { get; set; }
    }
}
