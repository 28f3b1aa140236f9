/*
 * Startable action that wraps the validation delegate HolderInquiry hands in and is named after
 * its own type.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ValidateIDAtLoadlock : ActionWithHint, IValidateIDAtLoadlock
    {
        public ValidateIDAtLoadlock(Action task) : base(task, nameof(ValidateIDAtLoadlock))
        {
            SetIsStartable(isStartable: true);
        }
    }
}
