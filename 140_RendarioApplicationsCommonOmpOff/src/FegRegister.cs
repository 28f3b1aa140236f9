/*
 * Keeps a file path and the name of the last loaded register, and otherwise answers with fixed
 * values. Loading or initializing a register switches the shared instrument's mode, so register
 * names decide between TEM and STEM mode.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class FegRegister : OmpBaseOffline, IFegRegister
	{
		private IInstrument Instrument { get; }

		public string Path { get; set; }

		public void AddRegister(string registerName)
		{
		}

		public void DeleteRegister(string registerName)
		{
		}

		public void OpenFile(string fileName)
		{
			Path = fileName;
		}

		/// <summary>
		/// Requires a path set by OpenFile or SaveFile first; after that, every name counts as
		/// present.
		/// </summary>
		public bool IsRegisterNameInList(string registerName)
		{
			if (string.IsNullOrWhiteSpace(Path))
			{
				throw new FegRegisterException("File needs to be opened");
			}
			return true;
		}

		public void SaveFile(string fileName)
		{
			Path = fileName;
		}

		public int NumberOfRegisters => 1;

		public FegRegister(IInstrument instrument)
		{
			Instrument = instrument;
		}

		public void SetRegister(string name, FegRegisterOptions optionsSettings)
		{
			// The check is case-sensitive: "STEM-1" selects STEM but "Stem-1" selects TEM. A null
			// name throws NullReferenceException before LastRegisterLoaded changes.
			Instrument.Mode = ((name.Contains("STEM")) ? InstrumentMode.STEM : InstrumentMode.TEM);
			LastRegisterLoaded = name;
		}

		public void InitializeRegistryValues(string name)
		{
			Instrument.Mode = ((name.Contains("STEM")) ? InstrumentMode.STEM : InstrumentMode.TEM);
		}

		public void UpdateRegister(string name)
		{
		}

		public bool UpdateAndSaveExtractorVoltageInAllRegisters(string fileName)
		{
			return true;
		}

		public double HighTension => 200000.0;

		public double ExtractorVoltage => 39000.0;

		public double GunLens => 3.0;

		public uint SpotSize => 7u;

		public string LastRegisterLoaded { get; private set; }

		public InstrumentMode InstrumentMode => Instrument.Mode;

		public double GetApertureSize(ApertureMechanismId id)
		{
			// Scales with the enum's numeric value, so an id with value 2 gives 2E-05; the two
			// offset methods below follow the same rule.
			return 1E-05 * (int)id;
		}

		public double GetApertureOffsetX(ApertureMechanismId id)
		{
			return 1E-05 * (int)id;
		}

		public double GetApertureOffsetY(ApertureMechanismId id)
		{
			return 1E-05 * (int)id;
		}

		public string GetApertureName(ApertureMechanismId id)
		{
			// Appends the character 0 to the enum's name, so an id named A gives "A0".
			return $"{id}0";
		}

		public IReadOnlyList<string> GetRegisterList()
		{
			return new List<string> { "FegRegister1" };
		}
	}
}
