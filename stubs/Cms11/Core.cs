// Stand-in for the CMS 11 content model and content events: content whose CLR properties are its
// property data, the SavingContent event that the host raises before a save, and the CMS module
// that registers the events. Not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Core;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;

namespace EPiServer
{
    public static class ContentExtensions
    {
        public static IContentEvents ContentEvents(this ServiceLocationHelper locate) => locate.Locator.GetInstance<IContentEvents>();

        /// <summary>The declared content class; the stand-in makes no proxies, so it is the runtime type.</summary>
        public static Type GetOriginalType(this object content) => content.GetType();
    }
}

namespace EPiServer.Core
{
    public interface IContent
    {
        PropertyDataCollection Property { get; }
    }

    public class PropertyData(string name, Func<object> get, Action<object> set)
    {
        public string Name { get; } = name;
        public object Value { get => get(); set => set(value); }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> _properties = new Dictionary<string, PropertyData>();

        public PropertyData this[string name] => _properties.TryGetValue(name, out var property) ? property : null;

        public void Add(PropertyData property) => _properties[property.Name] = property;
    }

    /// <summary>Base of content types: each public property of the subclass is also one of its property data.</summary>
    public abstract class ContentData : IContent
    {
        protected ContentData()
        {
            foreach (var property in GetType().GetProperties().Where(property => property.DeclaringType != typeof(ContentData)))
                Property.Add(new PropertyData(property.Name, () => property.GetValue(this), value => property.SetValue(this, value)));
        }

        public PropertyDataCollection Property { get; } = new PropertyDataCollection();
    }

    public class ContentEventArgs(IContent content) : EventArgs
    {
        public IContent Content { get; } = content;
    }

    public interface IContentEvents
    {
        event EventHandler<ContentEventArgs> SavingContent;
    }

    public class ContentEvents : IContentEvents
    {
        public event EventHandler<ContentEventArgs> SavingContent;

        /// <summary>What the host does before it stores content.</summary>
        public void RaiseSavingContent(IContent content) => SavingContent?.Invoke(this, new ContentEventArgs(content));
    }
}

namespace EPiServer.Web
{
    /// <summary>The CMS module that sets up content events.</summary>
    [EPiServer.Framework.InitializableModule]
    public class InitializationModule : IConfigurableModule
    {
        public void ConfigureContainer(ServiceConfigurationContext context) => context.Services.AddSingleton<IContentEvents, ContentEvents>();
        public void Initialize(InitializationEngine context) { }
        public void Uninitialize(InitializationEngine context) { }
    }
}

namespace EPiServer.Web.Routing
{
    /// <summary>Holds the namespace that AddAltTextInitialization imports; 002 calls nothing in it.</summary>
    public static class RoutingNamespace { }
}
