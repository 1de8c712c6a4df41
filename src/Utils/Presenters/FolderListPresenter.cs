/*
 * Builds one feed that lists every folder the view's user may see, read afresh from the folders
 * file on each InitView call. Each item links to that folder's own feed page, asking for the same
 * feed type.
 */
using System;
using System.Linq;
using System.ServiceModel.Syndication;
using JalraNo.Feedsource.Web.Utils.Views;

namespace JalraNo.Feedsource.Web.Utils.Presenters
{
    /// <summary>
    /// Hands its view the feed of all folders the user may see.
    /// </summary>
    public class FolderListPresenter : Presenter
    {
        private readonly IFolderListView _view;

        public FolderListPresenter(IFolderListView view)
        {
            _view = view;
        }

        #region Methods

        public override void InitView()
        {
            // The "&" after the id lets GetUrl append "type=", so an Atom request yields a link
            // ending "Folder.aspx?id=<guid>&type=atom".
            _view.Syndication = new SyndicationFeed(
                "Folders",
                null,
                new Uri(_view.ApplicationUrl),
                Model.Folder.Load().Where(folder => folder.IsVisibleTo(_view.User)).Select(folder => new SyndicationItem(
                    folder.Title,
                    null,
                    new Uri(GetUrl(_view.ApplicationUrl, "Folder.aspx?id=" + folder.Id + "&", _view.Type)))));
        }

        #endregion
    }
}
