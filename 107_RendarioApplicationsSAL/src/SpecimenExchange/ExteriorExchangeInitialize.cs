/*
 * Initialize action for the exterior exchange; it wraps the caller's start delegate under its own
 * type name and marks itself startable at construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ExteriorExchangeInitialize : ActionWithHint, IInitialize
    {
        public ExteriorExchangeInitialize(Action startNotification) : base(startNotification, nameof(ExteriorExchangeInitialize))
        {
            SetIsStartable(isStartable: true);
        }
    }
}
