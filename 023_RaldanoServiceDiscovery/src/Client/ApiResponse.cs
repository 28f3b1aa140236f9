/*
 * Holds one answer from ApiClient: status, merged headers, raw body text and Data, which is the
 * body read as T or default(T). Content and ResponseType expose Data and T untyped, so callers can
 * handle any IApiResponse alike.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Raldano.ServiceDiscovery.Client
{
    /// <summary>The answer to one request: its status, headers and the data read from its body.</summary>
    public class ApiResponse<T> : IApiResponse
    {
        public ApiResponse(HttpStatusCode statusCode, Multimap<string, string> headers, T data, string rawContent)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
            RawContent = rawContent;
        }

        public T Data { get; }

        public Type ResponseType => typeof(T);

        public object Content => Data;

        public HttpStatusCode StatusCode { get; }

        public Multimap<string, string> Headers { get; }

        public string ErrorText { get; set; }

        public List<Cookie> Cookies { get; set; }

        public string RawContent { get; }
    }
}
