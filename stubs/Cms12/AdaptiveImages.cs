// Stand-in for the Adaptive Images add-on's provider types (AdaptiveImages.Providers): the
// provider flags and async members; the rest of the contract, the options, assets and factory are
// in AdaptiveImages.Shared.cs.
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

    /// <summary>The CMS 12 add-on's async members; the rest is in AdaptiveImages.Shared.cs.</summary>
    public partial interface IImageProvider
    {
        Task<IImageProviderAsset> GetAsync(string id);
        Task<IImageProviderAssetData> DownloadAsync(string id);
        Task<string> GetUrlAsync(string id);
        Task<IList<IImageProviderAsset>> SearchAsync(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null);
        Task<IImageProviderAsset> UploadAsync(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null);
        Task<IImageProviderAsset> UpdateAsync(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null);
    }
}
