// Stand-ins for the CMS 12 host types that 001 names: the service attribute, the current site
// definition, the shell's string helper and the editor namespace. Not the real product.
using System;

namespace EPiServer.ServiceLocation
{
    public enum ServiceInstanceScope { Transient, Singleton }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ServiceConfigurationAttribute(Type serviceType) : Attribute
    {
        public Type ServiceType { get; } = serviceType;
        public ServiceInstanceScope Lifecycle { get; set; }
    }
}

namespace EPiServer.Web
{
    public class SiteDefinition
    {
        /// <summary>The site of the current request; the host sets it.</summary>
        public static SiteDefinition Current { get; set; } = new SiteDefinition();
        public Uri SiteUrl { get; set; }
    }
}

namespace EPiServer.Shell.Web
{
    public static class StringExtensions
    {
        /// <summary>Removes one trailing occurrence of <paramref name="suffix"/>.</summary>
        public static string TrimEnd(this string text, string suffix)
        {
            return !string.IsNullOrEmpty(suffix) && text.EndsWith(suffix, StringComparison.Ordinal) ? text.Substring(0, text.Length - suffix.Length) : text;
        }
    }
}

namespace EPiServer.Editor
{
    /// <summary>Holds the namespace that MediaExtensions imports; 001 calls nothing in it.</summary>
    public static class PageEditing { }
}
