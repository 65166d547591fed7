// Stands in for the missing XmlNames: XML attribute names of the company wide option list.
namespace Brimeto.QuickLink.Core
{
    public static class XmlNames
    {
        /// <summary>
        /// The attribute of a company wide option element that holds its ord.
        /// </summary>
        public const string DEFAULTORDATTRIBUTENAME = "DEFAULTORDATTRIBUTENAME";
    }
}
