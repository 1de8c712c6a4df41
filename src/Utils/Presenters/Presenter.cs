using System;
using JalraNo.Feedsource.Model.Enums;

namespace JalraNo.Feedsource.Web.Utils.Presenters
{
    /// <summary>
    /// Holds the events both presenters raise to their views.
    /// </summary>
    public abstract class Presenter
    {
        public event EventHandler<RedirectEventArgs> Redirect;
        public event EventHandler<StatusCodeEventArgs> StatusCode;

        #region Methods

        public abstract void InitView();

        protected void OnRedirect(string redirectUrl)
        {
            if (this.Redirect != null)
            {
                this.Redirect(this, new RedirectEventArgs(redirectUrl));
            }
        }

        protected void OnStatusCode(int statusCode)
        {
            if (this.StatusCode != null)
            {
                this.StatusCode(this, new StatusCodeEventArgs(statusCode));
            }
        }

        /// <summary>
        /// Joins the application URL, which ends in "/" only at the root of its host, to a page
        /// with exactly one "/", and asks for the feed in the given type.
        /// </summary>
        protected static string GetUrl(string applicationUrl, string page, SyndicationType type)
        {
            return applicationUrl.TrimEnd('/') + "/" + page + "type=" + type.ToString().ToLowerInvariant();
        }

        #endregion
    }
}
