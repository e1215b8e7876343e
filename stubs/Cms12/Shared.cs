// Stand-ins for the EPiServer types that both CMS 11 and CMS 12 name alike: the service
// registration attribute and the shell's string helper. Not the real product.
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
