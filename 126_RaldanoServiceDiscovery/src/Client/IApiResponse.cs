using System;
using System.Net;
using System.Collections.Generic;

namespace Raldano.ServiceDiscovery.Client
{
    /// <summary>
    /// API Response
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// Gets or sets the type of the response
        /// </summary>
        /// <value>Type of the response</value>
        Type ResponseType { get; }

        /// <summary>
        /// Gets or sets the body of the API response
        /// </summary>
        /// <value>The deserialized body</value>
        Object Content { get; }

        /// <summary>
        /// Gets or sets the status code (HTTP status code)
        /// </summary>
        /// <value>The HTTP status code.</value>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Gets or sets the HTTP headers
        /// </summary>
        /// <value>HTTP headers</value>
        Multimap<String, String> Headers { get; }

        /// <summary>
        /// Gets or sets any error text defined by the calling client.
        /// </summary>
        /// <value>Any text.</value>
        String ErrorText { get; set; }

        /// <summary>
        /// Gets or sets any cookies passed along on the response.
        /// </summary>
        List<System.Net.Cookie> Cookies { get; set; }

        /// <summary>
        /// The raw content of this response
        /// </summary>
        string RawContent { get; }
    }
}
