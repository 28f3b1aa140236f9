/*
 * Declares the owner side of a single-instance handshake: mark the instance started, then check or
 * wait for a stop request.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Process
{
    public interface ISingleInstanceOwner
    {
        string Id { get; }

        bool SetStarted();

        bool IsStopRequested();

        bool WaitUntilStopRequested(TimeSpan timeout, Func<bool> cancelPredicate);
    }
}
