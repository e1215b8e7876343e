/*
 * Contract for media API calls: a parameterised media search, a metadata lookup by id and archive,
 * and an image download as a stream.
 */
using BrameNex.Mediebank.Client;
using System.Collections.Specialized;
using System.IO;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
    public interface IMediebankApiHttpClient
    {
        ApiResponse<BrameNex.Mediebank.Model.SuccessMedias> GetMedia(NameValueCollection parameters);

        ApiResponse<BrameNex.Mediebank.Model.SuccessMedia> GetMetadata(string id, string archive);

        ApiResponse<Stream> DownloadImage(Image image);
    }
}
