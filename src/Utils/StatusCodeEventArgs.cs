using System;

namespace JalraNo.Feedsource.Web.Utils
{
    /// <summary>
    /// Asks the view to answer with this HTTP status code and no feed.
    /// </summary>
    public class StatusCodeEventArgs : EventArgs
    {
        public StatusCodeEventArgs(int statusCode)
        {
            this.StatusCode = statusCode;
        }

        public int StatusCode { get; private set; }
    }
}
