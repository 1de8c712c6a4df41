using System.Security.Principal;
using System.ServiceModel.Syndication;
using JalraNo.Feedsource.Model.Enums;

namespace JalraNo.Feedsource.Web.Utils.Views
{
    /// <summary>
    /// The page that shows the feed of all folders the user may see.
    /// </summary>
    public interface IFolderListView
    {
        IPrincipal User { get; }
        string ApplicationUrl { get; }
        SyndicationType Type { get; }
        SyndicationFeed Syndication { set; }
    }
}
