/*
 * Flattens an exception into its messages and joins string sequences into one text. The outer
 * message comes first, then a depth-first walk through the inner exceptions, each reached by
 * recursion.
 */
namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class ExceptionExtensions
{
    /// <summary>
    /// Gets all the messages of an exception (recursive, so inner exception's messages are included)
    /// </summary>
    public static IEnumerable<string> Messages(this Exception? ex)
    {
        if (ex == null)
            yield break;

        yield return ex.Message;

        // Starts empty so that an exception with no inner exception ends the recursion.
        IEnumerable<Exception> innerExceptions = Enumerable.Empty<Exception>();

        // Flatten lifts nested aggregates into one list. For example, an AggregateException
        // wrapping X, whose InnerException is Y, yields the aggregate's message, then X's, then
        // Y's.
        if (ex is AggregateException aggregateException &&
            aggregateException.InnerExceptions.Any())
        {
            innerExceptions = aggregateException.Flatten().InnerExceptions;
        }
        else if (ex.InnerException != null)
        {
            innerExceptions = new Exception[] { ex.InnerException };
        }

        foreach (var innerEx in innerExceptions)
        {
            foreach (var message in innerEx.Messages())
            {
                yield return message;
            }
        }
    }

    public static string ToSingleString(this IEnumerable<string> stringList) => string.Join(Environment.NewLine, stringList);
}
