/*
 * Serves the top-level feed that FolderListPresenter builds, as RSS or Atom depending on the
 * "type" query parameter. OnInit wires the page to the presenter's Redirect and StatusCode events
 * before Page_Load calls InitView. The presenter can then pass a feed back through the Syndication
 * setter. If a feed is present, Page_Load sets the matching content type and serializes the feed
 * directly into the buffered response.
 */
using System;
using System.IO;
using System.Xml;
using System.Security.Principal;
using System.ServiceModel.Syndication;
using JalraNo.Feedsource.Web.Utils;
using JalraNo.Feedsource.Web.Utils.Views;
using JalraNo.Feedsource.Model.Enums;
using JalraNo.Feedsource.Web.Utils.Presenters;

namespace JalraNo.Feedsource.Web
{
    public partial class Default : System.Web.UI.Page, IFolderListView
    {
        /// <summary>
        /// Built in OnInit, before Page_Load needs it.
        /// </summary>
        private FolderListPresenter _presenter;
        /// <summary>
        /// Set only through the Syndication setter; while it is null, Page_Load writes no feed.
        /// </summary>
        private SyndicationFeed _syndication;

        #region Properties

        IPrincipal IFolderListView.User
        {
            get { return this.User; }
        }

        public string ApplicationUrl
        {
            get
            {
                string url = this.Request.Url.GetLeftPart(UriPartial.Authority);
                url += this.Request.ApplicationPath;

                return url;
            }
        }

        public SyndicationType Type 
        {
            get 
            {
                return QueryString.GetSyndicationTypeParameter(this.Request, "type");
            }
        }

        public SyndicationFeed Syndication
        {
            set { _syndication = value; }
        }

        #endregion

        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            _presenter = new FolderListPresenter(this);
            _presenter.Redirect += new EventHandler<RedirectEventArgs>(HandleRedirect);
            _presenter.StatusCode += new EventHandler<StatusCodeEventArgs>(HandleStatusCode);

            this.EnableViewState = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Keeps output buffered so a status code raised during InitView can still clear and
            // replace the response.
            this.Response.Buffer = true;

            _presenter.InitView();

            if (_syndication != null)
            {
                if (this.Type == SyndicationType.RSS)
                {
                    this.Response.ContentType = "application/rss+xml";
                }

                if (this.Type == SyndicationType.Atom)
                {
                    this.Response.ContentType = "application/atom+xml";
                }

                using (XmlWriter writer = XmlWriter.Create(this.Response.OutputStream))
                {
                    SyndicationFeedFormatter formatter = null;

                    if (this.Type == SyndicationType.RSS)
                    {
                        formatter = new Rss20FeedFormatter(_syndication);
                    }

                    if (this.Type == SyndicationType.Atom)
                    {
                        formatter = new Atom10FeedFormatter(_syndication);
                    }

                    // An unrecognized type leaves the formatter null, so the response body stays
                    // empty.
                    if ((writer != null) && (formatter != null))
                    {
                        formatter.WriteTo(writer);
                        writer.Flush();
                    }
                }
            }
        }
        #endregion

        #region Handlers

        protected void HandleRedirect(object sender, RedirectEventArgs e)
        {
            // Redirects to the supplied URL when one is given; with endResponse left at its
            // default, Response.Redirect stops further processing.
            if (!string.IsNullOrEmpty(e.RedirectUrl))
            {
                this.Response.Redirect(e.RedirectUrl);
                return;
            }

            // Used when the event carries no target URL.
            this.Response.Redirect("/");
        }

        private void HandleStatusCode(object sender, StatusCodeEventArgs e)
        {
            // A null argument is ignored and leaves the response untouched.
            if (e != null)
            {
                this.Response.Clear();
                this.Response.StatusCode = e.StatusCode;
            }
        }

        #endregion
    }
}
