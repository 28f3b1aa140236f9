/*
 * Exposes the patterning functions of a microscope session: engines, pattern factory, pattern
 * lists, patterning applications, charge control, pattern settings, ISPI and gas needle position.
 * The constructor builds one set of collaborators that share a single interfaces provider, and
 * most members only delegate to them. CreatePatternList and the members that reach the application
 * manager catch any failure, wrap it in SALPatterningException, log the wrapper and throw it.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.InterfaceMethodLogger;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Patterning
{
	public class PatterningFunctionGroup : FunctionGroup, IPatterning
	{
		PatterningInterfacesProvider patterningInterfacesProvider;
		PatternEngineManager patternEngineManager;
		PatterningApplicationManager patterningApplicationManager;
		IPatternFactory patternFactory;
		ChargeControl chargeControl;
		PatternSettings patternSettings;
		ISPI iSpi;
		IGasNeedlePosition gasNeedlePosition;

		public PatterningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IMicroscope microscope)
	: base(configuration, sessionInfo)
		{
			// The microscope is stored before initialization, and the same instance is also passed
			// on to the engine manager.
			microscopeParent = microscope;
			InitializePatterningFunctionGroup(configuration, sessionInfo, microscope);
		}

		/// <summary>
		/// Construction order matters: the interfaces provider needs this group, the application
		/// manager needs the provider, the factory needs the application manager, and the engine
		/// manager needs both the provider and the factory. Calling this again replaces every
		/// collaborator, including the engine manager, so engines cached by the previous manager
		/// are no longer returned.
		/// </summary>
		public void InitializePatterningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IMicroscope microscope)
		{
			patterningInterfacesProvider = new PatterningInterfacesProvider(this);
			patterningApplicationManager = new PatterningApplicationManager(patterningInterfacesProvider);
			patternFactory = new PatternFactory(patterningApplicationManager, sessionInfo);
			patternEngineManager = new PatternEngineManager(sessionInfo, patterningInterfacesProvider, microscope, configuration, patternFactory);
			patternSettings = new PatternSettings(sessionInfo, "Instrument.Patterning.PatterningSettings");
			chargeControl = new ChargeControl(sessionInfo);
			iSpi = new ISPI(sessionInfo);
			gasNeedlePosition = new GasNeedlePosition(patterningInterfacesProvider);
		}

		/// <summary>
		/// Left empty; setup is done by InitializePatterningFunctionGroup, called from the
		/// constructor.
		/// </summary>
		protected override void Initialize()
		{
		}

		/// <summary>
		/// Returns the engine at the manager's default index 1, created on first access and cached
		/// after that.
		/// </summary>
		public IPatterningEngine PatterningEngine
		{
			get
			{
				return patternEngineManager.GetDefaultPatternEngine();
			}
		}

		/// <summary>
		/// Unlike the application members, engine lookups are not wrapped, so an index outside 0 to
		/// 3 surfaces as IndexOutOfRangeException from the engine manager's array.
		/// </summary>
		public IPatterningEngine GetPatterningEngineByIndex(int index)
		{
			return patternEngineManager.GetPatterningEngineByIndex(index);
		}

		public IPatternFactory PatternFactory
		{
			get
			{
				return patternFactory;
			}
		}

		/// <summary>
		/// Each call returns a new, empty list created through SalLogger.Create rather than with
		/// new.
		/// </summary>
		public IPatternList CreatePatternList()
		{
			try
			{
				IPatternList patternList = SalLogger.Create<PatternList, IPatternList>();

				return patternList;
			}
			catch (Exception ex)
			{
				SALPatterningException salEx = new SALPatterningException("Cannot create pattern list", ex);
				SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public IList<IPatterningApplication> PatterningApplications
		{
			get
			{
				try
				{
					return patterningApplicationManager.GetPatterningApplications();
				}
				catch (Exception ex)
				{
					SALPatterningException salEx = new SALPatterningException("Cannot get patterning applications", ex);
					SalLogger.LogException(salEx);
					throw salEx;
				}
			}
		}

		public IList<IPatterningApplication> GetApplicablePatterningApplications(PatternShapeType patternShapeType, BeamType beamType)
		{
			try
			{
				return patterningApplicationManager.GetApplicablePatterningApplications(patternShapeType, beamType);
			}
			catch (Exception ex)
			{
				SALPatterningException salEx = new SALPatterningException("Cannot get patterning applications", ex);
				SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public IPatterningApplication GetPatterningApplicationByName(string applicationName)
		{
			try
			{
				return patterningApplicationManager.GetPatterningApplicationByName(applicationName);
			}
			catch (Exception ex)
			{
				SALPatterningException salEx = new SALPatterningException("Cannot get patterning application by name", ex);
				SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public IChargeControl ChargeControl
		{
			get
			{
				return chargeControl;
			}
		}

		public Dictionary<string, double> SetApplicationFileDepoRate(string applicationName, double correctionFactor)
		{
			try
			{
				return patterningApplicationManager.SetApplicationFileDepoRate(applicationName, correctionFactor);
			}
			catch (Exception ex)
			{
				SALPatterningException salEx = new SALPatterningException("Cannot set given correctionFactor to the patterning application", ex);
				SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public double GetApplicationFileDepoRate(string applicationName)
		{
			try
			{
				return patterningApplicationManager.GetApplicationFileDepoRate(applicationName);
			}
			catch (Exception ex)
			{
				SALPatterningException salEx = new SALPatterningException("Cannot get the deposition normalization factor with the given patterning application", ex);
				SalLogger.LogException(salEx);
				throw salEx;
			}
		}

		public IPatternSettings PatternSettings => patternSettings;
		public IISPI ISPI => iSpi;

		public IGasNeedlePosition GasNeedlePosition => gasNeedlePosition;
	}
}
