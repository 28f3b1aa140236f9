using System;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// This class represents patterning application.
    /// </summary>
    internal class PatterningApplication : IPatterningApplication
    {
        /// <summary>
        /// Holds a patterning application's name, its gas type name and a deposition-rate
        /// correction factor.
        /// </summary>
        private string applicationName;
        private string gasTypeName;
        /// <summary>
        /// Defaults to 1.0 when the two-argument constructor is used.
        /// </summary>
        private double correctionFactor = 1.0;

        /// <summary>
        /// Constructs a new instance of the PatterningApplication class.
        /// </summary>
        /// <param name="applicationName">the name of Patterning application.</param>
        /// <param name="gasTypeName">the name of gas type.</param>
        public PatterningApplication(string applicationName, string gasTypeName)
        {
            this.applicationName = applicationName;
            // The gas type name may be null when no gas could be guessed from the application
            // name.
            this.gasTypeName = gasTypeName;
        }

        /// <summary>
        /// Constructs a new instance of the PatterningApplication class.
        /// </summary>
        /// <param name="applicationName">the name of Patterning application.</param>
        /// <param name="gasTypeName">the name of gas type.</param>
        /// <param name="correctionFactor">the correction factor for depo rate.</param>
        public PatterningApplication(string applicationName, string gasTypeName, double correctionFactor)
            :
            this(applicationName, gasTypeName)
        {
            this.correctionFactor = correctionFactor;
        }

        /// <summary>
        /// Gets a value of the Patterning application name.
        /// </summary>
        public string ApplicationName
        {
            get { return applicationName; }
        }

        /// <summary>
        /// Gets or sets a value to be amount of depo rate 
        /// correction to be applied to 150 pA.
        /// </summary>
        public double CorrectionFactor
        {
            get { return correctionFactor; }
            // The setter only changes this object; it does not call the manager's deposition-rate
            // methods.
            set { correctionFactor = value; }
        }

        /// <summary>
        /// Gets a value of the Gas Type name that using.
        /// </summary>
        public string GasType
        {
            get { return gasTypeName; }
        }
    }
}
