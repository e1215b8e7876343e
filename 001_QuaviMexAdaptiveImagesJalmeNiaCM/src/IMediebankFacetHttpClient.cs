/*
 * Fetches facet groups and their values; MediebankService passes an empty parameter set to get all
 * of them.
 */
using BrameNex.Mediebank.Client;
using BrameNex.Mediebank.Model;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12
{
    public interface IMediebankFacetHttpClient
    {
        ApiResponse<SuccessFacets> GetFacets(System.Collections.Specialized.NameValueCollection parameters);
    }
}
