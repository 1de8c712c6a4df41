/*
 * Serves one folder's syndication feed as RSS or Atom. The format comes from the "type" query
 * parameter and the folder from "id". The page is the view for FolderPresenter: OnInit creates the
 * presenter and subscribes to its Redirect and StatusCode events, and Page_Load then calls
 * InitView, which can supply a feed through the Syndication setter. If a feed was supplied, it is
 * written straight to the response stream; otherwise the page writes no feed.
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
    public partial class Folder : System.Web.UI.Page, IFolderView
    {
        /// <summary>
        /// Created in OnInit, so it already exists when Page_Load calls InitView.
        /// </summary>
        private FolderPresenter _presenter;
        /// <summary>
        /// Stays null unless the Syndication setter is called, and Page_Load treats null as having
        /// no feed to write.
        /// </summary>
        private SyndicationFeed _syndication;

        #region Properties

        IPrincipal IFolderView.User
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

        public Guid Id
        {
            get 
            {
                return QueryString.GetGuidParameter(this.Request, "id");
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

            _presenter = new FolderPresenter(this);
            _presenter.Redirect += new EventHandler<RedirectEventArgs>(HandleRedirect);
            _presenter.StatusCode += new EventHandler<StatusCodeEventArgs>(HandleStatusCode);

            this.EnableViewState = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Buffering lets HandleStatusCode clear output and change the status code, as long as
            // nothing has been flushed yet.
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

                    // If the type is neither RSS nor Atom, no formatter is created, so nothing is
                    // written and no content type is set.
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
            if (!string.IsNullOrEmpty(e.RedirectUrl))
            {
                // Response.Redirect ends the request by default, so the return matters only if
                // execution continues.
                this.Response.Redirect(e.RedirectUrl);
                return;
            }

            // A null or empty target URL falls back to the site root.
            this.Response.Redirect("/");
        }

        private void HandleStatusCode(object sender, StatusCodeEventArgs e)
        {
            if (e != null)
            {
                // Clearing first drops any buffered output, so the status code is sent without
                // partial content.
                this.Response.Clear();
                this.Response.StatusCode = e.StatusCode;
            }
        }

        #endregion
    }
}
