/*
 * Archive API calls used by MediebankService; each returns an ApiResponse whose status code the
 * caller checks before reading Data. Image ids reach it already split into Id and Archive.
 */
using BrameNex.Mediebank.Model;
using BrameNex.Mediebank.Client;
using SuccessMedias = BrameNex.Mediebank.Model.SuccessMedias;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12
{
   public interface IMediebankApiHttpClient
    {
        ApiResponse<System.IO.Stream> DownloadImage(Image image);
        ApiResponse<SuccessMedias> GetMedia(System.Collections.Specialized.NameValueCollection parameters);
        ApiResponse<SuccessMedia> GetMetadata(string id, string archive);
    }
}
