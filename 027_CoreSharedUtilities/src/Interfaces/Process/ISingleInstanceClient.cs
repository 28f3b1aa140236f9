/*
 * Declares the client side of a single-instance handshake: check or wait for the start, then ask
 * the instance to stop.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Process
{
    public interface ISingleInstanceClient
    {
        string Id { get; }

        bool IsStarted();

        bool WaitUntilStarted(TimeSpan timeout, Func<bool> cancelPredicate);

        bool RequestToStop();
    }
}
