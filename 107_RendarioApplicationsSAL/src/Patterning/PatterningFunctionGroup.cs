using System;
using System.Collections.Generic;
using Rendario.Common.Metadata;
using Rendario.Common.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// Patterning Function Group class
    /// </summary>
    public class PatterningFunctionGroup : FunctionGroup, IPatterning
    {
        #region Private Fields
        PatterningApplicationManager patterningApplicationManager;
        IPatternFactory patternFactory;
        IChargeControl chargeControl;
        PatternSettings patternSettings = new PatternSettings();
        /// <summary>
        /// The ISPI instance is created once, with a null argument, and the same instance is
        /// returned on every read.
        /// </summary>
        private IISPI iSPI = new ISPI(null);
        Dictionary<int, IPatterningEngine> patterningEngines;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PatterningFunctionGroup"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="microscope">The microscope.</param>
        public PatterningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IMicroscope microscope)
            : base(configuration, sessionInfo)
        {
            // microscopeParent must be set before the engine accessors run, because each engine is
            // built from it.
            microscopeParent = microscope;
            InitializePatterningFunctionGroup(configuration, sessionInfo, microscope);
            // The engine cache is created after the other members are set up. It starts empty, and
            // engines are only added by GetPatterningEngineByIndex.
            patterningEngines = new Dictionary<int, IPatterningEngine>();
        }
        #endregion

        #region Implementation of IPatterning
        ///<summary>
        /// Initializes the patterning specific function groups.
        ///</summary>
        public void InitializePatterningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IMicroscope microscope)
        {
            this.patterningApplicationManager = new PatterningApplicationManager();
            this.patternFactory = SalLogger.Create<PatternFactory,IPatternFactory>(this.patterningApplicationManager, sessionInfo);
            this.chargeControl = new ChargeControl(sessionInfo);
        }

        /// <summary>
        /// Gets the patterning engine.
        /// </summary>
        /// <value>
        /// The patterning engine.
        /// </value>
        public IPatterningEngine PatterningEngine
        {
            get
            {
                // Every read returns the cached engine for quad 0, so patterns added through one
                // read are seen by the next read.
                return GetPatterningEngineByIndex(0);
            }
        }

        /// <summary>
        /// Returns a patterning engine for the specified quad.
        /// </summary>
        /// <param name="index">Requested patterning quad.</param>
        /// <returns></returns>
        public IPatterningEngine GetPatterningEngineByIndex(int index)
        {
            // Engines are cached per quad index, so repeated calls with the same index return the
            // same instance and share its patterns and pause state.
            if (patterningEngines.ContainsKey(index))
            {
                return (patterningEngines[index]);
            }

            // Any int is accepted as an index and gets its own engine. The PatterningEngine
            // property returns the engine cached here for index 0.
            var patteringEngine = SalLogger.Create<PatterningEngine, IPatterningEngine>(microscopeParent, this.Configuration,
                    patternFactory, index);
            
            patterningEngines[index] = patteringEngine; 

            return patteringEngine;
        }

        /// <summary>
        /// Gets the pattern factory.
        /// </summary>
        /// <value>
        /// The pattern factory.
        /// </value>
        public IPatternFactory PatternFactory
        {
            get
            {
                return patternFactory;
            }
        }

        /// <summary>
        /// Creates the pattern list.
        /// </summary>
        /// <returns></returns>
        public IPatternList CreatePatternList()
        {
            try
            {
                return SalLogger.Create<PatternList, IPatternList>();
            }
            catch (Exception exp)
            {
                // Failures are wrapped in SALPatterningException and logged before they are
                // rethrown, so callers only need to catch that one type.
                SALPatterningException patterningExp = new SALPatterningException("Cannot create pattern list", exp);
                SalLogger.LogException(patterningExp, "");
                throw patterningExp;
            }
        }

        /// <summary>
        /// Gets the applicable patterning applications.
        /// </summary>
        /// <param name="patternShapeType">Type of the pattern shape.</param>
        /// <param name="beamType">Type of the beam.</param>
        /// <returns></returns>
        public IList<IPatterningApplication> GetApplicablePatterningApplications(PatternShapeType patternShapeType, BeamType beamType)
        {
            try
            {
                // The shape type and beam type are not used here. This returns the same list as
                // the PatterningApplications property.
                return patterningApplicationManager.GetPatterningApplications();
            }
            catch (Exception exp)
            {
                SALPatterningException patterningExp = new SALPatterningException("Cannot get patterning applications", exp);
                SalLogger.LogException(patterningExp, "");
                throw patterningExp;
            }
        }

        /// <summary>
        /// Gets the patterning applications.
        /// </summary>
        /// <value>
        /// The patterning applications.
        /// </value>
        public IList<IPatterningApplication> PatterningApplications
        {
            get
            {
                try
                {
                    return patterningApplicationManager.GetPatterningApplications();
                }
                catch (Exception exp)
                {
                    SALPatterningException patterningExp = new SALPatterningException("Cannot get patterning applications", exp);
                    SalLogger.LogException(patterningExp, "");
                    throw patterningExp;
                }
            }
        }

        /// <summary>
        /// Gets the patterning application by name.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns></returns>
        public IPatterningApplication GetPatterningApplicationByName(string applicationName)
        {
            try
            {
                return patterningApplicationManager.GetPatterningApplicationByName(applicationName);
            }
            catch (Exception exp)
            {
                SALPatterningException patterningExp = new SALPatterningException("Cannot get patterning application by name", exp);
                SalLogger.LogException(patterningExp, "");
                throw patterningExp;
            }
        }

        /// <summary>
        /// Sets the application file depo rate.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="correctionFactor">The correction factor.</param>
        /// <returns></returns>
        public Dictionary<string, double> SetApplicationFileDepoRate(string applicationName, double correctionFactor)
        {
            try
            {
                return patterningApplicationManager.SetApplicationFileDepoRate(applicationName, correctionFactor);
            }
            catch(Exception exp)
            {
                SALPatterningException patterningExp = new SALPatterningException("Cannot set given correctionFactor to the patterning application", exp);
                SalLogger.LogException(patterningExp, "");
                throw patterningExp;
            }
        }

        /// <summary>
        /// Gets the application file depo rate.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns></returns>
        public double GetApplicationFileDepoRate(String applicationName)
        {
            try
            {
                return patterningApplicationManager.GetApplicationFileDepoRate(applicationName);
            }
            catch (Exception exp)
            {
                // The application name is put into the message, so a failing lookup can be traced
                // to the name that caused it.
                SALPatterningException patterningExp =
                    new SALPatterningException(
                        "Cannot get the deposition normalization factor with the given patterning application: " +
                        applicationName, exp);
                SalLogger.LogException(patterningExp, "");
                throw patterningExp;
            }
        }
        
        #region Implementation of IPatterningFunctionGroup properties

        /// <summary>
        /// Gets the charge control.
        /// </summary>
        /// <value>
        /// The charge control.
        /// </value>
        public IChargeControl ChargeControl
        {
            get { return chargeControl; }
        }

        /// <summary>
        /// Gets the pattern settings.
        /// </summary>
        /// <value>
        /// The pattern settings.
        /// </value>
        public IPatternSettings PatternSettings
        {
            get
            {
                return patternSettings;
            }
        }

        /// <summary>
        /// Gets the ISPI.
        /// </summary>
        /// <value>
        /// The ISPI.
        /// </value>
        public IISPI ISPI
        {
            get
            {
                return iSPI;
            }
        }

        public IGasNeedlePosition GasNeedlePosition
        {
            get
            {
                // Each read returns a new instance, so state set on one result is not seen by the
                // next read.
                return new GasNeedlePositionDummy();
            }
        }
        #endregion
        #endregion
    }
}
