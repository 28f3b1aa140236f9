/*
 * Keeps a table of magnification-calibration corrections keyed by beam conditions, and mirrors it
 * to an XML file under the common application data folder. The constructor creates the folder,
 * starts a watcher on the file and loads it. Every change the watcher reports reloads the whole
 * table from disk. AddMagCalCorrectionValues merges a new measurement with any stored entry for
 * the same conditions, saves the full table and logs it. Lookups match entries on BeamType,
 * GainRange, ScanRotation and Voltage, not on dictionary key equality. Reloads, adds and file
 * reads share one static lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Generics;

namespace Rendario.Applications.SAL.Alignments
{
    public class MagCalCorrectionsTable : IMagCalCorrectionsTable
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process. Monitor locks are reentrant,
        /// so OnChanged → Reload → GetDictionaryFromFile can take it twice on one thread without
        /// blocking.
        /// </summary>
        private static readonly object fileLock = new object();
        private static readonly string fileName = "MagCalCorrectionsTable.xml";
        private readonly string filePath;
        private FileSystemWatcher watcher;

        /// <summary>
        /// Keys are found by comparing four properties, so a conditions object that is a different
        /// instance, or differs in other members, still finds its entry.
        /// </summary>
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> magCalTable =
            new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();

        public MagCalCorrectionsTable()
        {
            // The file sits in a fixed subfolder of CommonApplicationData. CreateDirectory does
            // nothing when the folder already exists.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Brimerel Scientific ToolReadiness");
            Directory.CreateDirectory(folder);
            filePath = Path.Combine(folder, fileName);
            // The watcher starts before the first Reload, so a change between the two just causes
            // one more reload.
            CreateFileWatcher(folder, fileName);
            Reload();
        }

        private void CreateFileWatcher(string path, string filter)
        {
            watcher = new FileSystemWatcher();
            watcher.Path = path;
            // FileName reports create, delete and rename, and LastWrite reports content writes.
            // That includes SaveTable's own writes, so each add is followed by a reload of the
            // file just written.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            watcher.Filter = filter;
            watcher.Changed += OnChanged;
            watcher.Created += OnChanged;
            watcher.Deleted += OnChanged;
            watcher.Renamed += OnChanged;
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Runs on a watcher thread. Taking the lock keeps a reload from swapping the table in the
        /// middle of an add's lookup, update and save.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            lock (fileLock)
            {
                Reload();
            }
        }

        /// <summary>
        /// Swaps in the table read from disk. A missing file leaves an empty table, never null,
        /// and drops any entries that were in memory. An unreadable file keeps the current table.
        /// </summary>
        public void Reload()
        {
            magCalTable = GetDictionaryFromFile();
            if (magCalTable == null)
                magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
        }

        /// <summary>
        /// Clears memory only; the file is untouched. The next watcher event or Reload brings the
        /// file's entries back, and the next add saves the emptied table plus its one new entry.
        /// </summary>
        public void Clear()
        {
            magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
        }

        public void AddMagCalCorrectionValues(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            // The merged value is computed before the lock is taken, from whatever table is
            // current at that moment.
            var valuesForStoring = GetValuesForStoring(conditions, values);

            lock (fileLock)
            {
                // Takes the first key equal on the four properties. Its value is replaced and the
                // original key object stays, so the conditions passed in are stored only for a new
                // entry.
                var key = magCalTable?.Keys.FirstOrDefault(t =>
                    t.BeamType == conditions.BeamType && t.GainRange == conditions.GainRange &&
                    t.ScanRotation == conditions.ScanRotation && t.Voltage == conditions.Voltage);

                if (key != null)
                    magCalTable[key] = valuesForStoring;
                else
                    magCalTable.Add(conditions, valuesForStoring);

                // Saving happens inside the lock. A failed save is only logged, so memory keeps
                // the new value while the file keeps the old one.
                SaveTable();
                SalLogger.Log(string.Format("Mag Cal values saved: {0}\nWith conditions:\n{1}", valuesForStoring,
                    conditions));
            }
        }

        /// <summary>
        /// With no matching entry, this returns an unchanged copy of the measured values. With a
        /// match, X and Y scale factors compose by multiplication, and orthogonality and rotation
        /// compose by addition onto the stored values.
        /// </summary>
        internal MagCalCorrectionValues GetValuesForStoring(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            var key = magCalTable?.Keys.FirstOrDefault(t =>
                t.BeamType == conditions.BeamType && t.GainRange == conditions.GainRange &&
                t.ScanRotation == conditions.ScanRotation && t.Voltage == conditions.Voltage);

            var copy = new MagCalCorrectionValues(values);

            if (key != null)
            {
                // Example: stored X 1.02 and measured X 0.98 give 1.02 × 0.98 = 0.9996 as the new
                // stored X.
                var previousX = magCalTable[key].XCorrection.Value;
                var previousY = magCalTable[key].YCorrection.Value;
                var afterX = previousX * values.XCorrection.Value;
                var afterY = previousY * values.YCorrection.Value;

                SalLogger.Log(
                    $"Mag Cal Correction values PREVIOUS X: {previousX} Y: {previousY} MEASURED X: {values.XCorrection} Y: {values.YCorrection} " +
                    $"AFTER(prev * measured) X: {afterX} Y: {afterY}");

                copy.XCorrection = afterX;
                copy.YCorrection = afterY;

                // The stored angle's raw Value is added to the measured angle read in the
                // trigonometric unit. For example, 0.010 + (−0.004) = 0.006 is stored as a
                // trigonometric Angle.
                var previousOrthogonality = magCalTable[key].Orthogonality.Value;
                var afterOrthogonalityCorrection =
                    previousOrthogonality + values.Orthogonality.GetValue(AngleUnit.Trigonometric);

                SalLogger.Log(
                    $"Mag Cal Correction values PREVIOUS Ortho: {previousOrthogonality} MEASURED Ortho: {values.Orthogonality.GetValue(AngleUnit.Trigonometric)} " +
                    $"AFTER(prev + measured) ortho: {afterOrthogonalityCorrection}");

                copy.Orthogonality = new Angle(afterOrthogonalityCorrection, AngleUnit.Trigonometric);

                var previousRotationCorrection = magCalTable[key].Rotation.Value;
                var afterRotationCorrection =
                    previousRotationCorrection + values.Rotation.GetValue(AngleUnit.Trigonometric);

                SalLogger.Log(
                    $"Mag Cal Correction values PREVIOUS rotation: {previousRotationCorrection} MEASURED rotation: {values.Rotation.GetValue(AngleUnit.Trigonometric)} " +
                    $"AFTER(prev + measured) rotation: {afterRotationCorrection}");

                copy.Rotation = new Angle(afterRotationCorrection, AngleUnit.Trigonometric);
            }

            return copy;
        }

        private void SaveTable()
        {
            try
            {
                var xmlDoc = new XmlDocument();
                var xmlSerializer =
                    new XmlSerializer(
                        typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));

                // The table is serialized into memory first. The stream must be rewound to 0, or
                // Load would start reading at the end; the parsed document is then written to the
                // file in one call.
                using (var ms = new MemoryStream())
                {
                    xmlSerializer.Serialize(ms, magCalTable);
                    ms.Position = 0;
                    xmlDoc.Load(ms);
                    xmlDoc.Save(filePath);
                }
            }
            catch (Exception e)
            {
                SalLogger.LogException(e, "Cannot save mag cal correction values to disk.");
            }
        }

        /// <summary>
        /// Uses the same four-property match as adds. It returns the stored object itself, or null
        /// when no entry matches.
        /// </summary>
        public MagCalCorrectionValues GetMagCalCorrectionValues(MagCalConditions conditions)
        {
            var key = magCalTable?.Keys.FirstOrDefault(t =>
                t.BeamType == conditions.BeamType && t.GainRange == conditions.GainRange &&
                t.ScanRotation == conditions.ScanRotation && t.Voltage == conditions.Voltage);

            return key == null ? null : magCalTable[key];
        }

        /// <summary>
        /// True as soon as the table holds at least one entry.
        /// </summary>
        public bool IsMagCalCorrectionDataAvailable()
        {
            return magCalTable.Keys.Any();
        }

        /// <summary>
        /// Returns null when the file is missing, and logs it. Reload turns that null into an
        /// empty table. A failed load is logged and returns the table already in memory.
        /// </summary>
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> GetDictionaryFromFile()
        {
            SerializableDictionary<MagCalConditions, MagCalCorrectionValues> retVal = null;

            try
            {
                // The existence check is made before the lock is taken.
                if (File.Exists(filePath))
                    lock (fileLock)
                    {
                        // A null XmlResolver stops external resources from being fetched. The text
                        // is then re-read through a reader that prohibits DTDs, so a DOCTYPE makes
                        // deserialization throw, and the catch below handles it.
                        var xmlDoc = new XmlDocument { XmlResolver = null };
                        xmlDoc.Load(filePath);
                        using (var stringReader = new StringReader(xmlDoc.OuterXml))
                        {
                            var xmlSerializer =
                                new XmlSerializer(
                                    typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));
                            using (XmlReader reader = new XmlTextReader(stringReader) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                retVal = (SerializableDictionary<MagCalConditions, MagCalCorrectionValues>)
                                    xmlSerializer.Deserialize(reader);
                            }
                        }
                    }
                else
                    SalLogger.LogWarning("No mag cal file exists at the following location: " + filePath);
            }
            catch (Exception e)
            {
                SalLogger.LogException(e, "Cannot load mag cal correction values from disk.");
                retVal = magCalTable;
            }

            return retVal;
        }
    }
}
