/*
 * Initialize action for the interior exchange; it wraps the caller's start delegate under its own
 * type name and is startable from construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class InteriorExchangeInitialize : ActionWithHint, IInitialize
    {
        public InteriorExchangeInitialize(Action startNotification) : base(startNotification, nameof(InteriorExchangeInitialize))
        {
            SetIsStartable(isStartable: true);
        }
    }
}
