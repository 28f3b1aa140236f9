using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Registry of the beams found on the instrument; a beam whose source returns null is left out
	/// of both collections.
	/// </summary>
	public class BeamsFunctionGroup : FunctionGroup, IBeams
	{
		private InfraredBeam infraredBeam;
		private NavCamBeam navCamBeam;

		/// <summary>
		/// The Beam types exposed in the SAL.
		/// The list is used to decide which Beams to instantiate and which not.
		/// It is also used to prevent trying to check for existence of Beams that
		/// are not available on the system.
		/// </summary>
		private readonly List<BeamType> availableBeams = new List<BeamType>();

		/// <summary>
		/// A map between the Beam types and the Beam instances available in the SAL.
		/// Only the keys corresponding to the Beams in the availableBeams collection exist.
		/// </summary>
		private readonly Dictionary<BeamType, IBeam> beams = new Dictionary<BeamType, IBeam>();

		/// <summary>
		/// Instantiates a BeamsFunctionGroup.
		/// </summary>
		/// <param name="sessionInfo">The session info to be used for sysconfig, logging and error reporting.</param>
		public BeamsFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
			: base(configuration, sessionInfo)
		{
			// Sources are queried in a fixed order, electron, ion, infrared, which is also the
			// order of AvailableBeams.
			var electronBeam = ElectronBeamSource.CreateBeam(configuration, sessionInfo);
			if (electronBeam != null)
			{
				availableBeams.Add(BeamType.BeamTypeElectron);
				beams.Add(BeamType.BeamTypeElectron, electronBeam.Interface);
			}

			var ionBeam = IonBeamSource.CreateBeam(configuration, sessionInfo);
			if (ionBeam != null)
			{
				availableBeams.Add(BeamType.BeamTypeIon);
				beams.Add(BeamType.BeamTypeIon, ionBeam.Interface);
			}

			var infraredBeam = InfraredBeamSource.CreateBeam(configuration, sessionInfo);
			if (infraredBeam != null)
			{
				availableBeams.Add(BeamType.BeamTypeInfrared);
				beams.Add(BeamType.BeamTypeInfrared, infraredBeam.Interface);
				this.infraredBeam = infraredBeam.ConcreteClass;
			}

			// The navigation camera is always created and is not listed in AvailableBeams or the
			// beam map.
			navCamBeam = new NavCamBeam(sessionInfo, @"Instrument.Beams.NavCam");
		}

		/// <summary>
		/// Only the infrared beam needs the microscope parent, which is available here and not in
		/// the constructor.
		/// </summary>
		protected override void Initialize()
		{
			if (AvailableBeams.Contains(BeamType.BeamTypeInfrared))
			{
				infraredBeam?.Initialize(microscopeParent);
			}
		}

		/// <summary>
		/// Each accessor returns null when the beam is absent or does not implement the requested
		/// interface.
		/// </summary>
		public IElectronBeam ElectronBeam => beams.ContainsKey(BeamType.BeamTypeElectron) ? beams[BeamType.BeamTypeElectron] as IElectronBeam : null;

		public IIonBeam IonBeam => beams.ContainsKey(BeamType.BeamTypeIon) ? beams[BeamType.BeamTypeIon] as IIonBeam : null;

		public IInfraredBeam InfraredBeam => beams.ContainsKey(BeamType.BeamTypeInfrared) ? beams[BeamType.BeamTypeInfrared] as IInfraredBeam : null;

		public INavCamBeam NavCamBeam => navCamBeam;

		public ICollection<BeamType> AvailableBeams => availableBeams.AsReadOnly();

		public IBeam this[BeamType beamType] => beams.ContainsKey(beamType) ? beams[beamType] : null;
	}

	internal class CreateBeamData<T, IT>
	{
		public CreateBeamData(T concreteClass, IT @interface)
		{
			ConcreteClass = concreteClass;
			Interface = @interface;
		}

		public T ConcreteClass { get; }

		public IT Interface { get; }

	}
}
