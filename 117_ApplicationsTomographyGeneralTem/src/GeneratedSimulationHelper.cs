/*
 * Stores and reads a simulation generation scope in a process environment variable. Reading maps
 * an unset variable or any letter case of "Partial", "Full" or "None" to the enum and throws on
 * other text; writing stores the enum name, which reading accepts back.
 */
using System;

namespace Applications.Tomography.GeneralTem.UserInterfaceWpf
{
    public enum SimulationGenerationScope { None, Partial, Full }; //Full must be greatest value

    public class GeneratedSimulationHelper
    {
        /// <summary>
        /// The constant shares the enum's name, so the enum members below are written fully
        /// qualified.
        /// </summary>
        public const string SimulationGenerationScope = "SimulationGenerationScope";

        public static SimulationGenerationScope GetSimulationGenerationScope()
        {
            string environmentVariableContent = Environment.GetEnvironmentVariable(SimulationGenerationScope);

            // An unset variable defaults to Partial rather than failing.
            if (environmentVariableContent == null || environmentVariableContent.Equals("Partial", StringComparison.OrdinalIgnoreCase))
                return Tomography.GeneralTem.UserInterfaceWpf.SimulationGenerationScope.Partial;
            else if (environmentVariableContent.Equals("Full", StringComparison.OrdinalIgnoreCase))
                return Tomography.GeneralTem.UserInterfaceWpf.SimulationGenerationScope.Full;
            else if (environmentVariableContent.Equals("None", StringComparison.OrdinalIgnoreCase))
                return Tomography.GeneralTem.UserInterfaceWpf.SimulationGenerationScope.None;
            else
                throw new ArgumentException("Invalid value in SimulationGenerationScope environment variable: " + environmentVariableContent);
        }

        public static void SetSimulationGeneratedScope(SimulationGenerationScope value)
        {
            // Setting without a target changes only the current process's environment.
            Environment.SetEnvironmentVariable(SimulationGenerationScope, value.ToString());
        }
    }
}
