using System;
using System.Web;
using JalraNo.Feedsource.Model.Enums;

namespace JalraNo.Feedsource.Web.Utils
{
    /// <summary>
    /// Reads typed values from a request's query string.
    /// </summary>
    public static class QueryString
    {
        #region Methods

        /// <summary>
        /// Gives the type named by the parameter, without regard to case, or Unknown when it is
        /// missing or names no type.
        /// </summary>
        public static SyndicationType GetSyndicationTypeParameter(HttpRequest request, string name)
        {
            foreach (SyndicationType type in Enum.GetValues(typeof(SyndicationType)))
            {
                if (string.Equals(type.ToString(), request.QueryString[name], StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }

            return SyndicationType.Unknown;
        }

        /// <summary>
        /// Gives the Guid in the parameter, or Guid.Empty when it is missing or malformed.
        /// </summary>
        public static Guid GetGuidParameter(HttpRequest request, string name)
        {
            Guid id;
            Guid.TryParse(request.QueryString[name], out id);

            return id;
        }

        #endregion
    }
}
