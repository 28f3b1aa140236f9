/*
 * Converts an instrument's COM memento, a tree of named items tagged with units, into two results:
 * a .NET Memento copy of that tree and a quantified metadata object whose fields are filled from
 * specific item paths. CreateMementoFromCom skips the sections of other beams (chosen by
 * GetIgnoredBeams) and recurses through CreateDotNetMementoCollection. That method passes each
 * valid leaf to CreateDotNetMementoCollectionHelper, which copies the leaf and matches its dotted
 * path against known keys. FillInDetectors then rebuilds the detector entries from the Detectors
 * section. GetCurrentMemento wraps all of this: it overlays live microscope readings and grab
 * settings, recomputes scan area, field of view and pixel size, adds uppercase X/Y copies through
 * RepairMemento, and exports the COM memento as a string. The static detectorTypeTranslator is
 * built once by the static constructor and renames detector sections during the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using IBeam = Rendario.Applications.SAL.Beams.IBeam;
using IMemento = Rendario.XT.Instrument.gen.IMemento;
using IMementoSection = Rendario.XT.Instrument.gen.IMementoSection;
using Point = System.Windows.Point;
using DetectorType = Rendario.Applications.SAL.DetectorType;
using IElectronBeam = Rendario.Applications.SAL.Beams.IElectronBeam;
using IInfraredBeam = Rendario.Applications.SAL.Beams.IInfraredBeam;
using IIonBeam = Rendario.Applications.SAL.IIonBeam;
using VacuumMode = Rendario.Common.Metadata.VacuumMode;

namespace Rendario.Imaging
{
    /// <summary>
    /// Only static members are declared here. The detector name table is built once per process by
    /// the static constructor, and every call reads that same table.
    /// </summary>
    [Serializable]
    public class MementoHelper
    {
        /// <summary>
        /// Filled only by InitializeTranslator during static construction and only read afterwards.
        /// CreateDotNetMementoCollection looks up every nested section name in it. A section whose
        /// name is a key is stored in the .NET tree under the mapped value instead of its COM name.
        /// </summary>
        private static Dictionary<string, string> detectorTypeTranslator;

        /// <summary>
        /// Get the list of beams that should not be included in the Memento for your particular beam type.
        /// </summary>
        /// <param name="beamType">Beam type of snapshot requester</param>
        /// <returns>list of memento items that should not be in snapshot metadata</returns>
        public static List<string> GetIgnoredBeams(BeamType beamType)
        {
            // The returned names are lowercase because CreateMementoFromCom compares them with
            // ToLower() of each top-level item name. Only top-level sections are affected.
            // Example: EBeam gives ibeam, obeam, irbeam and pbeam, so an "EBeam" section is kept
            // and an "IBeam" section is dropped before any of its items are copied or interpreted.
            switch (beamType)
            {
                case BeamType.EBeam:
                    return new List<string> { "ibeam", "obeam", "irbeam", "pbeam" };
                case BeamType.IBeam:
                    return new List<string> { "ebeam", "obeam", "irbeam", "pbeam" };
                case BeamType.IRBeam:
                    return new List<string> { "ebeam", "ibeam", "obeam", "pbeam" };
                case BeamType.OBeam:
                    return new List<string> { "ebeam", "ibeam", "irbeam", "pbeam" };
                case BeamType.PBeam:
                    return new List<string> { "ebeam", "ibeam", "obeam", "irbeam" };
                // Every beam section is excluded, so metadata can come only from non-beam sections
                // such as View, System, Chamber or Detectors.
                case BeamType.All:
                    return new List<string> { "ebeam", "ibeam", "obeam", "irbeam", "pbeam" };
                // Any other enum value yields an empty list, so every beam section survives.
                // Sections shared by several beams then write the same metadata fields, and
                // whichever section is walked last wins.
                default:
                    return new List<string>();
            }
        }

        public static string BeamNameFromType(BeamType type)
        {
            // Returns the section key exactly as spelled in the memento. RepairMemento and
            // GetCurrentMemento use it to index memento.Items, so the casing here must match the
            // COM section names.
            switch (type)
            {
                case BeamType.EBeam:
                    return "EBeam";
                case BeamType.IBeam:
                    return "IBeam";
                case BeamType.IRBeam:
                    return "IRBeam";
                case BeamType.OBeam:
                    return "OBeam";
                case BeamType.PBeam:
                    return "PBeam";
                // BeamType.All and any unlisted value throw here. RepairMemento calls this method
                // before its try block, so this ArgumentException is not absorbed by its
                // KeyNotFoundException handler and reaches the caller.
                default:
                    throw new ArgumentException("Unknown beam type given to BeamNameFromType(): " + type, "type");
            }
        }

        /// <summary>
        /// Creates the memento from the common com collection of all mementoitems for an image.
        /// This is the main workhorse for creating metadata in general.
        /// </summary>
        public static IMetadataQuantified CreateMementoFromCom(IMementoItems comCollection, BeamType beamType, out Memento memento)
        {
            // ignored beams list
            List<string> ignoredBeams = GetIgnoredBeams(beamType);

            // machine name is use for resolve the tags redirection
            MetadataQuantified metadata = new MetadataQuantified();

            // These defaults are kept when the lookup below throws. For example, GetEntryAssembly
            // can return null when the process was started from unmanaged code, and the resulting
            // exception is caught and logged.
            string acquisitionServer = "xT";
            string acquisitionServerVersion = "0";
            try
            {
                System.Reflection.AssemblyName accessorName = System.Reflection.Assembly.GetEntryAssembly().GetName();
                acquisitionServer = accessorName.Name;
                acquisitionServerVersion = accessorName.Version.ToString();
            }
            catch (Exception ex)
            {
                SalLogger.LogError("Failed to get Assembly info for memento:\n" + ex);
            }


            // A new Guid is generated on each call, so two metadata objects built from an
            // identical instrument state still carry different identifiers.
            metadata.Core = new CoreQuantified(Guid.NewGuid(), acquisitionServer, acquisitionServerVersion);
            metadata.Instrument = new InstrumentQuantified("RENDARIO Company", string.Empty, Environment.MachineName);
            metadata.Acquisition = new AcquisitionQuantified(DateTime.Now);
            // All five stage components are seeded with NaN because the stage cases in
            // CreateDotNetMementoCollectionHelper rebuild the position from its current parts and
            // read Tilt.Value. The seed guarantees Tilt has a value, and any component with no
            // matching item stays NaN.
            metadata.StageSettings.StagePosition = new StagePositionQuantified(
                new Length(double.NaN),// xT can return NaNs, no metadata means missing x
                new Length(double.NaN),// xT can return NaNs, no metadata means missing y
                new Length(double.NaN),// xT can return NaNs, no metadata means missing z 
                new Angle(double.NaN), // xT can return NaNs, no metadata means missing rotation 
                new TiltQuantified(new Angle(double.NaN), new Angle(double.NaN))); // xT can return NaNs, no metadata means missing tilt

            // This single detector is added before the walk. The helper writes into the last entry
            // of metadata.Detectors, so during the walk it always writes to this object, until
            // FillInDetectors possibly clears the list.
            ScanningDetectorQuantified detector = new ScanningDetectorQuantified();
            metadata.Detectors.Add(detector);

            // BinaryResult must exist before the walk, because the view.filtertype,
            // view.filtercount, pixel size, gamma and detector type cases assign into it.
            metadata.BinaryResult = new BinaryResultQuantified(AcquisitionUnit.Pixel, CompositionType.Monochromatic, string.Empty);

            MementoItemCollection mementoItemCollection = new MementoItemCollection();
            // Leaf items at this top level are copied but never passed to the helper, so their
            // paths are not interpreted. Only items nested inside sections feed the metadata
            // switch. The Valid check is also applied only at the nested levels.
            foreach (IMementoItem currentMementoItem in comCollection)
            {
                // The name is lowercased before comparison, so "EBeam", "ebeam" and "EBEAM" are
                // all treated alike.
                if (ignoredBeams.Contains(currentMementoItem.Name.ToLower()))
                {
                    continue;
                }
                if (currentMementoItem.Unit == enMementoItemUnit.kMementoUnitCollection)
                {
                    // The new empty section is filled recursively and stored under the COM name
                    // unchanged. The detector translator is applied only to nested sections, not
                    // to these top-level ones.
                    MementoItemSection collection = new MementoItemSection();
                    mementoItemCollection.AddSection(currentMementoItem.Name, CreateDotNetMementoCollection(collection, metadata, (IMementoSection)currentMementoItem.Value));
                }
                else
                {
                    //memento has a string keywords that indicate the unit of the items value
                    //we can convert this with warnings.
                    MementoItemUnit unit = TryConvert(currentMementoItem.Unit);
                    // The item's COM value is stored as is. Only its unit is translated, and
                    // TryConvert throws for a unit it cannot map.
                    mementoItemCollection.AddItem(currentMementoItem.Name, unit, currentMementoItem.Value);
                }
            }
            // The Memento wraps the collection built above and is handed back through the out
            // parameter. GetCurrentMemento later edits values inside it and calls RepairMemento on
            // it.
            memento = new Memento(mementoItemCollection);
            // make sure our instrument object will not be garbage collected until here
            GC.KeepAlive(comCollection);

            // there was a bug with the detectors being lost, going to explicitly put them back in
            FillInDetectors(memento, metadata, detector);

            // The detector list in this result may already have been replaced by FillInDetectors
            // with one entry per mixer input.
            return metadata;
        }

        /// <summary>
        /// For each of the Resolution, Stigmator, Shift, Position and SourceTilt subsections
        /// present in the beam section, the existing lowercase x/y (and z for Position) values are
        /// copied into new uppercase X/Y(/Z) items. Afterwards both spellings exist in the .NET
        /// memento. Resolution, Stigmator and SourceTilt get the integer unit; Shift and Position
        /// get double. The value objects themselves are passed through unchanged.
        /// </summary>
        public static void RepairMemento(Memento memento, BeamType beamType)
        {
            // This call sits outside the try block, so an unknown beam type surfaces as an
            // ArgumentException to the caller.
            string beamName = BeamNameFromType(beamType);
            try
            {
                // A missing beam section or a missing lowercase key throws KeyNotFoundException,
                // which is logged below. The blocks are ordered, so a failure in one leaves the
                // earlier blocks' additions in place and skips all later blocks.
                if (((MementoItemSection)(memento.Items[beamName].Value)).ContainsKey("Resolution"))
                {
                    // Example: Resolution holding x=1536 and y=1024 gains X=1536 and Y=1024
                    // alongside the original items.
                    object resx = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Resolution"].Value)["x"].Value;
                    object resy = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Resolution"].Value)["y"].Value;
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Resolution"].Value).AddItem("X", MementoItemUnit.kMementoUnitInteger, resx);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Resolution"].Value).AddItem("Y", MementoItemUnit.kMementoUnitInteger, resy);
                }
                // Stigmator is checked only after Resolution, so a Resolution section without "x"
                // or "y" prevents this block and all following ones from running.
                if (((MementoItemSection)(memento.Items[beamName].Value)).ContainsKey("Stigmator"))
                {
                    object stix = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Stigmator"].Value)["x"].Value;
                    object stiy = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Stigmator"].Value)["y"].Value;
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Stigmator"].Value).AddItem("X", MementoItemUnit.kMementoUnitInteger, stix);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Stigmator"].Value).AddItem("Y", MementoItemUnit.kMementoUnitInteger, stiy);
                }
                // Shift copies are tagged as double, unlike the Resolution and Stigmator copies
                // above.
                if (((MementoItemSection)(memento.Items[beamName].Value)).ContainsKey("Shift"))
                {
                    object shiftx = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Shift"].Value)["x"].Value;
                    object shifty = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Shift"].Value)["y"].Value;
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Shift"].Value).AddItem("X", MementoItemUnit.kMementoUnitDouble, shiftx);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Shift"].Value).AddItem("Y", MementoItemUnit.kMementoUnitDouble, shifty);
                }
                // Position is the only section handled with a third component. A Position section
                // lacking "z" throws after X and Y were read but before anything is added.
                if (((MementoItemSection)(memento.Items[beamName].Value)).ContainsKey("Position"))
                {
                    object posx = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value)["x"].Value;
                    object posy = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value)["y"].Value;
                    object posz = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value)["z"].Value;
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value).AddItem("X", MementoItemUnit.kMementoUnitDouble, posx);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value).AddItem("Y", MementoItemUnit.kMementoUnitDouble, posy);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["Position"].Value).AddItem("Z", MementoItemUnit.kMementoUnitDouble, posz);
                }
                // SourceTilt is the last block, so it runs only if every earlier present section
                // had its lowercase keys.
                if (((MementoItemSection)(memento.Items[beamName].Value)).ContainsKey("SourceTilt"))
                {
                    object tiltx = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["SourceTilt"].Value)["x"].Value;
                    object tilty = ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["SourceTilt"].Value)["y"].Value;
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["SourceTilt"].Value).AddItem("X", MementoItemUnit.kMementoUnitInteger, tiltx);
                    ((MementoItemSection)((MementoItemSection)(memento.Items[beamName].Value))["SourceTilt"].Value).AddItem("Y", MementoItemUnit.kMementoUnitInteger, tilty);
                }
            }
            catch (KeyNotFoundException ex)
            {
                // Logged at normal level rather than as an error. The method then returns with a
                // partial set of uppercase copies.
                SalLogger.Log("Failed to retrieve image settings:\n" + ex);
                return;
            }
        }

        /// <summary>
        /// Helper method to avoid duplicating code between a MementoItemUnit and MementoItemSection (IMementoItem and IMementoSection in XTCOM)
        /// </summary>
        private static void CreateDotNetMementoCollectionHelper(MementoItemSection coll, MetadataQuantified metadata, IMementoItem mItem)
        {
            // The leaf is copied into the .NET section before the switch runs. If a cast in the
            // switch then throws, the item is already stored, and the exception is caught and
            // logged per item in CreateDotNetMementoCollection.
            MementoItemUnit unit = TryConvert(mItem.Unit);
            coll.AddItem(mItem.Name, unit, mItem.Value);
            // The path is lowercased, so every case label below is written in lowercase. Example:
            // an item "x" under "SourceTilt" under "EBeam" becomes "ebeam.sourcetilt.x".
            string mItemPath = GetMementoPath(mItem).ToLower();

            // CreateMementoFromCom adds a detector before starting the walk, so the list is
            // non-empty here and the last entry is that detector.
            ScanningDetectorQuantified detector = (ScanningDetectorQuantified)metadata.Detectors[metadata.Detectors.Count - 1];

            // Paths that match no case are only copied. The casts below unbox exactly, so a value
            // boxed as another type (for example an int where double is expected) throws
            // InvalidCastException, and that single item's interpretation is skipped.
            switch (mItemPath)
            {
                #region acquisition
                // Plain string and DateTime fields are assigned directly. A later duplicate path
                // overwrites an earlier one.
                case "view.username": metadata.Core.UserID = (string)mItem.Value; break;
                case "system.acquisitionsoftware": metadata.Instrument.AcquisitionServer = (string)mItem.Value; break;
                case "system.acquisitionsoftwareversion": metadata.Instrument.AcquisitionServerVersion = (string)mItem.Value; break;
                case "system.instrumentserver":// Versa or OXInstrum source
                    metadata.Instrument.ControlSoftware = (string)mItem.Value;
                    break;
                case "system.instrumentserverversion":// Versa or OXInstrum source
                    metadata.Instrument.ControlSoftwareVersion = (string)mItem.Value;
                    break;
                case "system.type": metadata.Instrument.InstrumentClass = (string)mItem.Value; break;
                case "system.systemtype": metadata.Instrument.InstrumentModel = (string)mItem.Value; break;
                case "system.dnumber": metadata.Instrument.InstrumentID = (string)mItem.Value; break;
                case "view.date": metadata.Acquisition.AcquisitionDatetime = (DateTime)mItem.Value; break;
                // Spaces are removed and parsing ignores case, so "E Beam" parses to
                // BeamType.EBeam. On failure the return leaves the helper; the item was already
                // copied and nothing follows the switch, so it behaves the same as break.
                case "view.activebeam":
                    BeamType beamType;
                    if (Enum.TryParse(((string)mItem.Value).Replace(" ", string.Empty), true, out beamType))
                    { metadata.Acquisition.BeamType = beamType; }
                    else
                    { return; }// if we couldn't convert to enum, return stopping interpretation of this beam
                    break;
                case "ebeam.source":
                case "ibeam.source":
                    // Same normalisation as the active beam: spaces are stripped and case is
                    // ignored before parsing into SourceType.
                    SourceType sourceType;
                    if (Enum.TryParse(((string)mItem.Value).Replace(" ", string.Empty), true, out sourceType))
                    { metadata.Acquisition.SourceType = sourceType; }
                    else
                    { return; }// if we couldn't convert to enum, return stopping interpretation of this beam
                    break;
                // Both beams' condensor optics strings are written to the same ColumnType field.
                case "ebeam.condensoroptics":
                case "ibeam.condensoroptics":
                    metadata.Acquisition.ColumnType = (string)mItem.Value; break;
                #endregion acquisition
                #region optics
                // The x and y of the gun tilt arrive as separate items, in either order. Example:
                // x=0.2 first gives (0.2, NaN), and a later y=-0.1 completes it to (0.2, -0.1).
                case "ebeam.sourcetilt.x":
                case "ibeam.sourcetilt.x":
                    metadata.Optics.GunTiltRaw = metadata.Optics.GunTiltRaw.HasValue ? new Point((double)mItem.Value, metadata.Optics.GunTiltRaw.Value.Y) : new Point((double)mItem.Value, double.NaN);
                    break;
                // Mirrors the x case: an existing X is kept, otherwise X starts as NaN until the x
                // item arrives.
                case "ebeam.sourcetilt.y":
                case "ibeam.sourcetilt.y":
                    metadata.Optics.GunTiltRaw = metadata.Optics.GunTiltRaw.HasValue ? new Point(metadata.Optics.GunTiltRaw.Value.X, (double)mItem.Value) : new Point(double.NaN, (double)mItem.Value);
                    break;
                // The value is unboxed as double, so a high voltage stored with an integer type
                // throws and is skipped.
                case "ebeam.highvoltage":
                case "ibeam.highvoltage":
                    metadata.Optics.AccelerationVoltage = new Voltage((double)mItem.Value);
                    break;
                case "ebeam.beamdeceleration.stagebias":
                case "ibeam.beamdeceleration.stagebias":
                    metadata.Optics.DecelerationVoltage = new Voltage((double)mItem.Value);
                    break;
                // Spot size is matched but nothing is set, so it is only copied. GetCurrentMemento
                // sets Optics.SpotSize later from the beam diameter instead.
                case "ebeam.spotsize":
                case "ibeam.spotsize":
                    break;
                case "ebeam.emissioncurrent":
                case "ibeam.emissioncurrent":
                    metadata.Optics.EmissionCurrent = new Current((double)mItem.Value);
                    break;
                case "ebeam.current":
                case "ibeam.current":
                    metadata.Optics.BeamCurrent = new Current((double)mItem.Value);
                    break;
                // Width and height are separate items combined into one point, the same way as the
                // gun tilt. If only the width arrives, the height stays NaN, which the IR branch
                // of GetCurrentMemento later fills from the image aspect ratio.
                case "ebeam.scanfield.width":
                case "ibeam.scanfield.width":
                case "irbeam.scanfield.width":
                    metadata.Optics.FullScanFieldOfView = metadata.Optics.FullScanFieldOfView.HasValue ? new Point<Length>(new Length((double)mItem.Value), metadata.Optics.FullScanFieldOfView.Value.Y) : new Point<Length>(new Length((double)mItem.Value), new Length(double.NaN));
                    break;
                case "ebeam.scanfield.height":
                case "ibeam.scanfield.height":
                case "irbeam.scanfield.height":
                    metadata.Optics.FullScanFieldOfView = metadata.Optics.FullScanFieldOfView.HasValue ? new Point<Length>(metadata.Optics.FullScanFieldOfView.Value.X, new Length((double)mItem.Value)) : new Point<Length>(new Length(double.NaN), new Length((double)mItem.Value));
                    break;
                // The IR beam also feeds this field. When several beam sections survive the ignore
                // list, the section walked last wins.
                case "ebeam.workingdistance":
                case "ibeam.workingdistance":
                case "irbeam.workingdistance":
                    metadata.Optics.WorkingDistance = new Length((double)mItem.Value);
                    break;
                case "ebeam.eucworkingdistance":
                case "ibeam.eucworkingdistance":
                    metadata.Optics.EucentricWorkingDistance = new Length((double)mItem.Value);
                    break;
                // Beam shift x and y are merged into one Length point, following the same pairing
                // pattern as the scan field.
                case "ebeam.shift.x":
                case "ibeam.shift.x":
                    metadata.Optics.BeamShift = metadata.Optics.BeamShift.HasValue ? new Point<Length>(new Length((double)mItem.Value), metadata.Optics.BeamShift.Value.Y) : new Point<Length>(new Length((double)mItem.Value), new Length(double.NaN));
                    break;
                case "ebeam.shift.y":
                case "ibeam.shift.y":
                    metadata.Optics.BeamShift = metadata.Optics.BeamShift.HasValue ? new Point<Length>(metadata.Optics.BeamShift.Value.X, new Length((double)mItem.Value)) : new Point<Length>(new Length(double.NaN), new Length((double)mItem.Value));
                    break;
                // Only the electron beam reports tilt correction and pre-tilt. Both are unboxed
                // strictly, as bool and double respectively.
                case "ebeam.tiltcorrection":
                    metadata.Optics.SampleTiltCorrectionOn = (bool)mItem.Value;
                    break;
                case "ebeam.tiltcorrectionangle":
                    metadata.Optics.SamplePreTiltAngle = new Angle((double)mItem.Value);
                    break;
                // Stigmator x and y are merged into one raw point, following the same pairing
                // pattern as the gun tilt.
                case "ebeam.stigmator.x":
                case "ibeam.stigmator.x":
                    metadata.Optics.StigmatorRaw = metadata.Optics.StigmatorRaw.HasValue ? new Point((double)mItem.Value, metadata.Optics.StigmatorRaw.Value.Y) : new Point((double)mItem.Value, double.NaN);
                    break;
                case "ebeam.stigmator.y":
                case "ibeam.stigmator.y":
                    metadata.Optics.StigmatorRaw = metadata.Optics.StigmatorRaw.HasValue ? new Point(metadata.Optics.StigmatorRaw.Value.X, (double)mItem.Value) : new Point(double.NaN, (double)mItem.Value);
                    break;
                // Matched without any action, so the value is only copied.
                case "ebeam.semopticalmode":
                case "ibeam.semopticalmode":
                    break;
                case "ebeam.lensmode":
                    metadata.Optics.OpticalMode = (string)mItem.Value;
                    break;
                case "ebeam.crossover":
                    metadata.Optics.CrossOverOn = (bool)mItem.Value;
                    break;
                // Each match appends a new aperture with index 1, so several surviving beam
                // sections give several aperture entries with the same index.
                case "ebeam.aperture.diameter":
                case "ibeam.aperture.diameter":
                    metadata.Optics.Apertures.Add(new ApertureQuantified(1, null, new Length((double)mItem.Value), null));
                    break;
                #endregion optics
                #region stage
                // StagePositionQuantified is rebuilt with one component replaced. This relies on
                // Tilt.Value being non-null, which the NaN seed in CreateMementoFromCom ensures.
                // Example: x=0.001 on a fresh seed gives (0.001, NaN, NaN, NaN, tilt(NaN, NaN)).
                case "ebeam.position.x":
                case "ibeam.position.x": case "irbeam.position.x":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(new Length((double)mItem.Value), metadata.StageSettings.StagePosition.Y, metadata.StageSettings.StagePosition.Z, metadata.StageSettings.StagePosition.Rotation, metadata.StageSettings.StagePosition.Tilt.Value);
                    break;
                case "ebeam.position.y":
                case "ibeam.position.y": case "irbeam.position.y":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(metadata.StageSettings.StagePosition.X, new Length((double)mItem.Value), metadata.StageSettings.StagePosition.Z, metadata.StageSettings.StagePosition.Rotation, metadata.StageSettings.StagePosition.Tilt.Value);
                    break;
                case "ebeam.position.z":
                case "ibeam.position.z": case "irbeam.position.z":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(metadata.StageSettings.StagePosition.X, metadata.StageSettings.StagePosition.Y, new Length((double)mItem.Value), metadata.StageSettings.StagePosition.Rotation, metadata.StageSettings.StagePosition.Tilt.Value);
                    break;
                case "ebeam.position.rotation":
                case "ibeam.position.rotation": case "irbeam.position.rotation":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(metadata.StageSettings.StagePosition.X, metadata.StageSettings.StagePosition.Y, metadata.StageSettings.StagePosition.Z, new Angle((double)mItem.Value), metadata.StageSettings.StagePosition.Tilt.Value);
                    break;
                // Alpha tilt is replaced and beta is carried over. The betatilt case below does
                // the reverse, so the two can arrive in either order.
                case "ebeam.position.tilt":
                case "ibeam.position.tilt": case "irbeam.position.tilt":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(metadata.StageSettings.StagePosition.X, metadata.StageSettings.StagePosition.Y, metadata.StageSettings.StagePosition.Z, metadata.StageSettings.StagePosition.Rotation, new TiltQuantified(new Angle((double)mItem.Value), metadata.StageSettings.StagePosition.Tilt.Value.Beta));
                    break;
                case "ebeam.position.betatilt":
                case "ibeam.position.betatilt": case "irbeam.position.betatilt":
                    metadata.StageSettings.StagePosition = new StagePositionQuantified(metadata.StageSettings.StagePosition.X, metadata.StageSettings.StagePosition.Y, metadata.StageSettings.StagePosition.Z, metadata.StageSettings.StagePosition.Rotation, new TiltQuantified(metadata.StageSettings.StagePosition.Tilt.Value.Alpha, new Angle((double)mItem.Value)));
                    break;
                // Holder temperature is taken from the Specimen section, independent of the beam.
                case "specimen.temperature":
                    metadata.StageSettings.HolderTemperature = new Temperature((double)mItem.Value);
                    break;
                #endregion stage
                #region scanning
                // Dwell time from the memento. For square big snapshots, GetCurrentMemento
                // overwrites it with the grab settings' dwell time.
                case "ebeam.dwelltime":
                case "ibeam.dwelltime":
                    metadata.ScanSettings.DwellTime = new Time((double)mItem.Value);
                    break;
                // Convert.ToInt32 accepts any boxed numeric type; a double is rounded to the
                // nearest integer, with halves going to the even one. The other dimension is kept,
                // so x and y can arrive in any order.
                case "ebeam.resolution.x":
                case "ibeam.resolution.x":
                case "irbeam.resolution.x":
                    metadata.ScanSettings.ScanSize = new Size(Convert.ToInt32(mItem.Value), metadata.ScanSettings.ScanSize.Height);
                    break;
                case "ebeam.resolution.y":
                case "ibeam.resolution.y":
                case "irbeam.resolution.y":
                    metadata.ScanSettings.ScanSize = new Size(metadata.ScanSettings.ScanSize.Width, Convert.ToInt32(mItem.Value));
                    break;
                case "ebeam.mainslock":
                case "ibeam.mainslock":
                    metadata.ScanSettings.MainsLockOn = (bool)mItem.Value;
                    break;
                case "ebeam.linetime":
                case "ibeam.linetime":
                    metadata.ScanSettings.LineTime = new Time((double)mItem.Value);
                    break;
                case "ebeam.lineintegration":
                case "ibeam.lineintegration":
                    // A direct (int) unbox accepts only a boxed Int32. A long or double value
                    // throws here, unlike the Convert.ToInt32 used for the resolution.
                    metadata.ScanSettings.LineIntegrationCount = (int)mItem.Value;
                    break;
                case "ebeam.scaninterlacing":
                case "ibeam.scaninterlacing":
                    metadata.ScanSettings.LineInterlacing = (int)mItem.Value;
                    break;
                case "ebeam.frametime":
                case "ibeam.frametime":
                    metadata.ScanSettings.FrameTime = new Time((double)mItem.Value);
                    break;
                case "ebeam.scanrotation":
                case "ibeam.scanrotation":
                case "irbeam.scanrotation":
                    metadata.ScanSettings.ScanRotation = new Angle((double)mItem.Value);
                    break;
                case "chamber.pressure":
                    metadata.VacuumProperties.SamplePressure = new Pressure((double)mItem.Value);
                    break;
                // Unlike the beam and source cases, spaces are not stripped before parsing, so a
                // mode containing a space is parsed as given.
                case "chamber.mode":
                    VacuumMode vacuumMode;
                    if (Enum.TryParse((string)mItem.Value, true, out vacuumMode))
                    { metadata.VacuumProperties.VacuumMode = vacuumMode; }
                    else
                    { return; }// if we could not convert to enum, return stopping interpretation of this beam
                    break;
                case "vacuum.chpressure":
                    metadata.VacuumProperties.ProjectionChamberPressure = new Pressure((double)mItem.Value);
                    break;
                // Name and type receive the same string. FillInDetectors uses the name to find the
                // detector section, and GetCurrentMemento tests the type against "ice". Because
                // GetMementoPath collapses Detectors paths, a Name leaf under any detector
                // subsection arrives here as detectors.name.
                case "view.detector":
                case "detectors.name":
                case "detectors.ice.name":
                    detector.DetectorName = (string)mItem.Value;
                    detector.DetectorType = (string)mItem.Value;
                    break;
                // The signal string comes either from the View section or from any Mode leaf under
                // Detectors.
                case "view.detectormode":
                case "detectors.mode":
                case "detectors.ice.mode":
                    detector.Signal = (string)mItem.Value;
                    break;
                // Contrast and gain both write Gain. Every detector subsection maps to the same
                // collapsed path, so the value from the subsection walked last remains.
                case "detectors.contrast":
                case "detectors.gain":
                case "detectors.ice.gain":
                    detector.Gain = new Magnitude((double)mItem.Value);
                    break;
                // Brightness and offset both write Offset as a Voltage, with the same
                // last-one-wins behaviour as Gain.
                case "detectors.brightness":
                case "detectors.offset":
                case "detectors.ice.offset":
                    detector.Offset = new Voltage((double)mItem.Value);
                    break;
                // Enhanced contrast is stored separately from Gain, as EnhancedGain.
                case "detectors.enhancedcontrast":
                    detector.EnhancedGain = new Magnitude((double)mItem.Value);
                    break;
                // Grid, suction tube, front-end and converter voltages each map to their own
                // detector field and are unboxed strictly as double.
                case "detectors.gridvoltage":
                case "detectors.ice.gridvoltage":
                    detector.GridVoltage = new Voltage((double)mItem.Value);
                    break;
                case "detectors.suctiontubevoltage":
                case "detectors.ice.suctiontubevoltage":
                    detector.SuctionTubeVoltage = new Voltage((double)mItem.Value);
                    break;
                case "detectors.frontendvoltage":
                case "detectors.ice.frontendvoltage":
                    detector.FrontEndVoltage = new Voltage((double)mItem.Value);
                    break;
                case "detectors.convertervoltage":
                case "detectors.ice.convertervoltage":
                    detector.ConverterElectrodeVoltage = new Voltage((double)mItem.Value);
                    break;
                #endregion scanning
                #region gis
                // One GIS entry is appended per matching port item. It is named after the parent
                // section (the port section), always given NeedleState.PreparedButNotInserted, and
                // carries the item's string value.
                case "gis.port1.port":
                case "gis.port2.port":
                case "gis.port3.port":
                case "gis.port4.port":
                case "gis.port5.port":
                case "gis.port6.port":
                    metadata.GasInjectionSystems.Add(new GisQuantified(mItem.Parent.Name, NeedleState.PreparedButNotInserted, (string)mItem.Value));
                    break;
                #endregion
                #region binaryresult
                // Filter type and frame count from the View section. GetCurrentMemento may later
                // replace both for drift-corrected or integrated grabs.
                case "view.filtertype":
                    metadata.BinaryResult.FilterType = (string)mItem.Value;
                    break;
                case "view.filtercount":
                    metadata.BinaryResult.FilterFrameCount = Convert.ToInt32(mItem.Value);
                    break;
                // Pixel width and height are merged into one point; a missing side stays NaN. For
                // square big snapshots and IR grabs, GetCurrentMemento overwrites this value.
                case "ebeam.pixelsize.width":
                case "ibeam.pixelsize.width":
                    metadata.BinaryResult.PixelSize = metadata.BinaryResult.PixelSize.HasValue ? new Point<Quantity>(new Length((double)mItem.Value), metadata.BinaryResult.PixelSize.Value.Y) : new Point<Quantity>(new Length((double)mItem.Value), new Length(double.NaN));
                    break;
                case "ebeam.pixelsize.height":
                case "ibeam.pixelsize.height":
                    metadata.BinaryResult.PixelSize = metadata.BinaryResult.PixelSize.HasValue ? new Point<Quantity>(metadata.BinaryResult.PixelSize.Value.X, new Length((double)mItem.Value)) : new Point<Quantity>(new Length(double.NaN), new Length((double)mItem.Value));
                    break;
                case "view.lut.gamma":
                    metadata.BinaryResult.Gamma = Convert.ToDouble(mItem.Value);
                    break;
                // The detector type string goes to BinaryResult, not to the scanning detector,
                // whose type comes from the name cases above.
                case "view.detectortype":
                    metadata.BinaryResult.Detector = (string)mItem.Value;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// The path is built from the COM Parent chain. Names translated during the copy therefore
        /// never affect it. Top-level items are never passed here, because CreateMementoFromCom
        /// copies them directly.
        /// </summary>
        private static string GetMementoPath(IMementoItem mItem)
        {
            //usually the {Beam}.x or {Beam}.y is required (xt doesnt look to far for the parents)
            IMementoItem parent = mItem.Parent;
            //generally we want to keep the name as the last piece of the path
            string path = mItem.Name; // we should always stay with original name

            // The leaf name is kept separately because path is rebuilt in the loop and is needed
            // again for the Detectors collapse.
            string name = mItem.Name;

            //starting with the parent, we work our way back prepending parents
            while (parent != null)
            {
                // Each step prepends one ancestor until the root, whose Parent is null. Example: x
                // under Resolution under EBeam becomes "EBeam.Resolution.x".
                path = parent.Name + "." + path;
                parent = parent.Parent;
            }

            // Fix for detector section names testing in switch statement above (Detectors.Contrast).
            // For PI detectors, instead of becoming Detectors.PIName.Contrast, we want to use PIName.Contrast
            if (path.StartsWith("Detectors"))
            {
                // Any depth under Detectors collapses to two segments, so "Detectors.A.B.Gain"
                // also becomes "Detectors.Gain". The prefix test is case-sensitive, so a section
                // spelled "detectors" would not be collapsed.
                path = "Detectors." + name;
            }

            return path;
        }

        /// <summary>
        /// Two separate throw paths exist. A numeric value with no named member fails the IsDefined
        /// check. A named member without a case below reaches the default branch. Either exception
        /// propagates to the caller, which in the nested walk is caught per item.
        /// </summary>
        private static MementoItemUnit TryConvert(enMementoItemUnit inputValue)
        {
            if (!Enum.IsDefined(typeof(enMementoItemUnit), inputValue))  //enummerator does not exist.
            {
                throw new ArgumentOutOfRangeException("inputValue", inputValue, string.Format("The value {0} is not defined in the input enum {1}.", inputValue, "enMementoItemUnit"));
            }

            switch (inputValue)
            {
                // A COM collection is the one unit whose .NET name differs in kind: it becomes a
                // section.
                case enMementoItemUnit.kMementoUnitCollection: return MementoItemUnit.kMementoUnitSection;
                case enMementoItemUnit.kMementoUnitBool: return MementoItemUnit.kMementoUnitBoolean;
                case enMementoItemUnit.kMementoUnitBoolCollection: return MementoItemUnit.kMementoUnitBooleanCollection;
                case enMementoItemUnit.kMementoUnitDate: return MementoItemUnit.kMementoUnitDateTime;
                case enMementoItemUnit.kMementoUnitDateCollection: return MementoItemUnit.kMementoUnitDateTimeCollection;
                case enMementoItemUnit.kMementoUnitDegree: return MementoItemUnit.kMementoUnitDegrees;
                case enMementoItemUnit.kMementoUnitDegreeCollection: return MementoItemUnit.kMementoUnitDegreesCollection;
                case enMementoItemUnit.kMementoUnitDouble: return MementoItemUnit.kMementoUnitDouble;
                case enMementoItemUnit.kMementoUnitDoubleCollection: return MementoItemUnit.kMementoUnitDoubleCollection;
                case enMementoItemUnit.kMementoUnitInteger: return MementoItemUnit.kMementoUnitInteger;
                case enMementoItemUnit.kMementoUnitIntegerCollection: return MementoItemUnit.kMementoUnitIntegerCollection;
                case enMementoItemUnit.kMementoUnitLongInt: return MementoItemUnit.kMementoUnitLongInteger;
                case enMementoItemUnit.kMementoUnitLongIntCollection: return MementoItemUnit.kMementoUnitLongIntegerCollection;
                case enMementoItemUnit.kMementoUnitMagnification: return MementoItemUnit.kMementoUnitMagnification;
                case enMementoItemUnit.kMementoUnitMagnificationCollection: return MementoItemUnit.kMementoUnitMagnificationCollection;
                case enMementoItemUnit.kMementoUnitMeter: return MementoItemUnit.kMementoUnitMeters;
                case enMementoItemUnit.kMementoUnitMeterCollection: return MementoItemUnit.kMementoUnitMetersCollection;
                case enMementoItemUnit.kMementoUnitMicroampere: return MementoItemUnit.kMementoUnitMicroamperes;
                case enMementoItemUnit.kMementoUnitMicroampereCollection: return MementoItemUnit.kMementoUnitMicroamperesCollection;
                case enMementoItemUnit.kMementoUnitMicrometer: return MementoItemUnit.kMementoUnitMicrometers;
                case enMementoItemUnit.kMementoUnitMicrometerCollection: return MementoItemUnit.kMementoUnitMicrometersCollection;
                case enMementoItemUnit.kMementoUnitMicronsPerVolt: return MementoItemUnit.kMementoUnitMicronsPerVolt;
                case enMementoItemUnit.kMementoUnitMicronsPerVoltCollection: return MementoItemUnit.kMementoUnitMicronsPerVoltCollection;
                case enMementoItemUnit.kMementoUnitMillimeter: return MementoItemUnit.kMementoUnitMillimeters;
                case enMementoItemUnit.kMementoUnitMillimeterCollection: return MementoItemUnit.kMementoUnitMillimetersCollection;
                case enMementoItemUnit.kMementoUnitNanometer: return MementoItemUnit.kMementoUnitNanometers;
                case enMementoItemUnit.kMementoUnitNanometerCollection: return MementoItemUnit.kMementoUnitNanometersCollection;
                case enMementoItemUnit.kMementoUnitPascal: return MementoItemUnit.kMementoUnitPascals;
                case enMementoItemUnit.kMementoUnitPascalCollection: return MementoItemUnit.kMementoUnitPascalsCollection;
                case enMementoItemUnit.kMementoUnitRadian: return MementoItemUnit.kMementoUnitRadians;
                case enMementoItemUnit.kMementoUnitRadianCollection: return MementoItemUnit.kMementoUnitRadiansCollection;
                case enMementoItemUnit.kMementoUnitSpanDouble: return MementoItemUnit.kMementoUnitSpanDouble;
                case enMementoItemUnit.kMementoUnitSpanDoubleCollection: return MementoItemUnit.kMementoUnitSpanDoubleCollection;
                case enMementoItemUnit.kMementoUnitSpanInteger: return MementoItemUnit.kMementoUnitSpanInteger;
                case enMementoItemUnit.kMementoUnitSpanIntegerCollection: return MementoItemUnit.kMementoUnitSpanIntegerCollection;
                case enMementoItemUnit.kMementoUnitString: return MementoItemUnit.kMementoUnitString;
                case enMementoItemUnit.kMementoUnitStringCollection: return MementoItemUnit.kMementoUnitStringCollection;
                case enMementoItemUnit.kMementoUnitTime: return MementoItemUnit.kMementoUnitTime;
                case enMementoItemUnit.kMementoUnitTimeCollection: return MementoItemUnit.kMementoUnitTimeCollection;
                case enMementoItemUnit.kMementoUnitVolt: return MementoItemUnit.kMementoUnitVolts;
                case enMementoItemUnit.kMementoUnitVoltCollection: return MementoItemUnit.kMementoUnitVoltsCollection;
                case enMementoItemUnit.kMementoUnitUnknown: return MementoItemUnit.kMementoUnitUnknown;
                // Reached only by a defined member that has no case above. The message includes
                // both the member name and its numeric value for diagnosis.
                default: throw new ArgumentOutOfRangeException("inputValue", inputValue, string.Format("The value {0} ({1}) of input enum {2}", Enum.GetName(typeof(enMementoItemUnit), inputValue), (int)inputValue, "enMementoItemUnit") + " cannot be converted to a value of output enum MementoItemUnit.");
            }
        }

        /// <summary>
        /// Takes one of two paths. If the Detectors section has a PiaMix subsection with more than
        /// one input, the single detector is discarded and one detector is built per mixer input.
        /// Otherwise, if the walk found a detector name, that detector's normalised contrast and
        /// brightness, gain and offset are read from its own subsection. Any exception is logged
        /// and swallowed, leaving whatever detector state existed at that moment.
        /// </summary>
        private static void FillInDetectors(Memento memento, MetadataQuantified metadata, ScanningDetectorQuantified scanningDetector)
        {
            try
            {
                MementoItem item;

                // Check for a Mixer detector section in the memento's Detectors section:
                if (((MementoItemSection)memento.Items["Detectors"].Value).TryGetValue("PiaMix", out item))
                {
                    // The as-cast yields null when PiaMix holds a plain value rather than a
                    // section, and the condition then falls through to the single-detector path.
                    var mixItemSection = item.Value as MementoItemSection;
                    // If there are at least two inputs in the Piamix, we want to create a single general detector
                    // for the overall piamix and child detectors (PI Board in this instance) for each of the inputs
                    if (mixItemSection != null && mixItemSection != null &&
                        mixItemSection.ContainsKey("NumInputs") &&
                        Convert.ToDouble(mixItemSection["NumInputs"].Value) > 1)
                    {
                        // As we're creating Child detectors, clear out the parent metadata.Detectors created above:
                        metadata.Detectors.Clear();

                        // NumInputs is read as double and the loop runs while i is below it.
                        // Example: 2 visits Input0 and Input1; a fractional 2.5 also visits
                        // Input2. A missing InputN section throws, leaving the cleared list
                        // holding only the detectors added so far.
                        double numInputs = Convert.ToDouble(mixItemSection["NumInputs"].Value);
                        for (int i = 0; i < numInputs; i++)
                        {
                            //Get the current mixer input number from the memento:
                            var inputNumItemSection = (MementoItemSection)mixItemSection[String.Format("Input{0}", i)].Value;
                            // Get the detector name:
                            var mixDetectorName = inputNumItemSection["Detector"].Value;

                            // The name is resolved to a section by exact match first, then through
                            // the two aliases in GetDetectorItem. An unknown name throws and ends
                            // the loop.
                            MementoItemSection detectorItem = GetDetectorItem(memento, mixDetectorName.ToString());
                            ScanningDetectorQuantified subDetector = new ScanningDetectorQuantified();
                            subDetector.DetectorName = mixDetectorName.ToString();

                            // Each of these six keys is optional here. This differs from the
                            // single-detector path below, which requires all four of its keys.
                            if (detectorItem.ContainsKey("Contrast"))
                                subDetector.ContrastNormalized = Convert.ToDouble(detectorItem["Contrast"].Value);
                            if (detectorItem.ContainsKey("Brightness"))
                                subDetector.BrightnessNormalized = Convert.ToDouble(detectorItem["Brightness"].Value);
                            if (detectorItem.ContainsKey("Gain"))
                                subDetector.Gain = new Magnitude(Convert.ToDouble(detectorItem["Gain"].Value));
                            if (detectorItem.ContainsKey("Offset"))
                                subDetector.Offset = new Voltage(Convert.ToDouble(detectorItem["Offset"].Value));
                            if (detectorItem.ContainsKey("SuctionTubeVoltage"))
                                subDetector.SuctionTubeVoltage = new Voltage(Convert.ToDouble(detectorItem["SuctionTubeVoltage"].Value));
                            if (detectorItem.ContainsKey("Signal"))
                                subDetector.Signal = detectorItem["Signal"].Value.ToString();

                            //Fill in the mixdetails:
                            CustomPropertyCollection mixInputDetails = new CustomPropertyCollection("PiaMix");
                            // Weight and IsInverted are required. IsInverted must be boxed exactly
                            // as a bool, since it is unboxed directly.
                            mixInputDetails.CustomProperties.Add(new CustomProperty("Weight", Convert.ToDouble(inputNumItemSection["Weight"].Value)));
                            mixInputDetails.CustomProperties.Add(new CustomProperty("IsInverted", (bool)inputNumItemSection["IsInverted"].Value));
                            // Completed Child detector
                            subDetector.CustomProperties.Add(mixInputDetails);

                            // Add child detector to parent "Super Detector":
                            metadata.Detectors.Add(subDetector);
                        }
                        // Returning here skips the single-detector path, so the earlier scanning
                        // detector is never filled once the list has been rebuilt.
                        return;
                    }
                }

                // DetectorName stays null when no View detector item and no Detectors Name leaf
                // matched during the walk. In that case the detector gets no values from its
                // section.
                if (scanningDetector.DetectorName != null)
                {
                    // Log Detector properties as Global Metadata (BinaryResult Metadata)
                    MementoItemSection detectorItem = GetDetectorItem(memento, scanningDetector.DetectorName);

                    // All four keys must exist. The properties are assigned in order, so a missing
                    // Gain leaves Contrast and Brightness set, and the KeyNotFoundException is
                    // logged by the catch below.
                    scanningDetector.ContrastNormalized = Convert.ToDouble(detectorItem["Contrast"].Value);
                    scanningDetector.BrightnessNormalized = Convert.ToDouble(detectorItem["Brightness"].Value);
                    scanningDetector.Gain = new Magnitude(Convert.ToDouble(detectorItem["Gain"].Value));
                    scanningDetector.Offset = new Voltage(Convert.ToDouble(detectorItem["Offset"].Value));
                }
            }
            catch (Exception ex)
            {
                SalLogger.LogError("Failed to pull detector information from memento:\n" + ex);
            }
        }

        /// <summary>
        /// An exact section name is tried first. Otherwise only the two listed aliases are remapped
        /// to DetectorType names, and these can match sections that the translator renamed during
        /// the copy. Any other name throws a general Exception. A remapped name that is still
        /// absent throws KeyNotFoundException from the final indexer.
        /// </summary>
        private static MementoItemSection GetDetectorItem(Memento memento, string detectorName)
        {
            MementoItemSection sourceDetectors = ((MementoItemSection)memento.Items["Detectors"].Value);
            if (sourceDetectors.ContainsKey(detectorName))
            {
                return ((MementoItemSection)sourceDetectors[detectorName].Value);
            }

            switch (detectorName)
            {
                case "MD":
                    detectorName = DetectorType.MongoDataDetector.ToString();
                    break;
                case "ICD":
                    detectorName = DetectorType.SecondaryIonDetector.ToString();
                    break;
                default:
                    throw new Exception("Detector " + detectorName + " cannot be found in the memento.");
            }

            return ((MementoItemSection)sourceDetectors[detectorName].Value);
        }

        /// <summary>
        /// Keys are the platform enum names without their "edt" prefix, and values are
        /// the converted .NET detector names. A duplicate key throws during static initialization.
        /// </summary>
        private static void InitializeTranslator()
        {
            // Every value of the platform enum is visited. Values the translator does not support
            // are skipped and so keep their COM section names in the .NET tree.
            DetectorTypeHelperTranslator translator = new DetectorTypeHelperTranslator();

            foreach (enDetectorType detectorType in System.Enum.GetValues(typeof(enDetectorType)))
            {
                if (translator.IsPlatformTypeSupported(detectorType))
                {
                    DetectorType converted = translator.Convert(detectorType);
                    // The type library names a detector type "edt<name>"; the memento names its section "<name>".
                    string platformName = detectorType.ToString();
                    // Dictionary.Add throws on a repeated key. Inside a static constructor that
                    // surfaces as a TypeInitializationException, which makes every later use of
                    // this class fail.
                    detectorTypeTranslator.Add(platformName.StartsWith("edt") ? platformName.Substring(3) : platformName, converted.ToString());
                }
            }
        }

        /// <summary>
        /// The dictionary must be created before InitializeTranslator runs, because that method
        /// adds to the field directly; calling it first would throw NullReferenceException.
        /// </summary>
        static MementoHelper()
        {
            detectorTypeTranslator = new Dictionary<string, string>();
            InitializeTranslator();
        }

        /// <summary>
        /// This recursive function moves the data we extract from Memento into our own metadata object.
        /// </summary>
        private static MementoItemSection CreateDotNetMementoCollection(MementoItemSection coll, MetadataQuantified metadata, IMementoSection mementoItems)
        {
            // Exceptions are handled at two levels. The inner handler isolates each item, so one
            // bad item is logged and the walk continues. The outer handler catches failures of the
            // enumeration itself. Items whose Valid flag is false are neither copied nor
            // interpreted. The same coll passed in is returned, now filled.
            try
            {
                foreach (IMementoItem mItem in mementoItems.Items)
                {
                    try
                    {
                        //only valid keywords can be added
                        if (mItem.Valid)
                        {
                            if (mItem.Unit == enMementoItemUnit.kMementoUnitCollection)
                            {
                                MementoItemSection section = new MementoItemSection();
                                string name = mItem.Name;

                                // The lookup uses the dictionary's default comparer, so the
                                // section name must match a key exactly, including case.
                                if (detectorTypeTranslator.ContainsKey(mItem.Name))
                                {
                                    name = detectorTypeTranslator[mItem.Name];
                                }

                                // The child section is fully built by the recursive call before it
                                // is attached, so recursion depth follows the COM tree.
                                coll.AddSection(name, CreateDotNetMementoCollection(section, metadata, (IMementoSection)mItem.Value));
                            }
                            else
                            {
                                // Leaves are both copied and matched against the metadata switch
                                // by the helper.
                                CreateDotNetMementoCollectionHelper(coll, metadata, mItem);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure after the helper's AddItem still leaves the item in coll, so
                        // the .NET tree can hold items whose metadata was never set.
                        SalLogger.LogException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SalLogger.LogException(ex);
            }
            // make sure our instrument object will not be garbage collected until here
            GC.KeepAlive(mementoItems);
            // The instance returned is the same one the caller created, so AddSection in the
            // caller receives the filled section.
            return coll;
        }

        /// <summary>
        /// Shortcut to quickly get a memento of the current setup.  See CreateMementoFromCom for additional information.
        /// </summary>
        public static IMetadataQuantified GetCurrentMemento(IMemento xTInstrumentMemento, BeamType beamType, IBeam beam, IBigGrabActionPartialSnapshotSize bigGrabAction, Rectangle reducedArea, out string mementoAsString, out Memento memento, ImageGrabSettings grabSettings = null, RawImage image = null)
        {
            // The base metadata and the .NET memento are built first. Every later step overrides
            // or adds to them, so reordering these steps changes which value wins.
            var metadata = CreateMementoFromCom(xTInstrumentMemento.Items, beamType, out memento);

            // Each pressure is copied only when the instrument reports it as available; otherwise
            // the field keeps whatever the walk set.
            IMicroscope microscope = Microscope.GetMicroscopeInterface();

            if (microscope.Vacuum.VacuumPressure.ESourcePressure.IsAvailable)
            {
                metadata.VacuumProperties.ElectronSourcePressure = microscope.Vacuum.VacuumPressure.ESourcePressure.ActualValue;
            }

            // temporary code to fix bugs in Memento implementation for FEG and ion beam column pressures
            if (Microscope.GetMicroscopeInterface().Vacuum.VacuumPressure.EColumnPressure.IsAvailable)
            {
                metadata.VacuumProperties.ElectronColumnPressure = microscope.Vacuum.VacuumPressure.EColumnPressure.ActualValue;
            }

            if (Microscope.GetMicroscopeInterface().Vacuum.VacuumPressure.IColumnPressure.IsAvailable)
            {
                metadata.VacuumProperties.IonColumnPressure = microscope.Vacuum.VacuumPressure.IColumnPressure.ActualValue;
            }

            // hack for ICE detectors since memento does not provide some required information
            if (metadata.Detectors.GetFirstScanningDetector().DetectorType != null && metadata.Detectors.GetFirstScanningDetector().DetectorType.ToLower() == "ice")
            {
                // The check above compares the detector type case-insensitively with "ice". The
                // as-cast yields null for any other attached detector kind, and the nullable
                // scintillator value is copied only when present.
                DetectorICE detector = microscope.Imaging.DetectorManager.GetAttachedDetector(beamType) as DetectorICE;
                if (detector != null)
                {
                    if (detector.Scintillator.HasValue)
                    {
                        metadata.Detectors.GetFirstScanningDetector().ScintillatorVoltage = new Voltage(detector.Scintillator.Value);
                    }
                }
            }

            // IsBigSnapshot treats any square resolution as a big snapshot. In that case the .NET
            // memento's beam section is rewritten from the grab settings, and its Resolution,
            // ScanField, DwellTime and PixelSize entries must exist, since nothing here catches a
            // missing key.
            if (grabSettings != null && IsBigSnapshot(grabSettings))
            {
                string beamName = BeamNameFromType(beamType);
                // same number in x direction is required for big snapshots
                ((MementoItemSection)((MementoItemSection)memento.Items[beamName].Value)["Resolution"].Value)["x"].Value = grabSettings.ScanResolution.Width;
                ((MementoItemSection)((MementoItemSection)memento.Items[beamName].Value)["Resolution"].Value)["y"].Value = grabSettings.ScanResolution.Height;
                // The pixel scale is the scan field width divided by the resolution width.
                // Example: 1.2e-4 m over 4096 pixels gives about 2.93e-8 per pixel, and this value
                // is later used for both width and height.
                double newScale = ((double)((MementoItemSection)((MementoItemSection)memento.Items[beamName].Value)["ScanField"].Value)["Width"].Value / grabSettings.ScanResolution.Width);
                // due to a bug in XTCOM some parameters which depend on the resolution have to be set
                ((MementoItemSection)memento.Items[beamName].Value)["DwellTime"].Value = grabSettings.DwellTime.Value;
                // The pixel rectangle is refined in place by bigGrabAction through its ref
                // arguments, and the refined values then define ScanArea. Example: at 4096x4096, a
                // result of (1024, 512, 2048, 1024) gives an AcquisitionArea of (0.25, 0.125, 0.5,
                // 0.25).
                if (!grabSettings.ReducedAreaRegion.IsEmpty)
                {
                    // New approach: get partial snapshot acquisition area for electron beam snapshots from XTCOM - but only electron beam can handle the unknown partial snapshot size
                    Rectangle pixelReducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);
                    int acqX = pixelReducedArea.X;
                    int acqY = pixelReducedArea.Y;
                    int acqWidth = pixelReducedArea.Width;
                    int acqHeight = pixelReducedArea.Height;
                    bigGrabAction.GetActualPartialSnapshotSize(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height, ref acqX, ref acqY, ref acqWidth, ref acqHeight);

                    metadata.ScanSettings.ScanArea = new RectangleI(acqX, acqY, acqWidth, acqHeight);

                    // do the adaption of the field of view by our own (the rounding in xtcom is different to our rounding -> unclear interpretation of size changes)
                    double width = (double)acqWidth / (double)grabSettings.ScanResolution.Width;
                    double height = (double)acqHeight / (double)grabSettings.ScanResolution.Height;
                    double xOffset = (double)acqX / (double)grabSettings.ScanResolution.Width;
                    double yOffset = (double)acqY / (double)grabSettings.ScanResolution.Height;

                    metadata.BinaryResult.AcquisitionArea = new RectangleR(xOffset, yOffset, width, height);
                }
                // the required metadata cannot be retrieved during the grabbing (System.InvalidCastException) -> therefore set the properties manually
                metadata.ScanSettings.ScanSize = new Size(grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
                // Dwell time and scan size come from the grab settings rather than the memento
                // walk.
                metadata.ScanSettings.DwellTime = grabSettings.DwellTime;
                // The pixel size is forced square using the scale computed from the scan field
                // width.
                metadata.BinaryResult.PixelSize = new Point<Quantity>(new Length(newScale), new Length(newScale)); // it is required to set the pixel size, otherwise the dwell time gets corrected twice
                ((MementoItemSection)((MementoItemSection)memento.Items[beamName].Value)["PixelSize"].Value)["Width"].Value = ((MementoItemSection)((MementoItemSection)memento.Items[beamName].Value)["PixelSize"].Value)["Height"].Value = newScale; // needed for retreiving memento
            }
            // Drift-corrected integration takes priority. A square grab with more than one frame
            // is labelled Integrate. Otherwise the filter values read from the View section
            // remain.
            if (grabSettings != null)
            {
                if (grabSettings.DciStrategy != DciStrategy.None)
                {
                    metadata.BinaryResult.FilterType = FilterTypeValues.DriftCorrectedFrameIntegration;
                    metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                }
                else if (IsBigSnapshot(grabSettings) && grabSettings.NumberOfFrames > 1)
                {
                    metadata.BinaryResult.FilterType = FilterTypeValues.Integrate;
                    metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                }
            }

            // due to bug in XTCOM, the resolution is usually not set correctly, so it has to be
            // copied from the raw image. Additionally, also the pixel size of the raw image is wrongly set to
            // double the correct value (bug in XTCOM), so it cannot be copied. Therefore calculate it assuming
            // the HFW from metadata is set correctly.
            // Additionally, the ReducedAreaOption is ignored.
            if (beamType == BeamType.IRBeam && image != null)
            {
                // For the IR beam the scan size is taken from the image descriptor. If only the
                // scan field width was read, the height is derived assuming square pixels.
                // Example: a width of 2e-3 m on a 640x480 image gives 2e-3 * 480 / 640 = 1.5e-3 m.
                metadata.ScanSettings.ScanSize = image.Descriptor.Size;

                if (metadata.Optics.FullScanFieldOfView.HasValue)
                {
                    if (double.IsNaN(metadata.Optics.FullScanFieldOfView.Value.Y))
                    {
                        // Assume square pixels:
                        metadata.Optics.FullScanFieldOfView = new Point<Length>(metadata.Optics.FullScanFieldOfView.Value.X, metadata.Optics.FullScanFieldOfView.Value.X * metadata.ScanSettings.ScanSize.Height / metadata.ScanSettings.ScanSize.Width);
                        metadata.Optics.ScanFieldOfView = metadata.Optics.FullScanFieldOfView;
                    }
                }
            }

            if (grabSettings == null || grabSettings.ReducedAreaRegion.IsEmpty)
            {
                // Without a reduced area the whole frame is used: ScanArea covers the scan size,
                // the acquisition area is the unit rectangle, and the visible field equals the
                // full field.
                metadata.ScanSettings.ScanArea = new RectangleI(0, 0, metadata.ScanSettings.ScanSize.Width, metadata.ScanSettings.ScanSize.Height);
                metadata.BinaryResult.AcquisitionArea = new RectangleR(0, 0, 1.0, 1.0);
                metadata.Optics.ScanFieldOfView = metadata.Optics.FullScanFieldOfView;
            }
            else
            {
                // New handling for FIB and SEM - ScanArea now directly provides acquisition area:
                if (!IsBigSnapshot(grabSettings))
                {
                    // In the non-square path, an explicit reducedArea argument takes precedence
                    // over the beam's own reduced area settings. The fractions below are then
                    // derived from whichever ScanArea resulted.
                    if (!reducedArea.IsEmpty)                               // used for Auto Slice Pia & Mill
                    {
                        metadata.ScanSettings.ScanArea = reducedArea;
                        metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;  // workaround for a bug in Auto Slice Pia & Mill - number of frames is 0, although a image is acquired
                    }
                    else if (beam != null)                               // recommended way for all other snapshots
                    {
                        metadata.ScanSettings.ScanArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, beam.Scanning.ReducedAreaScanSettings.ScanArea);
                    }

                    // do the adaption of the field of view by our own (the rounding in xtcom is different to our rounding -> unclear interpretation of size changes)
                    var width = metadata.ScanSettings.ScanArea.Value.Width / (double)grabSettings.ScanResolution.Width;
                    var height = metadata.ScanSettings.ScanArea.Value.Height / (double)grabSettings.ScanResolution.Height;
                    var xOffset = metadata.ScanSettings.ScanArea.Value.X / (double)grabSettings.ScanResolution.Width;
                    var yOffset = metadata.ScanSettings.ScanArea.Value.Y / (double)grabSettings.ScanResolution.Height;
                    // Example: at 1536x1024, a ScanArea of (384, 256, 768, 512) gives an
                    // AcquisitionArea of (0.25, 0.25, 0.5, 0.5). The field of view set next is
                    // scaled by ReducedAreaRegion's width and height, not by these pixel-derived
                    // fractions.
                    metadata.BinaryResult.AcquisitionArea = new RectangleR(xOffset, yOffset, width, height);
                }

                // adjust the fields of view according to the acquisition area
                metadata.Optics.ScanFieldOfView = new Point<Length>(metadata.Optics.FullScanFieldOfView.Value.X * grabSettings.ReducedAreaRegion.Width, metadata.Optics.FullScanFieldOfView.Value.Y * grabSettings.ReducedAreaRegion.Height);
            }

            // Spot size comes from the live beam diameter, except for the infrared beam.
            if (beam != null && !(beam is IInfraredBeam))
            {
                if (beam.BeamDiameter.IsAvailable)
                {
                    metadata.Optics.SpotSize = beam.BeamDiameter.ActualValue;
                }
            }

            // Ion lens voltages are stored as target values, unlike the pressures, which use
            // actual values.
            if (beam is IIonBeam)
            {
                IIonBeamSource ionBeamSource = beam.Source as IIonBeamSource;
                if (ionBeamSource != null)
                {
                    if (ionBeamSource.LensC1Voltage.IsAvailable)
                    {
                        metadata.Optics.FibL1Voltage = ionBeamSource.LensC1Voltage.TargetValue;
                    }

                    if (ionBeamSource.LensC2Voltage.IsAvailable)
                    {
                        metadata.Optics.FibL2Voltage = ionBeamSource.LensC2Voltage.TargetValue;
                    }
                }
            }

            // The image size follows the acquired region rather than the full scan resolution.
            // Example: a 768x512 ScanArea gives an ImageSize of (768, 512).
            metadata.BinaryResult.ImageSize = new PointUInt((uint)metadata.ScanSettings.ScanArea.Value.Width, (uint)metadata.ScanSettings.ScanArea.Value.Height);
            // The IR pixel size is the full field width divided by the image width, applied to
            // both axes. Example: 2e-3 m over 640 pixels gives 3.125e-6 m.
            if (beamType == BeamType.IRBeam)
            {
                if (metadata.Optics.FullScanFieldOfView.HasValue)
                {
                    Length pixelLength = metadata.Optics.FullScanFieldOfView.Value.X / metadata.BinaryResult.ImageSize.Value.X;
                    metadata.BinaryResult.PixelSize = new Point<Quantity>(pixelLength, pixelLength);
                }
            }

            // Correct Pixel Size for beamtilt on scanposition?
            if ((beamType == BeamType.EBeam) && (grabSettings != null) && grabSettings.CompensatePixelSizeForBeamAngle)
            {
                // The beam is cast directly to IElectronBeam, so an electron grab must pass that
                // beam type. Correction is skipped only when the tilt correction state is
                // available and switched on.
                IElectronBeam eBeam = (IElectronBeam)beam;
                bool doCorrection = true;
                if (eBeam.TiltCorrection.TiltCorrectionIsOn.IsAvailable) // tilt correction as InvertedVImaging has to work (Edax)
                {
                    doCorrection = !eBeam.TiltCorrection.TiltCorrectionIsOn.ActualValue;
                }

                if (doCorrection)
                {
                    Angle deltaTilt;
                    if (metadata.StageSettings.StagePosition.Tilt.HasValue)
                    {
                        // The stage alpha tilt minus the beam tilt gives the viewing angle. If no
                        // tilt item was read, alpha is still the NaN seed, so this angle and the
                        // resulting Y become NaN.
                        deltaTilt = metadata.StageSettings.StagePosition.Tilt.Value.Alpha - beam.BeamTiltAngle;
                    }
                    else
                    {
                        deltaTilt = new Angle(0.0, AngleUnit.Degree);
                    }

                    if (metadata.BinaryResult.PixelSize.HasValue)
                    {
                        double newX = metadata.BinaryResult.PixelSize.Value.X; // don't correct the HFW in X-direction
                        // Y is derived from X, not from the existing Y, so square pixels are
                        // stretched vertically. Example: a 52° delta gives cos ≈ 0.616, so Y ≈
                        // 1.62 × X.
                        double newY = metadata.BinaryResult.PixelSize.Value.X / Math.Cos(deltaTilt.GetValue(AngleUnit.Radian)); // correct the VFW for the tilt angle
                        metadata.BinaryResult.PixelSize = new Point<Quantity>(new Length(newX), new Length(newY));
                    }
                }
            }

            // Null is returned when the beam type or the alignment data gives no calibration
            // values, and then nothing is added.
            var metadataMagData = GetMagCalCustomPropertiesCollections(beam);
            if (metadataMagData != null)
            {
                metadata.CustomProperties.Add(metadataMagData);
            }

            if ((beamType == BeamType.IBeam) && (grabSettings != null) && grabSettings.CompensatePixelSizeForBeamAngle)
            {
                // The ion branch subtracts in the opposite order, beam tilt minus stage tilt, and
                // treats a null beam tilt as 0°. Because cos is even, the sign does not change the
                // result. Example: beam 52° and stage 52° give cos 0 = 1, so Y equals X.
                IIonBeam iBeam = (IIonBeam)beam;
                bool doCorrection = true;
                if (iBeam.TiltCorrection.TiltCorrectionIsOn.IsAvailable) // tilt correction as InvertedVImaging has to work (Edax)
                {
                    doCorrection = !iBeam.TiltCorrection.TiltCorrectionIsOn.ActualValue;
                }

                if (doCorrection)
                {
                    Angle deltaTilt;
                    if (metadata.StageSettings.StagePosition.Tilt.HasValue)
                    {
                        deltaTilt = ((beam.BeamTiltAngle != null) ? beam.BeamTiltAngle : new Angle(0.0, AngleUnit.Degree)) - metadata.StageSettings.StagePosition.Tilt.Value.Alpha;
                    }
                    else
                    {
                        deltaTilt = new Angle(0.0, AngleUnit.Degree);
                    }

                    if (metadata.BinaryResult.PixelSize.HasValue)
                    {
                        double newX = metadata.BinaryResult.PixelSize.Value.X; // don't correct the HFW in X-direction
                        double newY = metadata.BinaryResult.PixelSize.Value.X / Math.Cos(deltaTilt.GetValue(AngleUnit.Radian)); // correct the VFW for the tilt angle
                        metadata.BinaryResult.PixelSize = new Point<Quantity>(new Length(newX), new Length(newY));
                    }
                }
            }

            // RepairMemento runs after every edit to the .NET memento, so the uppercase copies
            // include the resolution values written for square grabs.
            RepairMemento(memento, beamType); // repairs X and Y of stigmator, working distance etc. such that they can be used with Autofunctions etc.
            if (beam != null)
            {
                // The string is exported from the COM memento, not from the edited .NET copy, so
                // the resolution, pixel size and X/Y edits above are not part of it.
                mementoAsString = ConvertMementoToStringEx(xTInstrumentMemento, beamType);
            }
            else
            {
                mementoAsString = ConvertMementoToString(xTInstrumentMemento); // needed if we do not know our beam (process memento)
            }
            // bug: EB size changed (+0.7µm), FEMTO on Versa 3D and Helios DualBeam (--> other code path?) when region of interest is set
            //      (FIB snapshot works as expected (consistent size of Helio snapshot and Memento))
            if (grabSettings != null)
            {
                // With a reduced area, each listed keyword value in the exported text is replaced
                // by the numeric value of the visible field of view computed above.
                if (!grabSettings.ReducedAreaRegion.IsEmpty)
                {
                    StringBuilder builder = new StringBuilder(mementoAsString);
                    AdjustMementoStringValue(builder, "HFW=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.X).Value.ToString());
                    AdjustMementoStringValue(builder, "HorFieldsize=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.X).Value.ToString());   // for FEMTO
                    AdjustMementoStringValue(builder, "VFW=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.Y).Value.ToString());
                    AdjustMementoStringValue(builder, "VerFieldsize=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.Y).Value.ToString());  // for FEMTO
                    mementoAsString = builder.ToString();
                }
            }

            return metadata;
        }

        /// <summary>
        /// Only the aspect ratio is checked. Example: 4096x4096 and 1024x1024 both count; 1536x1024
        /// does not.
        /// </summary>
        private static bool IsBigSnapshot(ImageGrabSettings grabSettings)
        {
            return (grabSettings.ScanResolution.Width == grabSettings.ScanResolution.Height);
        }

        /// <summary>
        /// Null is returned for any beam that is neither electron nor ion, including a null beam.
        /// Values are stored as strings produced by ToString, so their format follows the current
        /// culture.
        /// </summary>
        private static CustomPropertyCollection GetMagCalCustomPropertiesCollections(IBeam beam)
        {
            CustomPropertyCollection propertyCollection = null;

            var microscope = Microscope.GetMicroscopeInterface();
            var microscopeAlignments = microscope as IMicroscopeAlignments;
            var magCalCorrections = microscopeAlignments.Alignments.ElectronOpticsAlignment.MagCalSinglePointCorrections;


            // For the electron beam, the collection is created only when the magnification
            // correction is available. IsOn, orthogonality and rotation are optional, while
            // magnification index and align angle are always read.
            if (beam is IElectronBeam)
            {
                if ((magCalCorrections != null) && magCalCorrections.Magnification.IsAvailable)
                {
                    propertyCollection = new CustomPropertyCollection("Magnification Calibration");

                    if (magCalCorrections.IsOn.IsAvailable)
                    {
                        propertyCollection.CustomProperties.Add(new CustomProperty("IsOn", magCalCorrections.IsOn.TargetValue.ToString(), RawDatatype.Bool));
                    }
                    propertyCollection.CustomProperties.Add(new CustomProperty("Magnification.X", magCalCorrections.Magnification.ActualValue.X.ToString(), RawDatatype.Double));
                    propertyCollection.CustomProperties.Add(new CustomProperty("Magnification.Y", magCalCorrections.Magnification.ActualValue.Y.ToString(), RawDatatype.Double));
                    if (magCalCorrections.Orthogonality.IsAvailable)
                    {
                        propertyCollection.CustomProperties.Add(new CustomProperty("Orthogonality", magCalCorrections.Orthogonality.ActualValue.ToString(), RawDatatype.Double));
                    }
                    if (magCalCorrections.ScanRotation.IsAvailable)
                    {
                        propertyCollection.CustomProperties.Add(new CustomProperty("Rotation", magCalCorrections.ScanRotation.ActualValue.ToString(), RawDatatype.Double));
                    }
                    propertyCollection.CustomProperties.Add(new CustomProperty("Magnification Index", microscopeAlignments.Alignments.ElectronOpticsAlignment.MagnificationIndex.TargetValue.ToString(), RawDatatype.Integer));
                    propertyCollection.CustomProperties.Add(new CustomProperty("Align Angle", microscopeAlignments.Alignments.ElectronOpticsAlignment.ScanRotation.TargetValue.ToString(), RawDatatype.Double));
                }
            }
            else if (beam is IIonBeam)
            {
                // For the ion beam, the collection is created only when MlfCorr exists and is
                // available. Orthogonality, rotation and align angle are then read without
                // availability checks.
                var ionOpticsAlignments = microscopeAlignments.Alignments.IonOpticsAlignments as IonOpticsAlignments;

                if ((ionOpticsAlignments.MagCalAlignment != null) && (ionOpticsAlignments.MagCalAlignment.MlfCorr != null) && ionOpticsAlignments.MagCalAlignment.MlfCorr.IsAvailable)
                {
                    propertyCollection = new CustomPropertyCollection("Magnification Calibration");

                    propertyCollection.CustomProperties.Add(new CustomProperty("Magnification.X", ionOpticsAlignments.MagCalAlignment.MlfCorr.TargetValue.X.ToString(), RawDatatype.Double));
                    propertyCollection.CustomProperties.Add(new CustomProperty("Magnification.Y", ionOpticsAlignments.MagCalAlignment.MlfCorr.TargetValue.Y.ToString(), RawDatatype.Double));
                    propertyCollection.CustomProperties.Add(new CustomProperty("Orthogonality", ionOpticsAlignments.MagCalAlignment.OrthoAngleCorr.TargetValue.ToString(), RawDatatype.Double));
                    propertyCollection.CustomProperties.Add(new CustomProperty("Rotation", ionOpticsAlignments.MagCalAlignment.AlignAngleCorr.TargetValue.ToString(), RawDatatype.Double));

                    if ((ionOpticsAlignments.MagnificationFilterIndex != null) && ionOpticsAlignments.MagnificationFilterIndex.IsAvailable)
                    {
                        propertyCollection.CustomProperties.Add(new CustomProperty("Magnification Index", ionOpticsAlignments.MagnificationFilterIndex.ActualValue.ToString(), RawDatatype.Integer));
                    }
                    propertyCollection.CustomProperties.Add(new CustomProperty("Align Angle", ionOpticsAlignments.MagCorrAlignment.AlignAngle.ActualValue.ToString(), RawDatatype.Double));

                }
            }

            return propertyCollection;
        }

        /// <summary>
        /// The interface is cast to the COM class so the parser's plain export can be used without
        /// user memento or databar settings.
        /// </summary>
        private static string ConvertMementoToString(IMemento memento)
        {
            IxTPrivateDataParser parser = new xTPrivateDataParserClass();
            return parser.ExportPrivateData((Rendario.XT.Instrument.gen.Memento)memento, null);
        }

        /// <summary>
        /// When the detector manager is not the expected concrete type, both the user memento and
        /// the databar configurator stay null and are passed as such.
        /// </summary>
        private static string ConvertMementoToStringEx(IMemento memento, BeamType beamType)
        {
            // databar configurator for beam needed for exporting (otherwise, an exception is thrown for FEG)
            DetectorManager detectorManager = Microscope.GetMicroscopeInterface().Imaging.DetectorManager as DetectorManager;
            Configurator databarConfigurator = null;
            UserMemento userMemento = null;
            if (detectorManager != null)
            {
                IDualBeamDataSource dataSource = detectorManager.GetDualBeamDataSource(beamType);
                databarConfigurator = ((Rendario.XT.ViewServer.gen.IBeam)dataSource.ActiveBeam).DatabarConfigurator;
                userMemento = ((Rendario.XT.ViewServer.gen.IBeam)dataSource.ActiveBeam).UserMemento;
            }

            IxTPrivateDataParser parser = new xTPrivateDataParserClass();
            return parser.ExportPrivateDataEx((Rendario.XT.Instrument.gen.Memento)memento, userMemento, databarConfigurator);
        }

        /// <summary>
        /// Rewrites the same four field-size keywords as the block at the end of GetCurrentMemento,
        /// returning the string through the ref parameter. The string is unchanged when
        /// grabSettings is null or the region is empty.
        /// </summary>
        private static void RepairMementoStringFieldSize(ref string mementoAsString, ImageGrabSettings grabSettings, IMetadataQuantified metadata)
        {
            // bug: EB size changed (+0.7µm), FEMTO on Versa 3D, FIB and Helio: field of view size (W x H) wrong (MEMENTO_TEST -r):
            //      wrong size in memento used during further processing, for example, in Qt or during saving - this fix is
            //      completely implemented in this implementation and affects only the considered components
            //      (ImageBase, Microscope, MicroscopeImage)
            if (grabSettings != null)
            {
                if (!grabSettings.ReducedAreaRegion.IsEmpty)
                {
                    StringBuilder builder = new StringBuilder(mementoAsString);
                    AdjustMementoStringValue(builder, "HFW=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.X).Value.ToString());
                    AdjustMementoStringValue(builder, "HorFieldsize=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.X).Value.ToString());   // for FEMTO
                    AdjustMementoStringValue(builder, "VFW=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.Y).Value.ToString());
                    AdjustMementoStringValue(builder, "VerFieldsize=", ((Quantity)metadata.Optics.ScanFieldOfView.Value.Y).Value.ToString());  // for FEMTO
                    mementoAsString = builder.ToString();
                }
            }
        }

        /// <summary>
        /// Rewrites the value of every occurrence of keyword. The value runs from just after the
        /// keyword to the next CRLF. Example: "HFW=0.000512\r\n" with newValue "0.000256" becomes
        /// "HFW=0.000256\r\n". The search resumes at the old line end.
        /// </summary>
        private static void AdjustMementoStringValue(StringBuilder builder, string keyword, string newValue)
        {
            int index = 0;
            while (true)
            {
                string contents = builder.ToString();
                int id = contents.IndexOf(keyword, index);
                if (id < 0)
                { // found the last one
                    break;
                }
                else
                {
                    int numberStart = id + keyword.Length;
                    int numberEnd = contents.IndexOf("\r\n", id);
                    string value = builder.ToString().Substring(numberStart, numberEnd - numberStart);
                    // Passing a start index and a count limits the replacement to this one value
                    // span, so identical text elsewhere in the builder is left untouched.
                    builder.Replace(value, newValue, numberStart, value.Length);
                    index = numberEnd;
                }
            }
        }
    }
}
