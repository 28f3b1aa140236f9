using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Generics;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Class handles operations on the MagCalCorrectionsTable 
    /// Used to save,load,add,get and clear Cal correction values
    /// </summary>
    public class MagCalCorrectionsTable : IMagCalCorrectionsTable
    {
        /// <summary>
        /// The file is shared machine wide under common application data; the static lock is shared
        /// by every instance in the process.
        /// </summary>
        private readonly string filePath;
        private static readonly object fileLock = new object();
        private static readonly string fileName = "MagCalCorrectionsTable.xml";
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
        private FileSystemWatcher watcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="MagCalCorrectionsTable"/> class.
        /// </summary>
        public MagCalCorrectionsTable()
        {
            string exportDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Example Instruments ToolReadiness");
            Directory.CreateDirectory(exportDir);
            filePath = Path.Combine(exportDir, fileName);
            CreateFileWatcher(exportDir, fileName);

            // Reload runs after the watcher has started, so a file that changes during the first
            // load still triggers a reload.
            this.Reload();
        }

        /// <summary>
        /// Initialize a file watcher to watch for changes to the file containing the MagCal values
        /// Add event listeners for file rename, delete, create and changes to the file.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filter"></param>
        private void CreateFileWatcher(string path, string filter)
        {
            watcher = new FileSystemWatcher();
            watcher.Path = path;

            // LastAccess is included, so plain reads can also raise Changed and cause a reload.
            watcher.NotifyFilter = NotifyFilters.FileName // will fire if the file is removed and changed to another name
                | NotifyFilters.LastWrite
                | NotifyFilters.LastAccess;
            watcher.Filter = filter;

            // Add event handlers.
            watcher.Changed += OnChanged;
            watcher.Created += OnChanged;
            watcher.Deleted += OnChanged;
            watcher.Renamed += OnChanged;

            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Called when MagCal file changes - lock file and reload contents
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            // Watcher events arrive on a pool thread; the lock keeps a reload from overlapping a
            // save inside this process.
            lock (fileLock)
            {
                this.Reload();
            }
        }

        /// <summary>
        /// Reload Mag Cal correction values from file
        /// If values do not exist - clear table
        /// </summary>
        public void Reload()
        {
            // A missing file gives null, which becomes an empty table; an unreadable file keeps
            // the values held in memory.
            var loadedTable = GetDictionaryFromFile();

            if (loadedTable == null)
            {
                loadedTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
            }

            magCalTable = loadedTable;
        }

        /// <summary>
        /// Clear all Mag Cal Corrections in the table
        /// </summary>
        public void Clear()
        {
            // Only memory is cleared; the file stays as it is until the next save, and a reload
            // brings the old values back.
            magCalTable = new SerializableDictionary<MagCalConditions, MagCalCorrectionValues>();
        }

        /// <summary>
        /// Adds or updates magnetic field correction values for given conditions.
        /// Correction values that are measured on tool are calculated with previous values on the system and new values are added.
        /// </summary>
        /// <param name="conditions"> Condition for new correction values. Each combination fo conditions indicates different scan field.</param>
        /// <param name="values"> Magnetic field correction values measured on the tool. </param>
        public void AddMagCalCorrectionValues(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            // Values are combined before the lock is taken, so a reload in between can change the
            // base used for the lookup.
            MagCalCorrectionValues measuredCalValues = GetValuesForStoring(conditions, values);
            lock (fileLock)
            {
               
                // Keys match on beam type, gain range, scan rotation and voltage, not on key
                // equality, so equal conditions with different instances still replace the stored
                // entry.
                var existingKey = magCalTable?.Keys.FirstOrDefault(t =>
                    t.BeamType == conditions.BeamType &&
                    t.GainRange == conditions.GainRange &&
                    t.ScanRotation == conditions.ScanRotation &&
                    t.Voltage == conditions.Voltage);

                if (existingKey != null)
                {
                    magCalTable[existingKey] = measuredCalValues;
                }
                else
                {
                    magCalTable.Add(conditions, measuredCalValues);
                }

                // Every add rewrites the whole file; the watcher then sees that write and reloads
                // the table.
                SaveTable();
                SalLogger.Log($"Mag Cal values saved: {measuredCalValues}\nWith conditions:\n{conditions}");
            }
        }


        /// <summary>
        /// Combines correction values measured on the tool with correction values that are present in the magCalTable.
        /// Operation is done since magnetic correction values are applied one after another so you should not overwrite values.
        /// </summary>
        /// <param name="conditions"> Electronic conditions that exist for selected correction values</param>
        /// <param name="values"> Magnetic Correction values that were measurred on the tool .</param>
        /// <returns> Correction values after with new values applied.</returns>
        internal MagCalCorrectionValues GetValuesForStoring(MagCalConditions conditions, MagCalCorrectionValues values)
        {
            var existingKey = magCalTable?.Keys.FirstOrDefault(t =>
                    t.BeamType == conditions.BeamType &&
                    t.GainRange == conditions.GainRange &&
                    t.ScanRotation == conditions.ScanRotation &&
                    t.Voltage == conditions.Voltage);

            // Works on a copy of the caller's values, so the argument is never changed.
            var measuredCalValues = new MagCalCorrectionValues(values);
            if (existingKey != null)
            {
                var existingXCorrection = this.magCalTable[existingKey].XCorrection.Value;
                var existingYCorrection = this.magCalTable[existingKey].YCorrection.Value;
                // Scale factors multiply: stored X 1.02 and measured 0.99 give 1.0098.
                var newXValue = existingXCorrection * values.XCorrection.Value;
                var newYValue = existingYCorrection * values.YCorrection.Value;
                // Log existing values:
                SalLogger.Log($"Mag Cal Correction values PREVIOUS X: {existingXCorrection} Y: {existingYCorrection}"
                    + $" MEASURED X: {values.XCorrection} Y: {values.YCorrection} "
                    + $"AFTER(prev * measured) X: {newXValue} Y: {newYValue}");

                measuredCalValues.XCorrection = newXValue;
                measuredCalValues.YCorrection = newYValue;


                double currentOrthogonalityValue = this.magCalTable[existingKey].Orthogonality.Value;
                // Angles add in degrees: stored ortho 0.3 and measured -0.1 give 0.2. The stored
                // Value is read as degrees, so stored angles must be in degrees.
                double newOrthogonalityValue = currentOrthogonalityValue + values.Orthogonality.GetValue(AngleUnit.Degree);
                // Log existing values:
                SalLogger.Log($"Mag Cal Correction values PREVIOUS Ortho: {currentOrthogonalityValue} MEASURED Ortho: {values.Orthogonality.GetValue(AngleUnit.Degree)} " +
                                                                             $"AFTER(prev + measured) ortho: {newOrthogonalityValue}");

                // Add additional values to existing correction:
                measuredCalValues.Orthogonality = new Angle(newOrthogonalityValue, AngleUnit.Degree);

                double currentRotationValue = this.magCalTable[existingKey].Rotation.Value;
                double newRotationValue = currentRotationValue + values.Rotation.GetValue(AngleUnit.Degree);

                // Log existing values:
                SalLogger.Log($"Mag Cal Correction values PREVIOUS rotation: {currentRotationValue} MEASURED rotation: {values.Rotation.GetValue(AngleUnit.Degree)} " +
                                        $"AFTER(prev + measured) rotation: {newRotationValue}");

                // Add additional values to existing correction:
                measuredCalValues.Rotation = new Angle(newRotationValue, AngleUnit.Degree);
            }
            // With no stored entry, the measured values are stored unchanged.
            return measuredCalValues;
        }

        /// <summary>
        /// Saves correction values dictionary object to the disk as XML file.
        /// </summary>
        private void SaveTable()
        {
            try
            {
                // Round trip through XmlDocument before writing; any failure is logged and not
                // thrown, so a failed save does not reach the caller.
                var doc = new XmlDocument();
                var sertow = new XmlSerializer(typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));
                using (var memoryStream = new MemoryStream())
                {
                    sertow.Serialize(memoryStream, magCalTable);

                    memoryStream.Position = 0;
                    doc.Load(memoryStream);
                    doc.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                SalLogger.LogException(ex, "Cannot save mag cal correction values to disk.");
            }
        }

        /// <summary>
        /// Gets magnetic field correction values for given conditions
        /// </summary>
        /// <param name="conditions">Used to find apropriate magnetic correction values</param>
        /// <returns>Object with magnetic correction values</returns>
        public MagCalCorrectionValues GetMagCalCorrectionValues(MagCalConditions conditions)
        {
            var existingKey = magCalTable?.Keys.FirstOrDefault(t =>
                    t.BeamType == conditions.BeamType &&
                    t.GainRange == conditions.GainRange &&
                    t.ScanRotation == conditions.ScanRotation &&
                    t.Voltage == conditions.Voltage);

            // Returns null when no entry matches, so callers must check for null.
            return existingKey == null ? null : magCalTable[existingKey];
        }

        /// <summary>
        /// Verifies if there is magnetic correcttion value for at leaset one vscan field.
        /// </summary>
        /// <returns> True if table contains at leaset one conditions entry. </returns>
        public bool IsMagCalCorrectionDataAvailable()
        {
            // Reload never leaves the table null, so Keys can be read directly here.
            return magCalTable.Keys.Any();
        }

        /// <summary>
        /// Load mag cal dictionary from XML file
        /// Return null if file does not exist
        /// </summary>
        private SerializableDictionary<MagCalConditions, MagCalCorrectionValues> GetDictionaryFromFile()
        {
            SerializableDictionary<MagCalConditions, MagCalCorrectionValues> serializedTable = null;

            try
            {
                if (File.Exists(filePath))
                {
                    lock (fileLock)
                    {
                        var doc = new XmlDocument();
                        // No resolver and DTDs prohibited, so external entities and DTDs are not
                        // processed when the file is loaded.
                        doc.XmlResolver = null;
                        doc.Load(filePath);

                        using (StringReader stringReader = new StringReader(doc.OuterXml))
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializableDictionary<MagCalConditions, MagCalCorrectionValues>));
                            using (XmlReader reader = new XmlTextReader(stringReader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                            {
                                serializedTable = (SerializableDictionary<MagCalConditions, MagCalCorrectionValues>)xmlSerializer.Deserialize(reader);
                            }
                        }
                    }
                }
                else
                {
                    // A missing file is expected on a fresh machine; the caller then starts from
                    // an empty table.
                    SalLogger.LogWarning("No mag cal file exists at the following location: " + filePath);
                }
            }
            catch (Exception e)
            {
                SalLogger.LogException(e, "Cannot load mag cal correction values from disk.");
                serializedTable = magCalTable;
            }

            return serializedTable;
        }

    }
}
