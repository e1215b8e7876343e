/*
 * Contract for fetching search facets from query parameters, returned inside an ApiResponse.
 */
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;
using System.Collections.Specialized;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
    public interface IMediebankFacetHttpClient
    {
        ApiResponse<SuccessFacets> GetFacets(NameValueCollection parameters);
    }
}
