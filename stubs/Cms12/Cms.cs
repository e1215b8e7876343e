// Stand-ins for the CMS 12 host types that 001 names: the current site definition and the editor
// namespace (the rest is in Shared.cs and Logging.cs). Not the real product.
using System;

namespace EPiServer.Web
{
    public class SiteDefinition
    {
        /// <summary>The site of the current request; the host sets it.</summary>
        public static SiteDefinition Current { get; set; } = new SiteDefinition();
        public Uri SiteUrl { get; set; }
    }
}

namespace EPiServer.Editor
{
    /// <summary>Holds the namespace that MediaExtensions imports; 001 calls nothing in it.</summary>
    public static class PageEditing { }
}
