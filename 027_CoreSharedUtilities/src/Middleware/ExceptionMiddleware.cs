/*
 * Request pipeline step that runs the rest of the pipeline and catches any exception. It writes
 * the full exception text to the log, then answers with status 500 and a fixed JSON error body.
 * Exception details therefore appear only in the log and never in the response.
 */
using System;
using System.Threading.Tasks;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Logging;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http;
using Core.Shared.Utilities.Extensions;

namespace Core.Shared.Utilities.Middleware
{
    public sealed class ExceptionMiddleware
    {
        private RequestDelegate Next { get; }

        /// <summary>
        /// Created when the middleware is constructed, and the LogMessage constructor throws unless
        /// LogMessage.Initialize has already run. Logging must therefore be initialized before the
        /// pipeline builds this middleware.
        /// </summary>
        private ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(ExceptionMiddleware));

        public ExceptionMiddleware(RequestDelegate next)
        {
            Next = next;
        }

        public async Task InvokeAsync(HttpContext httpContext)
        {
            try
            {
                await Next(httpContext);
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
                await HandleExceptionAsync(httpContext, ex);
            }
        }

        /// <summary>
        /// Sets the content type to JSON through the FileFormat extension, sets status 500, and
        /// writes an ErrorResponse whose message is fixed rather than taken from the exception.
        /// </summary>
        private static Task HandleExceptionAsync(HttpContext context, Exception exception)
        {
            context.Response.ContentType = FileFormat.Json.ToContentType();
            context.Response.StatusCode = StatusCodes.Status500InternalServerError;

            return context.Response.WriteAsync(JsonConvert.SerializeObject(new ErrorResponse("An unexpected error occurred while processing the request.")));
        }
    }
}
