namespace Applications.SciencesAppsShared.Infrastructure.Common.Extensions;

public static class AggregateExceptionExtensions
{
    /// <summary>
    /// The messages of an exception and its inner exceptions (those of an aggregate included), one a line.
    /// </summary>
    public static string ToAggregateInnerExceptionMessage(this Exception exception)
    {
        return exception is AggregateException aggregate
            ? aggregate.Flatten().InnerExceptions.SelectMany(inner => inner.Messages()).Distinct().ToSingleString()
            : exception.Messages().ToSingleString();
    }
}
