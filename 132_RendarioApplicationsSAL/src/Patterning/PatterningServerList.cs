/*
 * Transfers client patterns onto one engine's platform pattern list, reads them back, and sets or
 * reads the list's parallel or serial mode. Add creates each platform shape through the shared
 * factory and lets the client pattern fill it in before and after it joins the list. It then
 * checks the shape against the field width of its beam. Removing all patterns ends by checking the
 * engine state so that new patterns can follow.
 */
using Rendario.Applications.SAL.InterfaceMethodLogger;
using Rendario.Applications.SAL.Beams;
using Infra = Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Common = Rendario.Applications.SAL.PatterningInternal.Common;
using Exp = DCCStatusEXLib;
using Ex = SDBPATTERNEXLIBLib;
using EnExp = DCCEnumsExLib;

using AppsServer = SDBAPPSSERVERLibEx;
using AppsExp = SDBAPPSSERVICESEXLib;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;

// reference patterning
using common = Rendario.Applications.SAL.PatterningInternal.Common;
using Rendario.Common.Quantities;
using Beams = Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Patterning;

namespace Rendario.Applications.SAL.Patterning
{
	class PatterningServerList
	{
		private Ex.IPatternFactoryEx serverPatternFactory;
		private Ex.IPatternListEx serverPatternList;
		readonly IMicroscope microscopeParent;
		private xTInstrument.PatternEngine serverPatternEngine;

		public PatterningServerList(Ex.IPatternFactoryEx serverPatternFactory, 
			Ex.IPatternListEx serverPatternList,
			xTInstrument.PatternEngine serverPatternEngine,
			IMicroscope microscope)
		{
			this.serverPatternFactory = serverPatternFactory;
			this.serverPatternList = serverPatternList;
			this.microscopeParent = microscope;
			this.serverPatternEngine = serverPatternEngine;
		}

		/// <summary>
		/// Patterns are processed in list order, and each platform shape is added before it is
		/// validated. When a later pattern fails, the shapes already added stay in the server list
		/// and no result list is returned. An empty pattern list gives an empty result.
		/// </summary>
		public List<Ex.IPatternShapeEx> Add(IPatternList patternList, bool validatePattern)
		{
			List<Ex.IPatternShapeEx> serverPatterns = new List<Ex.IPatternShapeEx>();

			try
			{
				SalLogger.Log($"Adding {patternList.Count} pattern(s) to the server patterning list.");

				// Every element must be a Pattern; any other IPattern makes the cast throw, and
				// that error is wrapped below.
				foreach (Pattern pattern in patternList)
				{
					Ex.IPatternShapeEx serverPattern = pattern.CreateServerPattern(serverPatternFactory);
					pattern.UpdateServerPatternBeforeAddToServerList(serverPattern);
					serverPatternList.Add(serverPattern);

					pattern.UpdateServerPatternAfterAddToServerList(serverPattern);

					IBeam beam = GetPatternBeam(pattern);

					if (beam != null)
					{
						if (validatePattern)
						{
							// With validatePattern false the beam is still required, so a missing
							// beam throws even when nothing is validated.
							pattern.ValidateServerPattern(serverPattern, beam.HorizontalFieldWidth.TargetValue);
						}
					}
					else
					{
						throw new SALPatterningException("No Beam found for " + pattern.BeamType.ToString());
					}

					serverPatterns.Add(serverPattern);
				}
			}
			catch (SALPatterningException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot add pattern", ex);
			}

			return serverPatterns;
		}

		/// <summary>
		/// Only electron and ion beams are recognised; any other beam type throws before any beam
		/// is read.
		/// </summary>
		private IBeam GetPatternBeam(Pattern pattern)
		{
			IBeam patternBeam = null;

			if (pattern.BeamType == BeamType.Electron)
			{
				patternBeam = microscopeParent.Beams.ElectronBeam;
			}
			else if (pattern.BeamType == BeamType.Ion)
			{
				patternBeam = microscopeParent.Beams.IonBeam;
			}
			else
			{
				throw new SALPatterningException($"Beam type is invalid {pattern.BeamType.ToString()}");

			}

			return patternBeam;
		}

