/*
 * Creates an ILogMessage for a given originator and using type.
 */
using System;

namespace Rendario.Applications.Common.Logging
{
    public interface ILogMessageFactory
    {
        ILogMessage Create(string originator, Type typeUsingThisLogMessage);
    }
}
