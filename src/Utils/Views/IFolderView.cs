using System;
using System.Security.Principal;
using System.ServiceModel.Syndication;
using JalraNo.Feedsource.Model.Enums;

namespace JalraNo.Feedsource.Web.Utils.Views
{
    /// <summary>
    /// The page that shows the feed of one folder's entries.
    /// </summary>
    public interface IFolderView
    {
        IPrincipal User { get; }
        string ApplicationUrl { get; }
        SyndicationType Type { get; }
        Guid Id { get; }
        SyndicationFeed Syndication { set; }
    }
}
