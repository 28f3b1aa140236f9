/*
 * Base API controller that wraps payloads in DefaultResponse and errors in ErrorResponse, each
 * with a UTC timestamp, and maps Result outcomes to HTTP status codes. For Created and Accepted
 * responses it builds the Location from the service URL, the request path and the new resource id.
 * That URL and path come from delegates that can be swapped, and by default they read the current
 * request.
 */
using System;
using System.IO;
using System.Net;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Extensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Core.Shared.Utilities.Middleware
{
    public class BaseController : Controller
    {
        private Func<string> GetServiceURL { get; }

        private Func<string> GetAPIPath { get; }

        /// <summary>
        /// The defaults are lambdas, so HttpContext and Request are only read when a response is
        /// built during a request, not in the constructor, where they are not yet available.
        /// </summary>
        protected BaseController(Func<string> getServiceURL = null, Func<string> getAPIPath = null)
        {
            // Builds the service URL from the local address and port of the connection through
            // Constants.GetServiceURL.
            GetServiceURL = getServiceURL ?? (() => Constants.GetServiceURL(HttpContext.Connection.LocalIpAddress.ToString(), (uint)HttpContext.Connection.LocalPort));
            GetAPIPath = getAPIPath ?? (() => Request.Path.Value);
        }

        protected static OkObjectResult OkResponse<T>(T data) where T : class
        {
            return new OkObjectResult(new DefaultResponse<T>(data));
        }

        protected static BadRequestObjectResult BadRequestResponse(string errorMessage)
        {
            return new BadRequestObjectResult(new ErrorResponse(errorMessage));
        }

        /// <summary>
        /// The location is the service URL, then the API path, then "/" and the id. With path
        /// "/api/items" and id "42", it ends in "/api/items/42".
        /// </summary>
        protected CreatedResult CreatedResponse<T>(string newResourceId, T data)
        {
            return new CreatedResult(GetServiceURL() + GetAPIPath() + "/" + newResourceId, new DefaultResponse<T>(data));
        }

        /// <summary>
        /// Builds its location the same way as CreatedResponse, but returns status 202 instead of
        /// 201.
        /// </summary>
        protected AcceptedResult AcceptedResponse<T>(string newResourceId, T data)
        {
            return new AcceptedResult(GetServiceURL() + GetAPIPath() + "/" + newResourceId, new DefaultResponse<T>(data));
        }

        protected static NotFoundObjectResult NotFoundResponse(string errorMessage)
        {
            return new NotFoundObjectResult(new ErrorResponse(errorMessage));
        }

        protected static ObjectResult ServiceUnavailable(string errorMessage)
        {
            // Builds the 503 response by hand, with an ErrorResponse body.
            return new ObjectResult(new ErrorResponse(errorMessage)) { StatusCode = (int)HttpStatusCode.ServiceUnavailable };
        }

        protected FileStreamResult ZipFile(Stream stream, string fileNamePrefix)
        {
            // The download name uses local time, not UTC. A prefix of "export" gives "export_"
            // followed by the timestamp and ".zip".
            return File(stream, FileFormat.Zip.ToContentType(), $"{fileNamePrefix}_{DateTime.Now:yyyyMMdd_HHmmssfffffff}.zip");
        }

        /// <summary>
        /// A failure becomes 400 with the error text. On success, getNewResourceId is called only
        /// then, and the value is returned as 201.
        /// </summary>
        protected IActionResult CreatedOrBadRequestResponse<T>(Result<T> result, Func<string> getNewResourceId) where T : class
        {
            if (result.IsFailure)
            {
                return BadRequestResponse(result.Error);
            }

            return CreatedResponse(getNewResourceId(), result.Value);
        }

        /// <summary>
        /// Any failure is reported as 404, whatever the cause. A success is returned as 200.
        /// </summary>
        protected IActionResult OkOrNotFoundResponse<T>(Result<T> result) where T : class
        {
            if (result.IsFailure)
            {
                return NotFoundResponse(result.Error);
            }

            return OkResponse(result.Value);
        }

        /// <summary>
        /// A failure becomes 400 and a success becomes 204 with no body.
        /// </summary>
        protected IActionResult NoContentOrBadRequestResponse(Result result)
        {
            if (result.IsFailure)
            {
                return BadRequestResponse(result.Error);
            }

            return NoContent();
        }

        /// <summary>
        /// Same as CreatedOrBadRequestResponse, but a success is returned as 202 Accepted.
        /// </summary>
        protected IActionResult AcceptedOrBadRequestResponse<T>(Result<T> result, Func<string> getNewResourceId) where T : class
        {
            if (result.IsFailure)
            {
                return BadRequestResponse(result.Error);
            }

            return AcceptedResponse(getNewResourceId(), result.Value);
        }
    }

    /// <summary>
    /// Envelope for successful payloads. TimeStampUtc is set when the envelope is constructed.
    /// </summary>
    public sealed class DefaultResponse<T>
    {
        public T Data { get; set; }

        public DateTime TimeStampUtc { get; set; } = DateTime.UtcNow;

        public DefaultResponse(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Envelope for error text, with a UTC timestamp set when it is constructed.
    /// </summary>
    public sealed class ErrorResponse
    {
        public string ErrorMessage { get; set; }

        public DateTime TimeStampUtc { get; set; } = DateTime.UtcNow;

        public ErrorResponse(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
