using System;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The source of the current time and of waiting, which <see cref="Clock"/> hands on to.
    /// </summary>
    public interface ITimeKeeper
    {
        void Sleep(TimeSpan timeSpan);

        DateTime Now { get; }
    }
}
