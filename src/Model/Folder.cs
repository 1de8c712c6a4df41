using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Web.Hosting;
using System.Xml.Linq;

namespace JalraNo.Feedsource.Model
{
    /// <summary>
    /// A folder of entries, as held in ~/App_Data/Folders.xml.
    /// </summary>
    public class Folder
    {
        #region Properties

        public Guid Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The role a user needs to see the folder; null when the folder is open to everyone.
        /// </summary>
        public string Role { get; set; }
        public List<Entry> Entries { get; set; }

        #endregion

        #region Methods

        public bool IsVisibleTo(IPrincipal user)
        {
            return string.IsNullOrEmpty(this.Role) || user.IsInRole(this.Role);
        }

        /// <summary>
        /// Reads all folders, in file order, on each call.
        /// </summary>
        public static List<Folder> Load()
        {
            XElement root = XElement.Load(HostingEnvironment.MapPath("~/App_Data/Folders.xml"));

            return root.Elements("folder").Select(folder => new Folder
            {
                Id = (Guid)folder.Attribute("id"),
                Title = (string)folder.Attribute("title"),
                Role = (string)folder.Attribute("role"),
                Entries = folder.Elements("entry").Select(entry => new Entry
                {
                    Title = (string)entry.Attribute("title"),
                    Link = new Uri((string)entry.Attribute("link")),
                    Date = (DateTimeOffset)entry.Attribute("date"),
                    Summary = entry.Value
                }).ToList()
            }).ToList();
        }

        #endregion
    }
}
