// Added: values that change over time, sampled at known times (Stopwatch timestamps), written from their callers.
namespace Applications.Tomography.Tasks.LinearSpline
{
    public interface ITimeValueSpline<T>
    {
        /// <summary>The mean of the values between two Stopwatch timestamps.</summary>
        T GetAverage(long fromTimestamp, long toTimestamp);
    }
}
