/*
 * Declares the contract for the image archive service: fetching an image, its id parts or its
 * metadata by id, paging through image listings, and reporting provider options and configuration
 * presence.
 */
using AdaptiveImages.Providers;
using BrameNex.Mediebank.Model;
using System.Collections.Generic;
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12
{
    public interface IMediebankService
    {
        Image DownloadImage(string imageId);
        /// <summary>
        /// Every filter defaults to null, so callers may pass only page number and size.
        /// </summary>
        ImageList ListImages(int pageNumber, int pageSize, string searchText = null, string category = null, string albums = null, string archive = null, string orientation = null);
        SuccessMedia GetMetaData(string imageId);
        IList<IImageProviderOption> ImageProviderOptions();
        Image GetImageIdParts(string imageId);
        bool MediebankConfigurationExists();
    }
}
