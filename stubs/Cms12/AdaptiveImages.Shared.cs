// Stand-in for the Adaptive Images add-on's provider contract, options, assets and the factory that
// holds registered providers, shared by the CMS 12 add-on (AdaptiveImages.Providers) and the CMS 11 one
// (TedGustaf.Episerver.AdaptiveImages.Providers, built with CMS11 defined). Not the real product.
using System.Collections.Concurrent;
using System.Collections.Generic;

#if CMS11
namespace TedGustaf.Episerver.AdaptiveImages.Providers
#else
namespace AdaptiveImages.Providers
#endif
{
    public interface IImageProviderOption
    {
        string Id { get; }
        string DisplayName { get; }
        ImageProviderOptionCapability Capabilities { get; }
        int SearchResultPageSize { get; }
        IList<IImageProviderOption> Children { get; }
    }

    public class ImageProviderOption : IImageProviderOption
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public ImageProviderOptionCapability Capabilities { get; set; }
        public int SearchResultPageSize { get; set; }
        public IList<IImageProviderOption> Children { get; set; }
    }

    public interface IImageProviderAsset
    {
        string Id { get; }
        string Provider { get; }
        string Name { get; }
        string Filename { get; }
        string Description { get; }
        string Copyright { get; }
        string Thumbnail { get; }
        IEnumerable<string> Keywords { get; }
        int Width { get; }
        int Height { get; }
        long Filesize { get; }
    }

    public class ImageProviderAsset : IImageProviderAsset
    {
        public string Id { get; set; }
        public string Provider { get; set; }
        public string Name { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
        public string Copyright { get; set; }
        public string Thumbnail { get; set; }
        public IEnumerable<string> Keywords { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public long Filesize { get; set; }
    }

    public interface IImageProviderAssetData
    {
        string MimeType { get; }
        byte[] Bytes { get; }
    }

    public class ImageProviderAssetData : IImageProviderAssetData
    {
        public string MimeType { get; set; }
        public byte[] Bytes { get; set; }
    }

    public partial interface IImageProvider
    {
        string Name { get; }
        string DisplayName { get; }
        ImageProviderMetaDataProperty MetadataProperties { get; }
        IList<IImageProviderOption> Options { get; }
        IImageProviderAssetData Download(string id);
        IImageProviderAsset Get(string id);
        IEnumerable<IImageProviderAsset> Search(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null);
        IImageProviderAsset Update(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null);
        IImageProviderAsset Upload(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null);
    }

    /// <summary>The add-on's registry of providers by name.</summary>
    public class ImageProviderFactory
    {
        public static ImageProviderFactory Instance { get; } = new ImageProviderFactory();

        private readonly ConcurrentDictionary<string, IImageProvider> _providers = new ConcurrentDictionary<string, IImageProvider>();

        public void Register(IImageProvider provider) => _providers[provider.Name] = provider;

        public void Remove(string name) => _providers.TryRemove(name, out _);

        public IImageProvider Resolve(string name) => name != null && _providers.TryGetValue(name, out var provider) ? provider : null;
    }
}
