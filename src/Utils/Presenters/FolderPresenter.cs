/*
 * Builds the feed of the single folder named by the view's Id, reporting problems through the base
 * class events instead of setting the feed. An empty Id raises a redirect to the folder list in
 * the same type. An unknown or hidden folder raises 404. Otherwise the feed links back to that
 * list.
 */
using System;
using System.Linq;
using System.ServiceModel.Syndication;
using JalraNo.Feedsource.Web.Utils.Views;

namespace JalraNo.Feedsource.Web.Utils.Presenters
{
    /// <summary>
    /// Hands its view the feed of one folder's entries.
    /// </summary>
    public class FolderPresenter : Presenter
    {
        private readonly IFolderView _view;

        public FolderPresenter(IFolderView view)
        {
            _view = view;
        }

        #region Methods

        public override void InitView()
        {
            string listUrl = GetUrl(_view.ApplicationUrl, "Main.aspx?", _view.Type);

            // An empty Id means no folder was named, so the user is sent to the list rather than
            // given a 404.
            if (_view.Id == Guid.Empty)
            {
                this.OnRedirect(listUrl);
                // Without this return, the lookup would go on and, unless a folder had the empty
                // Guid, also raise a 404.
                return;
            }

            // A hidden folder gets the same answer as a missing one, so its existence is not told.
            Model.Folder folder = Model.Folder.Load().FirstOrDefault(candidate => candidate.Id == _view.Id);
            if ((folder == null) || !folder.IsVisibleTo(_view.User))
            {
                this.OnStatusCode(404);
                return;
            }

            // Items keep the entries' file order. The feed id is the folder Guid prefixed with
            // "urn:uuid:".
            _view.Syndication = new SyndicationFeed(
                folder.Title,
                null,
                new Uri(listUrl),
                "urn:uuid:" + folder.Id,
                DateTimeOffset.MinValue,
                folder.Entries.Select(entry => new SyndicationItem(entry.Title, null, entry.Link)
                {
                    Summary = new TextSyndicationContent(entry.Summary),
                    PublishDate = entry.Date
                }));
        }

        #endregion
    }
}
