/*
 * Keeps a table of MagCal correction values keyed by beam type, gain range, scan rotation and
 * voltage, mirrored in an XML file in a shared common application data folder. The constructor
 * makes sure the folder exists, starts a FileSystemWatcher on that one file, and loads the table.
 * After that, a change, creation, deletion or rename of the file reloads the table.
 * AddMagCalCorrectionValues folds a new measurement into any matching stored entry through
 * GetValuesForStoring, writes the whole table with SaveTable, and logs the result. Lookups compare
 * those four condition fields instead of relying on dictionary key equality.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Rendario.Common.Quantities;
using Rendario.Generics;

namespace Rendario.Applications.SAL.Alignments
{
    // Ion MagCal corrections are stored in MagCalCorrectionsTable.xml in a shared folder under %CommonApplicationData%,
    // which has read and write access permissions for all users.
    public class MagCalCorrectionsTable : IMagCalCorrectionsTable
    {
        /// <summary>
        /// This lock is static, so every instance in the process shares it for reloads, adds and
        /// file loads. C# lock is re-entrant, so GetDictionaryFromFile can take it again while
        /// OnChanged already holds it.
        /// </summary>
        private static readonly object fileLock = new object();
        private readonly string filePath;
        /// <summary>
        /// The file name also serves as the watcher filter, so only events for this file trigger a
        /// reload.
        /// </summary>
        private static readonly string fileName = "MagCalCorrectionsTable.xml";
        private FileSystemWatcher watcher;
        
        // Model class for storing conditions and correction set as key and value
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();

        public MagCalCorrectionsTable()
        {
            // The directory must exist before the watcher is set up, because
            // FileSystemWatcher.Path rejects a missing folder. CreateDirectory does nothing if the
            // folder already exists.
            string directoryPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Brimerel Scientific ToolReadiness");
            Directory.CreateDirectory(directoryPath);
            filePath = Path.Combine(directoryPath, fileName);
            CreateFileWatcher(directoryPath, fileName);
            // Reload runs last, so the table starts from the file's contents; with no file yet,
            // the table starts empty.
            Reload();
        }

        private void CreateFileWatcher(string path, string filter)
        {
            watcher = new FileSystemWatcher();
            watcher.Path = path;

            // Watch for changes in LastAccess and LastWrite times, and the renaming of files or directories.
            watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite
                                   | NotifyFilters.FileName;

            // Only watch the corrections table file.
            watcher.Filter = filter;

            // Add event handlers.
            watcher.Changed += OnChanged;
            // Created, Deleted and Renamed share one handler. Deleting or renaming the file away
            // therefore reloads from a missing file, which leaves an empty table.
            watcher.Created += OnChanged;
            watcher.Deleted += OnChanged;
            watcher.Renamed += OnChanged;

            // Begin watching.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Watcher events arrive on a worker thread, and the lock keeps a reload from overlapping
        /// an add or another reload. SaveTable writes this same file, so each add can itself raise
        /// an event that reloads what was just written.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            lock (fileLock)
            {
                Reload();
            }
        }

        /// <summary>
        /// This function will get invoked whenever there is any change detected on the mag cal 
        /// corrections file
        /// Also works as constructor
        /// </summary>
        public void Reload()
        {
            // A missing file yields null, which is replaced by an empty table so that the lookups
            // further down never see null. An unreadable file keeps the current table.
            magCalTable = GetDictionaryFromFile();
            if (magCalTable == null)
            {
                magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
            }
        }

        /// <summary>
        /// This empties only the in-memory table and writes nothing. The file keeps its entries, so
        /// the next watcher event or Reload brings them back.
        /// </summary>
        public void Clear()
        {
            magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
        }

        /// <summary>
        /// The combined values are computed first. Then, under the lock, the entry is replaced or
        /// added and the file is written. Example: a stored X of 1.02 and a measured X of 0.98 are
        /// stored as 1.02 * 0.98 = 0.9996.
        /// </summary>
        public void AddMagCalCorrectionValues(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            MagCalCorrectionValues valsForStore = this.GetValuesForStoring(conditions, values);
            lock (fileLock)
            {
                // Matching uses the four condition fields. When an entry matches, its existing key
                // object is kept, and the conditions instance passed in is not stored.
                var existingItem = magCalTable?.Keys.FirstOrDefault(t => (t.BeamType == conditions.BeamType
                    && t.GainRange == conditions.GainRange
                    && t.ScanRotation == conditions.ScanRotation
                    && t.Voltage == conditions.Voltage));
                if (existingItem != null)
                {
                    // replace existing entry
                    magCalTable[existingItem] = valsForStore;
                }
                else 
                {
                    magCalTable.Add(conditions, valsForStore);
                }
                // SaveTable logs a save failure and does not rethrow it. The new entry therefore
                // stays in memory and the message below is still logged.
                SaveTable();
                SalLogger.Log(
                    string.Format("Mag Cal values saved: {0}\nWith conditions:\n{1}",
                        valsForStore, conditions));
            }
        }

        /// <summary>
        /// With no matching entry, this returns a copy of the measured values. Otherwise the X and
        /// Y factors multiply and the two angles add. Example: stored X 1.02, Y 0.99, orthogonality
        /// 0.5, rotation 1.0, and measured X 0.98, Y 1.01, orthogonality 0.2°, rotation -0.4°, give
        /// X 0.9996, Y 0.9999, orthogonality 0.7° and rotation 0.6°.
        /// </summary>
        internal MagCalCorrectionValues GetValuesForStoring(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            var existingMagValues = magCalTable?.Keys.FirstOrDefault(t => (t.BeamType == conditions.BeamType
                && t.GainRange == conditions.GainRange
                && t.ScanRotation == conditions.ScanRotation
                && t.Voltage == conditions.Voltage));

            // The copy starts from the measured values. Only X, Y, orthogonality and rotation are
            // replaced below, and only when a stored entry exists.
            MagCalCorrectionValues newMagValues = new MagCalCorrectionValues(values);
            if (existingMagValues != null)
            {
                double xPrev = magCalTable[existingMagValues].XCorrection.Value; // Already Stored Value
                double yPrev = magCalTable[existingMagValues].YCorrection.Value; // Already Stored Value
                double x = xPrev * values.XCorrection.Value; // Stored Value * Measured Value
                double y = yPrev * values.YCorrection.Value; // Stored Value * Measured Value
                SalLogger.Log(string.Format("Mag Cal Correction values PREVIOUS X: {0} Y: {1} MEASURED X: {2} Y: {3} ", xPrev, yPrev, values.XCorrection, values.YCorrection)
                    + string.Format("AFTER(prev * measured) X: {0} Y: {1}", x, y));
                newMagValues.XCorrection = x;
                newMagValues.YCorrection = y;
                
                // The stored Value is used as it is, while the measured angle is read in degrees.
                // The sum is stored as an Angle in degrees.
                double orthoPrev = magCalTable[existingMagValues].Orthogonality.Value; // Already Stored Value
                double ortho = orthoPrev + values.Orthogonality.GetValue(AngleUnit.Degree); // Stored Value + Measured Value
                SalLogger.Log(string.Format("Mag Cal Correction values PREVIOUS Ortho: {0} MEASURED Ortho: {1} ", orthoPrev, values.Orthogonality.GetValue(AngleUnit.Degree))
                    + string.Format("AFTER(prev + measured) ortho: {0}", ortho));
                newMagValues.Orthogonality = new Angle(ortho, AngleUnit.Degree);
                double rotationPrev = magCalTable[existingMagValues].Rotation.Value; // Already Stored Value
                double rotation = rotationPrev + values.Rotation.GetValue(AngleUnit.Degree); // Stored Value + Measured Value
                SalLogger.Log(string.Format("Mag Cal Correction values PREVIOUS rotation: {0} MEASURED rotation: {1} ", rotationPrev, values.Rotation.GetValue(AngleUnit.Degree))
                    + string.Format("AFTER(prev + measured) rotation: {0}", rotation));
                newMagValues.Rotation = new Angle(rotation, AngleUnit.Degree);
            }
            return newMagValues;
        }

        private void SaveTable()
        {
            try
            {
                var doc = new XmlDocument();
                // Serialization goes to memory first, so if Serialize throws, filePath is not
                // touched.
                var serializer = new XmlSerializer(typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));
                using (MemoryStream stream = new MemoryStream())
                {
                    //Serializing Object to Memory Stream
                    serializer.Serialize(stream, magCalTable);
                    // The stream is rewound so that Load reads from the start of what Serialize
                    // wrote.
                    stream.Position = 0;
                    // Loading memory stream into XML Document
                    doc.Load(stream);
                    doc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                SalLogger.LogException(ex, "Cannot save mag cal correction values to disk.");
            }
        }

        /// <summary>
        /// Returns null when no entry matches all four condition fields, so callers must check the
        /// result.
        /// </summary>
        public MagCalCorrectionValues GetMagCalCorrectionValues(MagCalConditions conditions)
        {
            var existingMagValues = magCalTable?.Keys.FirstOrDefault(t => (t.BeamType == conditions.BeamType
                && t.GainRange == conditions.GainRange
                && t.ScanRotation == conditions.ScanRotation
                && t.Voltage == conditions.Voltage));

            if (existingMagValues == null)
                return null;

            return magCalTable[existingMagValues];
        }

        /// <summary>
        /// True when the table holds at least one entry, whether it was loaded from the file or
        /// added.
        /// </summary>
        public bool IsMagCalCorrectionDataAvailable()
        {
            return magCalTable.Keys.Any();
        }

        /// <summary>
        /// Returns the table read from disk, null when the file does not exist, or the current
        /// in-memory table on any failure. Reload turns the null into an empty table.
        /// </summary>
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> GetDictionaryFromFile()
        {
            SerializableDictionary<MagCalConditions, MagCalCorrectionValues> tableFromFile = null;
            try
            {
                if (File.Exists(filePath))
                {
                    lock (fileLock)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, no external entities or DTDs are fetched while the
                        // document loads.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(filePath);
                        // The loaded XML is read again as a string through an XmlTextReader that
                        // also prohibits DTDs, and XmlSerializer deserializes the table from that
                        // reader.
                        using (var reader = new StringReader(xmlDoc.OuterXml))
                        {
                            var serializer = new XmlSerializer(typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));
                            using (XmlReader fileReader = new XmlTextReader(reader) { XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit })
                            {
                                tableFromFile = (SerializableDictionary<MagCalConditions, MagCalCorrectionValues>)serializer.Deserialize(fileReader);
                            }
                        }
                    }
                }
                else
                {
                    SalLogger.LogWarning("No mag cal file exists at the following location: " + filePath);
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is logged and the current in-memory table is returned,
                // so Reload keeps it.
                SalLogger.LogException(ex, "Cannot load mag cal correction values from disk.");
                tableFromFile = magCalTable;
            }
            return tableFromFile;
        }
    }
}
