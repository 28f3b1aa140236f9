/*
 * An object-model action exposed as IPump; the constructor only forwards session and name to
 * ObjectModelAction.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class Pump : ObjectModelAction, IPump
    {
        public Pump(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