		public void RemoveAll()
		{
			try
			{
				IEnumerator patternEnumerator = serverPatternList.GetEnumerator();

				while (patternEnumerator.MoveNext())
				{
					Ex.IPatternShapeEx serverPattern = (Ex.IPatternShapeEx)patternEnumerator.Current;
					serverPatternList.Remove(serverPattern.ID);
				}

				WaitForPatternsAddable();
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot remove pattern", ex);
			}
		}

		public void RemovePattern(int id)
		{
			try
			{
				serverPatternList.Remove(id);
			}
			catch (Exception ex)
			{
				throw new SALPatterningException("Cannot remove pattern", ex);
			}
		}

		/// <summary>
		/// Builds a new client list by converting every platform shape through CreatePatternFromXt;
		/// only COMException is wrapped, and other exceptions propagate unchanged.
		/// </summary>
		public IPatternList GetAllPatterns(PatternFactory patternFactory)
		{
			IPatternList allPatterns = SalLogger.Create<PatternList, IPatternList>();
			try
			{
				IEnumerator patternEnumerator = serverPatternList.GetEnumerator();

				foreach (Ex.IPatternShapeEx serverPattern in serverPatternList)
				{
					allPatterns.Add(patternFactory.CreatePatternFromXt(serverPattern));
				}
			}
			catch (COMException ex)
			{
				throw new SALPatterningException("Cannot get all patterns", ex);
			}

			return allPatterns;
		}

		/// <summary>
		/// Linear search by ID over the whole server list; an unknown ID throws
		/// SALPatterningException rather than returning null.
		/// </summary>
		public Ex.IPatternShapeEx GetServerPattern(int id)
		{
			foreach (Ex.IPatternShapeEx serverPattern in serverPatternList)
			{
				if (serverPattern.ID == id)
				{
					return serverPattern;
				}
			}

			throw new SALPatterningException("There is no such XT pattern (with ID = " + id.ToString() + ").");
		}

		/// <summary>
		/// Only Parallel and Serial map to platform modes; any other value throws
		/// InvalidOperationException before the list is touched.
		/// </summary>
		public void SetPatterningMode(PatterningMode patterningMode)
		{
			xTInstrument.enParameterMillMode platformMode;

			switch (patterningMode)
			{
				case PatterningMode.Parallel:
					platformMode = xTInstrument.enParameterMillMode.enParameterMillMode_Parallel;
					break;
				case PatterningMode.Serial:
					platformMode = xTInstrument.enParameterMillMode.enParameterMillMode_Serial;
					break;
				default:
					throw new InvalidOperationException("Unsupported PatterningOrder");
			}

			serverPatternList.Mode.Value = platformMode;
		}

		public PatterningMode GetPatterningMode()
		{
			PatterningMode patterningOrder;
			// The platform value is cast to the mode enum; a value other than parallel or serial
			// throws InvalidOperationException.
			xTInstrument.enParameterMillMode platformMode = (xTInstrument.enParameterMillMode)serverPatternList.Mode.Value;

			switch (platformMode)
			{
				case xTInstrument.enParameterMillMode.enParameterMillMode_Parallel:
					patterningOrder = PatterningMode.Parallel;
					break;
				case xTInstrument.enParameterMillMode.enParameterMillMode_Serial:
					patterningOrder = PatterningMode.Serial;
					break;
				default:
					throw new InvalidOperationException("Unsupported PatterningOrder");
			}

			return patterningOrder;
		}

		/// <summary>
		/// Waits at most once: if the engine is neither idle nor running, it sleeps 100 ms and
		/// returns without checking again.
		/// </summary>
		void WaitForPatternsAddable()
		{
			if (isPatternAddable() == false)
			{
				    Sleeping.Sleep(100);
			}
		}

		/// <summary>
		/// Idle and running both count as ready to accept new patterns; any other state does not.
		/// </summary>
		private bool isPatternAddable()
		{
			var patterningState = serverPatternEngine.State;
			return patterningState == xTInstrument.enPatterningState.enPatterningState_idle || patterningState == xTInstrument.enPatterningState.enPatterningState_running;
		}
	}
}
