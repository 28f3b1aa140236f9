/*
 * Kinds of workflow step; each Description attribute holds the display text, and DefaultStep is
 * the default zero value, so an unset Type reads as DefaultStep.
 */
using System.ComponentModel;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public enum StepType
    {
        [Description("Default step")] DefaultStep,
        [Description("Device or instrument")] DeviceOrInstrument,
        [Description("Application")] Application,
        [Description("Service or module")] ServiceOrModule,
        [Description("Data")] Data,
        [Description("Sample")] Sample
    }
}
