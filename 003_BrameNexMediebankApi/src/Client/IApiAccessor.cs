namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// What every API class exposes of its setup.
    /// </summary>
    public interface IApiAccessor
    {
        IReadableConfiguration Configuration { get; set; }

        string GetBasePath();

        ExceptionFactory ExceptionFactory { get; set; }
    }
}
