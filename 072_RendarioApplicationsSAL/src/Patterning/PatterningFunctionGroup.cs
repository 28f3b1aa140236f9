using System;
using System.Collections.Generic;

using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;

using Rendario.Common.Metadata;

using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Entry point for patterning; builds its helpers once and hands out engines, the factory,
    /// applications and settings.
    /// </summary>
    public class PatterningFunctionGroup : Infrastructure.FunctionGroup, IPatterning
    {
        private PatterningInterfacesProvider patterningInterfacesProvider;
        private PatternEngineManager patternEngineManager;
        private PatterningApplicationManager patterningApplicationManager;
        private IPatternFactory patternFactory;
        private ChargeControl chargeControl;
        private PatternSettings patternSettings;
        private ISPI iSpi;
        private IGasNeedlePosition gasNeedlePosition;

        public PatterningFunctionGroup(Infrastructure.ISALConfiguration configuration, Infrastructure.ISessionInformation sessionInfo, IMicroscope microscope)
            : base(configuration, sessionInfo)
        {
            // Set before initialization, because the engine manager built below receives the same
            // microscope.
            this.microscopeParent = microscope;

            InitializePatterningFunctionGroup(configuration, sessionInfo, microscope);
        }

        /*!
         * \brief This method creates a new instance of a PatterningFunctionGroup class. This method is needed for testing.
         * 
         * This method creates a new instance of all dependent variables of the PatterningFunctionGroup class.
         */
        /// <exception cref="SALPatterningException">
        /// Thrown when creating patterning engine manager failed or
        /// when creating patterning application manager failed or
        /// when creating pattern factory failed.
        /// </exception>
        public void InitializePatterningFunctionGroup(Infrastructure.ISALConfiguration configuration, Infrastructure.ISessionInformation sessionInfo, IMicroscope microscope)
        {
            // The provider keeps a reference to this object and reads SessionInfo from it lazily,
            // so building it before the base setup is finished is fine as long as no view lookup
            // happens yet.
            patterningInterfacesProvider = new PatterningInterfacesProvider(this);
            // Construction order matters: the application manager needs the provider, the factory
            // needs the application manager, and the engine manager needs the factory.
            patterningApplicationManager = new PatterningApplicationManager(patterningInterfacesProvider);
            patternFactory = new PatternFactory(patterningApplicationManager, sessionInfo);
            patternEngineManager = new PatternEngineManager(sessionInfo, patterningInterfacesProvider, microscope, configuration, patternFactory);
            patternSettings = new PatternSettings(sessionInfo, "Instrument.Patterning.PatterningSettings");
            chargeControl = new ChargeControl(sessionInfo);
            iSpi = new ISPI(sessionInfo);
            gasNeedlePosition = new GasNeedlePosition(patterningInterfacesProvider);
        }

        /// <summary>
        /// Intentionally empty; all setup happens in InitializePatterningFunctionGroup, called from
        /// the constructor.
        /// </summary>
        protected override void Initialize()
        {

        }

        /*!
         * \brief This method retrieves the PatterningEngine property.
         * 
         * This method retrieves the property PatterningEngine from a Patterning object.
         * PatterningEngine is used to confiure and direct patterning operations.
         * 
         * \return The value stored in PatterningEngine.
         */
        public IPatterningEngine PatterningEngine
        {
            get
            {
                // The first access creates and caches the engine for index 1; later accesses
                // return the cached one.
                return patternEngineManager.GetDefaultPatternEngine();
            }
        }

        /*!
         * \brief This method retrieves the specified patterning engine referred to by the patterning index
         * 
         * This method retrieves the specified patterning engine referred to by the patterning index
         * Patterning Engine is used to configure and direct patterning operations.
         * 
         * \return The value stored in PatterningEngine at the given index.
         */
        public IPatterningEngine GetPatterningEngineByIndex(Int32 index)
        {
            // Indexes outside 0 to 3 fail in the engine manager's array rather than being wrapped
            // in SALPatterningException.
            return patternEngineManager.GetPatterningEngineByIndex(index);
        }

        /*!
         * \brief This method retrieves the PatternFactory property.
         * 
         * This method retrieves the property PatternFactory from a Patterning object.
         * PatternFactory is used to create Pattern objects.
         * 
         * \return The value stored in PatternFactory.
         */
        public IPatternFactory PatternFactory
        {
            get
            {
                return patternFactory;
            }
        }

        /*!
         * \brief This method creates a patterning list.
         * 
         * This method creates a patterning list, which is used to contain all of the patterns to be used during patterning.
         * The method will create a new object of a PatternList class which implements the IPatternList interface.
         * 
         * \return The newly created instance of a patterning list.
         */
        public IPatternList CreatePatternList()
        {
            try
            {
                // Each call returns a new, empty list that is not tied to any engine.
                return SalLogger.Create<PatternList, IPatternList>();
            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot create pattern list", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }
            
        }

        /*!
         * \brief Retrieves the List of patterning applications from the patterning back end.
         */ 
        public IList<IPatterningApplication> PatterningApplications
        {
            get
            {
                try
                {
                    // Any failure, including a SALPatterningException from the provider, is
                    // wrapped again and logged before being rethrown.
                    return patterningApplicationManager.GetPatterningApplications();
                }
                catch (Exception ex)
                {
                    SALPatterningException salEx = new SALPatterningException("Cannot get patterning applications", ex);
                    SalLogger.LogException(salEx, "");

                    throw salEx;
                }
            }
        }
        /*!
         * \brief Retrieves the List of patterning applications from the patterning back end based on the supplied
         * shape and beam type parameters.
         * 
         * \param patternShapeType Shape type that is to be used during patterning.
         * \param beamType The beam type required to perform patterning.
         * \return List of patterning applications that can be used by the requested pattern and beam type parameters.
         */ 
        public IList<IPatterningApplication> GetApplicablePatterningApplications(PatternShapeType patternShapeType, BeamType beamType)
        {
            try
            {
                // Failures are logged and rethrown as SALPatterningException with the original as
                // the inner exception.
                return patterningApplicationManager.GetApplicablePatterningApplications(patternShapeType, beamType);
            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot get patterning applications", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }
        }

        /*!
         * \brief Method gets a patterning application by its name.
         */
        public IPatterningApplication GetPatterningApplicationByName(string applicationName)
        {
            try
            {
                // Whether an unknown name yields null or an exception is decided by the
                // application manager; only exceptions are wrapped here.
                return patterningApplicationManager.GetPatterningApplicationByName(applicationName);
            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot get patterning application by name", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }
        }


        /*!
         * \brief Retrieves the chargeControl object.
         * 
         * \return The charge control object.
         */ 
        public IChargeControl ChargeControl
        {
            // The same instance is returned on every call; it is created once during
            // initialization.
            get { return chargeControl; }
        }

        /// <exception cref="SALPatterningException">
        /// Method throw exception if setting of correction factor fails.
        /// </exception>
        public Dictionary<string,double> SetApplicationFileDepoRate(string applicationName, double correctionFactor)
        {
            try
            {
                // The returned dictionary comes from the application manager unchanged.
                return patterningApplicationManager.SetApplicationFileDepoRate(applicationName, correctionFactor);
            }
            catch (Exception ex)
            {
                SALPatterningException salEx = new SALPatterningException("Cannot set given correctionFactor to the patterning application", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }

        }

        /// <exception cref="SALPatterningException">
        /// Method throw exception if getting of a correction factor fails.
        /// </exception>
        public double GetApplicationFileDepoRate(string applicationName)
        {
            try
            {
                return patterningApplicationManager.GetApplicationFileDepoRate(applicationName);
            }
            catch (Exception ex)
            {
                // Wrapped and logged like the setter, so callers only need to catch
                // SALPatterningException.
                SALPatterningException salEx = new SALPatterningException("Cannot get the deposition normalization factor with the given patterning application", ex);
                SalLogger.LogException(salEx, "");

                throw salEx;
            }

        }

        /// <summary>
        /// This method retrieves the PatternSettings.
        /// </summary>
        public IPatternSettings PatternSettings
        {
            get
            {
                return patternSettings;
            }
        }

        /// <summary>
        /// This method retrieves ISPI.
        /// </summary>
        public IISPI ISPI
        {
            get
            {
                return iSpi;
            }
        }

        /// <summary>
        /// This method retrieves GasNeedlePosition.
        /// </summary>
        public IGasNeedlePosition GasNeedlePosition
        {
            get
            {
                return gasNeedlePosition;
            }
        }
    }

}
