/*
 * View of an HTTP reply: result type, content, status, headers and raw text; ErrorText and Cookies
 * are settable.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Raldano.RootServiceDiscovery.Client;

public interface IApiResponse
{
	Type ResponseType { get; }

	object Content { get; }

	HttpStatusCode StatusCode { get; }

	Multimap<string, string> Headers { get; }

	string ErrorText { get; set; }

	List<Cookie> Cookies { get; set; }

	string RawContent { get; }
}
