// Attribute of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Names, for the method log, the arguments that a logged class is created with (in the order
    /// of its constructor's parameters).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SalLoggerDescriptorAttribute : Attribute
    {
        public SalLoggerDescriptorAttribute(string[] argumentDescriptions)
        {
            this.ArgumentDescriptions = argumentDescriptions;
        }

        public string[] ArgumentDescriptions { get; private set; }
    }
}
