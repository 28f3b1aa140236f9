/*
 * Wraps the pump action of a vacuum compartment, with no added behaviour.
 */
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
