/*
 * Works on named registers. Add, delete, set, update and initialize calls each take a register
 * name, while GetRegisterList and NumberOfRegisters report the registers. OpenFile and SaveFile
 * take a file name, and Path is settable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFegRegister
    {
        string Path { get; set; }
        void AddRegister(string registerName);
        void DeleteRegister(string registerName);
        void OpenFile(string fileName);
        bool IsRegisterNameInList(string registerName);
        void SaveFile(string fileName);
        int NumberOfRegisters { get; }
        void SetRegister(string name, FegRegisterOptions optionsSettings);
        void InitializeRegistryValues(string name);
        void UpdateRegister(string name);
        /// <summary>
        /// Returns a bool, unlike OpenFile and SaveFile, which return nothing.
        /// </summary>
        bool UpdateAndSaveExtractorVoltageInAllRegisters(string fileName);
        /// <summary>
        /// These optical values are read-only, beside LastRegisterLoaded. Aperture size, offsets
        /// and name are read per ApertureMechanismId.
        /// </summary>
        double HighTension { get; }
        double ExtractorVoltage { get; }
        double GunLens { get; }
        uint SpotSize { get; }
        string LastRegisterLoaded { get; }
        InstrumentMode InstrumentMode { get; }
        double GetApertureSize(ApertureMechanismId id);
        double GetApertureOffsetX(ApertureMechanismId id);
        double GetApertureOffsetY(ApertureMechanismId id);
        string GetApertureName(ApertureMechanismId id);
        IReadOnlyList<string> GetRegisterList();
    }
}
