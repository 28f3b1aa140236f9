/*
 * Builds each microscope function group the first time its property is read, then keeps that
 * instance for the microscope object that owns this manager. Each getter holds its own lock and
 * checks its field. If the field is null, it creates the concrete group through SalLogger.Create,
 * using the shared configuration and the server connection's current session info, and stores the
 * result only when creation succeeds. Any failure is rethrown as SALFunctionGroupException and
 * leaves the field null, so the next read tries again. Some getters first read other getters to
 * get a dependency: AutoFunctions needs Imaging, Imaging needs Beams, Patterning needs
 * GasInjection and Beams, and SpecimenExchange needs Vacuum.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Microscope;

namespace Rendario.Applications.SAL.Microscope
{
#pragma warning disable 1591   

    /// <summary>
    /// class that holds the instances of the function groups.
    /// </summary>
    internal class FunctionGroupManager
    {
        /// <summary>
        /// Parent microscope, set once in the constructor. It is handed to groups through
        /// IFunctionGroup.Initialize, and it is passed to Patterning when Patterning is created.
        /// </summary>
        readonly IMicroscope microscopeParent;

        /// <summary>
        /// Cached group instances. Each stays null until its getter first finishes without an
        /// exception. No code in this class resets one, so every later read returns the same
        /// object. Each field is read and written only while its matching lock below is held.
        /// </summary>
        Rendario.Applications.SAL.AutoFunctions.IAutoFunctions autoFunctionsFunctionGroup;
        Rendario.Applications.SAL.Beams.IBeams beamsFunctionGroup;
        Rendario.Applications.SAL.GasInjection.IGasInjection gasInjectionFunctionGroup;
        Rendario.Applications.SAL.Imaging.IImaging imagingFunctionGroup;
        Rendario.Applications.SAL.Instrument.IInstrument instrumentFunctionGroup;
        Rendario.Applications.SAL.Patterning.IPatterning patterningFunctionGroup;
        Rendario.Applications.SAL.Positioning.IPositioning positioningFunctionGroup;
        Rendario.Applications.SAL.NavigationDevices.INavigationDevices navigationDevicesFunctionGroup;
        Rendario.Applications.SAL.ImagingDevices.IImagingDevices imagingDevicesFunctionGroup;
        Rendario.Applications.SAL.Vacuum.IVacuum vacuumFunctionGroup;
        Rendario.Applications.SAL.InstrumentServices.IInstrumentServices instrumentServicesFunctionGroup;
        Rendario.Applications.SAL.SpecimenExchange.ISpecimenExchange specimenExchangeFunctionGroup;
        Rendario.Applications.SAL.RetractableDevices.IRetractableDevices retractableDevicesFunctionGroup;
        Rendario.Applications.SAL.OptionalDevices.IOptionalDevices optionalDevicesFunctionGroup;
        /// <summary>
        /// Holds the group exposed as SpecimenCurrent, whose concrete type comes from the Beams
        /// namespace.
        /// </summary>
        ISpecimenCurrent specimenCurrentFunctionGroup;
        Rendario.Applications.SAL.Alignments.IAlignments alignmentsFunctionGroup;
        Rendario.Applications.SAL.ExtendedControl.IExtendedControl extendedControlFunctionGroup;

        /// <summary>
        /// Shared configuration, passed unchanged as the first argument to every SalLogger.Create
        /// call.
        /// </summary>
        Rendario.Applications.SAL.Infrastructure.ISALConfiguration configuration;
        /// <summary>
        /// Only its SessionInfo is used. That value is read at the moment each group is created,
        /// not here in the constructor, so a group created later gets the session info current at
        /// that time.
        /// </summary>
        ServerConnection serverConnection;

        // object to use for locking the function group creation.
        readonly object autoFunctionsFunctionGroupLock = new object();
        /// <summary>
        /// There is one lock per group, so creating a group blocks only readers of that group and
        /// of the groups it pulls in. A getter that needs a dependency keeps its own lock while it
        /// takes the dependency's lock. In this class that order always runs from the dependent
        /// group to its dependency: AutoFunctions then Imaging then Beams, Patterning then
        /// GasInjection or Beams, and SpecimenExchange then Vacuum. No getter here takes them in
        /// the reverse order.
        /// </summary>
        readonly object beamsFunctionGroupLock = new object();
        readonly object gasInjectionFunctionGroupLock = new object();
        readonly object imagingFunctionGroupLock = new object();
        readonly object instrumentFunctionGroupLock = new object();
        readonly object patterningFunctionGroupLock = new object();
        readonly object positioningFunctionGroupLock = new object();
        readonly object navigationDevicesFunctionGroupLock = new object();
        readonly object imagingDevicesFunctionGroupLock = new object();
        readonly object vacuumFunctionGroupLock = new object();
        readonly object instrumentServicesFunctionGroupLock = new object();
        readonly object specimenExchangeFunctionGroupLock = new object();
        readonly object retractableDevicesFunctionGroupLock = new object();
        readonly object optionalDevicesFunctionGroupLock = new object();
        /// <summary>
        /// Guards specimenCurrentFunctionGroup in the SpecimenCurrent getter.
        /// </summary>
        readonly object specimentCurrentFunctionGroupLock = new object();
        readonly object alignmentsFunctionGroupLock = new object();
        readonly object extendedControlFunctionGroupLock = new object();

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="configuration">configuration passed to the function groups.</param>
        /// <param name="serverConnection">server connection object reference.</param>
        /// <param name="microscope">reference to microscope instance for parent injection.</param>
        public FunctionGroupManager(Rendario.Applications.SAL.Infrastructure.ISALConfiguration configuration, ServerConnection serverConnection, IMicroscope microscope) 
        {
            // None of the arguments is checked here. A null serverConnection only shows up on the
            // first group read. There, the NullReferenceException from reading SessionInfo is
            // thrown inside the try, caught, and wrapped in that group's
            // SALFunctionGroupException.
            this.configuration = configuration;
            this.serverConnection = serverConnection;
            // Stored for later use only: InitializeFunctionGroup passes it to groups, and the
            // Patterning getter passes it to Create.
            this.microscopeParent = microscope;
        }

        /// <summary>
        /// Groups that do not implement IFunctionGroup, or a null argument, are skipped without
        /// error. SpecimenCurrent, Beams and NavigationDevices pass their new instance through here.
        /// </summary>
        private void InitializeFunctionGroup(object functiongroup)
        {
            // The as cast gives null both for a null argument and for an object that does not
            // implement IFunctionGroup, so the single null check below covers both cases.
            var fg = functiongroup as Rendario.Applications.SAL.Infrastructure.IFunctionGroup;
            if (fg != null)
            {
                // This runs before the caller stores the instance. If Initialize throws, the
                // exception reaches the caller's catch block, the half-built instance is dropped,
                // and the next property read creates a new one.
                fg.Initialize(this.microscopeParent);
            }
        }

        /// <summary>
        /// returns the specimentCurrentFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public ISpecimenCurrent SpecimenCurrent
        {
            get
            {
                // The lock is held through creation and initialization. So when two threads read
                // at the same time, only one builds the group; the other waits, then finds the
                // field set and returns the same instance.
                lock (specimentCurrentFunctionGroupLock)
                {
                    // A null field means either the group has never been read or every earlier
                    // attempt to create it threw.
                    if (this.specimenCurrentFunctionGroup == null)
                    {
                        ISpecimenCurrent specimenCurrent = null;

                        try
                        {
                            // The concrete type comes from the Beams namespace, but callers only
                            // ever see it through ISpecimenCurrent.
                            specimenCurrent = SalLogger.Create<Rendario.Applications.SAL.Beams.SpecimenCurrentFunctionGroup, ISpecimenCurrent>(configuration, this.serverConnection.SessionInfo);
                            // SpecimenCurrent is one of three groups, together with Beams and
                            // NavigationDevices, that receive the parent microscope through
                            // Initialize before being cached.
                            InitializeFunctionGroup(specimenCurrent);
                        }
                        catch (Exception e)
                        {
                            // Wraps any failure with the group's name, whether it came from
                            // Create, from reading SessionInfo or from Initialize. The field is
                            // left unset.
                            throw new SALFunctionGroupException("Cannot create function group 'Specimen Current'", e);
                        }
                        // Assigned only after both Create and Initialize have returned, so a
                        // cached SpecimenCurrent has always been through Initialize.
                        this.specimenCurrentFunctionGroup = specimenCurrent;
                    }
                    return this.specimenCurrentFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the AutoFunctionsFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.AutoFunctions.IAutoFunctions AutoFunctions
        {
            get
            {
                lock (autoFunctionsFunctionGroupLock)
                {
                    // If Imaging or Beams is already cached, only the AutoFunctions instance is
                    // created on this pass.
                    if (this.autoFunctionsFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.AutoFunctions.IAutoFunctions autoFn = null;

                        try
                        {
                            // this call will invoke the other function group which will create that instance (if needed)
                            var imaging = this.Imaging;
                            // Imaging is read just above while this getter's lock is held, and
                            // that read may in turn create Beams. The Imaging instance is passed
                            // to Create as the third argument. For example, if Beams creation
                            // throws on the first AutoFunctions read, the caller gets the
                            // AutoFunctions exception. Its inner exception is the Imaging
                            // exception, and the inner exception of that is the Beams exception.
                            autoFn = SalLogger.Create<Rendario.Applications.SAL.AutoFunctions.AutoFunctionsFunctionGroup, Rendario.Applications.SAL.AutoFunctions.IAutoFunctions>(configuration, this.serverConnection.SessionInfo, imaging);
                        }
                       catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'AutoFunctions'", e);
                        }

                        // Stored only when Imaging and AutoFunctions were both obtained. A failure
                        // in either leaves this field null, while an Imaging instance that was
                        // created successfully stays cached in its own field.
                        this.autoFunctionsFunctionGroup = autoFn;
                    }
                    return autoFunctionsFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the Beams member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Beams.IBeams Beams
        {
            get
            {
                lock (beamsFunctionGroupLock)
                {
                    // Beams sits at the bottom of the dependency chain: Imaging, and through
                    // Imaging also AutoFunctions, read it, and so does Patterning.
                    if (this.beamsFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Beams.IBeams beams = null;

                        try
                        {
                            beams = SalLogger.Create<Rendario.Applications.SAL.Beams.BeamsFunctionGroup, Rendario.Applications.SAL.Beams.IBeams>(configuration, this.serverConnection.SessionInfo);
                            // Initialize runs before the assignment below, so Imaging and
                            // Patterning never receive a Beams instance that skipped it.
                            InitializeFunctionGroup(beams);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Beams'", e);
                        }
                        // Once set, every dependent getter shares this single Beams instance
                        // instead of making its own.
                        this.beamsFunctionGroup = beams;
                    }
                    return this.beamsFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the GasInjectionFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.GasInjection.IGasInjection GasInjection
        {
            get
            {
                lock (gasInjectionFunctionGroupLock)
                {
                    if (this.gasInjectionFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.GasInjection.IGasInjection gasInjection = null;

					        try
                        {
							// Only configuration and session info are passed to Create, and
							// Initialize is not called, so the parent microscope is never given to
							// this group here.
							gasInjection = SalLogger.Create<Rendario.Applications.SAL.GasInjection.GasInjectionFunctionGroup, Rendario.Applications.SAL.GasInjection.IGasInjection>(configuration, this.serverConnection.SessionInfo);
					
					        }
					        catch (Exception e)
                        {
                            // Reading Patterning for the first time can also raise this exception,
                            // wrapped inside the Patterning exception.
                            throw new SALFunctionGroupException("Cannot create function group 'GasInjection'", e);
                        }

                        this.gasInjectionFunctionGroup = gasInjection;
                    }
                    return this.gasInjectionFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the ImagingFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Imaging.IImaging Imaging
        {
            get
            {
                lock (imagingFunctionGroupLock)
                {
                    // Apart from a direct read, this also runs when AutoFunctions is first read.
                    if (this.imagingFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Imaging.IImaging imaging = null;
                        try
                        {
                            // this call will invoke the other function group which will create that instance (if needed)
                            var beams = this.Beams;

                            // Beams was fetched under the Imaging lock just above and is passed to
                            // Create, so Imaging is built on the same Beams instance that the
                            // Beams property returns.
                            imaging = SalLogger.Create<Rendario.Applications.SAL.Imaging.ImagingFunctionGroup, Rendario.Applications.SAL.Imaging.IImaging>
                                (configuration, this.serverConnection.SessionInfo, beams);
                        }
                        catch (Exception e)
                        {
                            // A Beams failure arrives here already wrapped as a Beams
                            // SALFunctionGroupException and gets a second layer of wrapping with
                            // the Imaging message.
                            throw new SALFunctionGroupException("Cannot create function group 'Imaging'", e);
                        }
                        this.imagingFunctionGroup = imaging;
                    }
                    return imagingFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the InstrumentFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Instrument.IInstrument Instrument
        {
            get
            {
                lock (instrumentFunctionGroupLock)
                {
                    if (this.instrumentFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Instrument.IInstrument instrument = null;
                        try
                        {
                            // Created from configuration and session info only; it does not depend
                            // on any other group in this class.
                            instrument = SalLogger.Create<Rendario.Applications.SAL.Instrument.InstrumentFunctionGroup, Rendario.Applications.SAL.Instrument.IInstrument>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Instrument'", e);
                        }
                        this.instrumentFunctionGroup = instrument;
                    }
                    return instrumentFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the PatterningFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Patterning.IPatterning Patterning
        {
            get
            {
                lock (patterningFunctionGroupLock)
                {
                    if (this.patterningFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Patterning.IPatterning pattern = null;
                        try
                        {
                            // this call will invoke the other function group which will create that instance (if needed)
                            var gis = this.GasInjection;
                            // Reading GasInjection and then Beams makes sure both groups exist and
                            // are cached before Patterning is built. If either one fails,
                            // Patterning is not created and its field stays null.
                            var beams = this.Beams;

                            // Create receives the parent microscope as its third argument, not the
                            // GasInjection or Beams instances fetched above.
                            pattern = SalLogger.Create<Rendario.Applications.SAL.Patterning.PatterningFunctionGroup, Rendario.Applications.SAL.Patterning.IPatterning> 
                                (configuration, this.serverConnection.SessionInfo, this.microscopeParent);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Patterning'", e);
                        }
                        this.patterningFunctionGroup = pattern;
                    }
                    return patterningFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the NavigationDevices member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.NavigationDevices.INavigationDevices NavigationDevices
        {
            get
            {
                lock (navigationDevicesFunctionGroupLock)
                {
                    if (this.navigationDevicesFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.NavigationDevices.INavigationDevices navigationDevices = null;

                        try
                        {
							// The concrete class passed as the first type argument is
							// NavigationDevices itself, with INavigationDevices as the type
							// callers see.
							navigationDevices = SalLogger.Create<Rendario.Applications.SAL.NavigationDevices.NavigationDevices, Rendario.Applications.SAL.NavigationDevices.INavigationDevices>
								(configuration, this.serverConnection.SessionInfo);
							// Initialize gets the parent microscope before the instance is cached,
							// as it does for Beams and SpecimenCurrent.
							InitializeFunctionGroup(navigationDevices);
						}
						catch (Exception e)
						{
							throw new SALFunctionGroupException("Cannot create function group 'Navigation Positioning'", e);
						}

						// Reached only when both Create and Initialize completed without throwing.
						this.navigationDevicesFunctionGroup = navigationDevices;
					}
					return this.navigationDevicesFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the ImagingDevicesFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.ImagingDevices.IImagingDevices ImagingDevices
        {
            get
            {
                lock (imagingDevicesFunctionGroupLock)
                {
                    if (this.imagingDevicesFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.ImagingDevices.IImagingDevices imagingDevices = null;

                        try
                        {
							// Created from configuration and session info only, with no Initialize
							// call and no dependency on other groups.
							imagingDevices = SalLogger.Create<Rendario.Applications.SAL.ImagingDevices.ImagingDevicesFunctionGroup, Rendario.Applications.SAL.ImagingDevices.IImagingDevices>
								(configuration, this.serverConnection.SessionInfo);
						}
						catch (Exception e)
						{
							throw new SALFunctionGroupException("Cannot create function group 'Imaging Devices'", e);
						}

						this.imagingDevicesFunctionGroup = imagingDevices;
					}
					return this.imagingDevicesFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the PositioningFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Positioning.IPositioning Positioning
        {
            get
            {
                lock (positioningFunctionGroupLock)
                {
                    if (this.positioningFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Positioning.IPositioning positioning = null;

                        try
                        {
							// The first type argument is the concrete class that will be built,
							// here PositioningFunctionGroupCapProbe. To use a different
							// IPositioning implementation, this type argument is what has to
							// change.
							positioning = SalLogger.Create<Rendario.Applications.SAL.Positioning.PositioningFunctionGroupCapProbe, Rendario.Applications.SAL.Positioning.IPositioning>
								(configuration, this.serverConnection.SessionInfo);
					}
					catch (Exception e)
					{
						throw new SALFunctionGroupException("Cannot create function group 'Positioning'", e);
					}

					// A null returned by Create would be stored as null, so the next read would
					// call Create again.
					this.positioningFunctionGroup = positioning;
				}
				return this.positioningFunctionGroup;
			}
            }
        }


        /// <summary>
        /// returns the Vacuum member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Vacuum.IVacuum Vacuum
        {
            get
            {
                lock (vacuumFunctionGroupLock)
                {
                    // Apart from a direct read, this also runs when SpecimenExchange is first
                    // read.
                    if (this.vacuumFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Vacuum.IVacuum vacuum = null;

                        try
                        {
                            // Created from configuration and session info only.
                            vacuum = SalLogger.Create<Rendario.Applications.SAL.Vacuum.VacuumFunctionGroup, Rendario.Applications.SAL.Vacuum.IVacuum>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Vacuum'", e);
                        }

                        // Once set, this is also the Vacuum instance that SpecimenExchange
                        // receives at creation.
                        this.vacuumFunctionGroup = vacuum;
                    }
                    return this.vacuumFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the InstrumentServicesFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.InstrumentServices.IInstrumentServices InstrumentServices
        {
            get
            {
                lock (instrumentServicesFunctionGroupLock)
                {
                    if (this.instrumentServicesFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.InstrumentServices.IInstrumentServices instrumentServices = null;

                        try
                        {
                            // Created from configuration and session info only, with no Initialize
                            // call.
                            instrumentServices = SalLogger.Create<Rendario.Applications.SAL.InstrumentServices.InstrumentServiceFunctionGroup, Rendario.Applications.SAL.InstrumentServices.IInstrumentServices>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Instrument'", e);
                        }

                        this.instrumentServicesFunctionGroup = instrumentServices;
                    }
                    return this.instrumentServicesFunctionGroup;
                }
            }
        }





        /// <summary>
        /// returns the SpecimenExchangeFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.SpecimenExchange.ISpecimenExchange SpecimenExchange
        {
            get
            {
                lock (specimenExchangeFunctionGroupLock)
                {
                    if (this.specimenExchangeFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.SpecimenExchange.ISpecimenExchange specimenExchange = null;
                        try
                        {

                            // this.Vacuum is evaluated as an argument inside the try, so Vacuum is
                            // created first while the SpecimenExchange lock is held. A Vacuum
                            // failure then reaches the caller wrapped as a SpecimenExchange
                            // failure.
                            specimenExchange = SalLogger.Create<Rendario.Applications.SAL.SpecimenExchange.SpecimenExchangeFunctionGroup, 
                                Rendario.Applications.SAL.SpecimenExchange.ISpecimenExchange>(configuration, this.serverConnection.SessionInfo, this.Vacuum);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'SpecimenExchange'", e);
                        }
                        // Stored only when Vacuum and SpecimenExchange were both obtained. A
                        // Vacuum instance created on this pass stays cached even if
                        // SpecimenExchange creation then throws.
                        this.specimenExchangeFunctionGroup = specimenExchange;
                    }
                    return this.specimenExchangeFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the RetractableDevicesFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.RetractableDevices.IRetractableDevices RetractableDevices
        {
            get
            {
                lock (retractableDevicesFunctionGroupLock)
                {
                    if (this.retractableDevicesFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.RetractableDevices.IRetractableDevices retractableDevices = null;
                        try
                        {
                            // Created from configuration and session info only. It has no
                            // dependencies, so only its own lock is taken.
                            retractableDevices = SalLogger.Create<Rendario.Applications.SAL.RetractableDevices.RetractableDevicesFunctionGroup, Rendario.Applications.SAL.RetractableDevices.IRetractableDevices>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'RetractableDevices'", e);
                        }
                        // Stored only when Create returned without an exception.
                        this.retractableDevicesFunctionGroup = retractableDevices;
                    }
                    return this.retractableDevicesFunctionGroup;
                }
            }
        }


        /// <summary>
        /// returns the OptionalDevices member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.OptionalDevices.IOptionalDevices OptionalDevices
        {
            get
            {
                lock (optionalDevicesFunctionGroupLock)
                {
                    if (this.optionalDevicesFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.OptionalDevices.IOptionalDevices optionalDevices = null;
                        try
                        {
                            // Created from configuration and session info only, with no Initialize
                            // call.
                            optionalDevices = SalLogger.Create<Rendario.Applications.SAL.OptionalDevices.OptionalDevicesFunctionGroup, Rendario.Applications.SAL.OptionalDevices.IOptionalDevices>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'OptionalDevices'", e);
                        }
                        // Stored only when Create returned without an exception; after a failure,
                        // the next read tries again.
                        this.optionalDevicesFunctionGroup = optionalDevices;
                    }
                    return this.optionalDevicesFunctionGroup;
                }
            }
        }

        /// <summary>
        /// returns the AlignmentsFunctionGroup member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.Alignments.IAlignments Alignments
        {
            get
            {
                lock (alignmentsFunctionGroupLock)
                {
                    if (this.alignmentsFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.Alignments.IAlignments alignments = null;
                        try
                        {
                            // Created from configuration and session info only, with no dependency
                            // on other groups.
                            alignments = SalLogger.Create<Rendario.Applications.SAL.Alignments.AlignmentsFunctionGroup, Rendario.Applications.SAL.Alignments.IAlignments>
                                (configuration, this.serverConnection.SessionInfo);
                        }
                        catch (Exception e)
                        {
                            throw new SALFunctionGroupException("Cannot create function group 'Alignments'", e);
                        }
                        // Stored only when Create returned without an exception.
                        this.alignmentsFunctionGroup = alignments;
                    }
                    return this.alignmentsFunctionGroup;
                }
            }
        }

        /// <summary>
        /// returns the ExtendedControl group member
        /// if first reference create the instance.
        /// </summary>
        public Rendario.Applications.SAL.ExtendedControl.IExtendedControl ExtendedControl
        {
            get
            {
                lock (extendedControlFunctionGroupLock)
                {
                    if (this.extendedControlFunctionGroup == null)
                    {
                        Rendario.Applications.SAL.ExtendedControl.IExtendedControl extendedControlFG = null;
                        try
                        {
                            // The concrete type is ExtendedControlGroup. It is created from
                            // configuration and session info only, without Initialize.
                            extendedControlFG = SalLogger.Create<Rendario.Applications.SAL.ExtendedControl.ExtendedControlGroup, Rendario.Applications.SAL.ExtendedControl.IExtendedControl>
                                (configuration, this.serverConnection.SessionInfo); 
                        }
                        catch (Exception e)
                        {
                            // Like every getter here, this wraps any creation error with the
                            // group's display name and keeps the original as the inner exception.
                            throw new SALFunctionGroupException("Cannot create function group 'Extended Control'", e);
                        }
                        this.extendedControlFunctionGroup = extendedControlFG;
                    }
                    // Returned while the lock is still held, so a thread that waited on the lock
                    // sees the instance stored by the thread that created it.
                    return this.extendedControlFunctionGroup;
                }
            }
        }
    }
#pragma warning restore 1591

}
