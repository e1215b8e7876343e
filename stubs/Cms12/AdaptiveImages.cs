// Stand-in for the Adaptive Images add-on's provider types (AdaptiveImages.Providers): the
// provider contract and its flags; the options, assets and factory are in AdaptiveImages.Shared.cs.
// Not the real product.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AdaptiveImages.Providers
{
    [Flags]
    public enum ImageProviderOptionCapability { None = 0, CanListImages = 1, CanSearchImages = 2 }

    [Flags]
    public enum ImageProviderMetaDataProperty { None = 0 }

    public interface IImageProvider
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
        Task<IImageProviderAsset> GetAsync(string id);
        Task<IImageProviderAssetData> DownloadAsync(string id);
        Task<string> GetUrlAsync(string id);
        Task<IList<IImageProviderAsset>> SearchAsync(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null);
        Task<IImageProviderAsset> UploadAsync(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null);
        Task<IImageProviderAsset> UpdateAsync(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null);
    }
}
