/*
 * Declares the image operations: download by id, paged listing with optional filters, metadata
 * lookup, the provider's option list, and splitting an image id into its parts.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
    using BrameNex.Mediebank.Model;
    using System.Collections.Generic;
    using TedGustaf.Episerver.AdaptiveImages.Providers;

    // Interface for service functions, to make it easier to test functions using them.
    public interface IMediebankService
    {
        Image DownloadImage(string imageId);

        /// <summary>
        /// Only pageNumber and pageSize are required, and every filter defaults to null.
        /// </summary>
        ImageList ListImages(int pageNumber, int pageSize, string searchText = null, string category = null,
            string albums = null, string archive = null, string orientation = null);

        SuccessMedia GetMetaData(string imageId);

        IList<IImageProviderOption> ImageProviderOptions();

        Image GetImageIdParts(string imageId);
    }
}
