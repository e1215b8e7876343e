using BrameNex.Mediebank.Client;

namespace BrameNex.Mediebank.Api
{
    /// <summary>
    /// The synchronous calls of MediaApi.
    /// </summary>
    public interface IMediaApiSync : IApiAccessor
    {
    }

    /// <summary>
    /// The asynchronous calls of MediaApi.
    /// </summary>
    public interface IMediaApiAsync : IApiAccessor
    {
    }

    /// <summary>
    /// The archive's media calls.
    /// </summary>
    public interface IMediaApi : IMediaApiSync, IMediaApiAsync
    {
    }

    /// <summary>
    /// The archive's facet calls.
    /// </summary>
    public interface IFacetsApi : IApiAccessor
    {
    }
}
