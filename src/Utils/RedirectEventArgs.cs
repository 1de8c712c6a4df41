using System;

namespace JalraNo.Feedsource.Web.Utils
{
    /// <summary>
    /// Asks the view to send the browser to another URL.
    /// </summary>
    public class RedirectEventArgs : EventArgs
    {
        public RedirectEventArgs(string redirectUrl)
        {
            this.RedirectUrl = redirectUrl;
        }

        public string RedirectUrl { get; private set; }
    }
}
