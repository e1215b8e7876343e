using System;
using System.Collections.Generic;
using System.Net;

namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// What came back from one API call, whatever its type.
    /// </summary>
    public interface IApiResponse
    {
        HttpStatusCode StatusCode { get; }
        string ErrorText { get; }
        string RawContent { get; }
    }

    /// <summary>
    /// What came back from one API call, with the body as the asked type.
    /// </summary>
    public class ApiResponse<T> : IApiResponse
    {
        public ApiResponse(HttpStatusCode statusCode, Multimap<string, string> headers, T data, string rawContent)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
            RawContent = rawContent;
        }

        public HttpStatusCode StatusCode { get; }

        public Multimap<string, string> Headers { get; }

        public T Data { get; }

        /// <summary>
        /// The body as the asked type: the same as Data.
        /// </summary>
        public T Content { get { return Data; } }

        public string RawContent { get; }

        /// <summary>
        /// The reason phrase of a failing status, else null.
        /// </summary>
        public string ErrorText { get; set; }
    }

    /// <summary>
    /// A failed API call: ErrorCode is the HTTP status, or 400 for a call rejected before it was sent.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent) : this(errorCode, message)
        {
            ErrorContent = errorContent;
        }

        public int ErrorCode { get; set; }

        public object ErrorContent { get; private set; }
    }
}
