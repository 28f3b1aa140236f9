namespace Rendario.Applications.Common.Omp.Offline
{
	using System;
	using Rendario.Applications.Common.Omp.Interface.Interface;
	using Rendario.SharedObjects;
	using Rendario.Applications.Common.Omp.Interface;

	/// <summary/>
	internal class Magnification : IMagnification
	{
		/// <summary/>
		public object IOMSource { get; set; }
		
		/// <summary/>
		public uint Index { get; set; }
		
		/// <summary/>
		public ObjectiveLensMode ObjectiveLensMode { get; set; }
		
		/// <summary/>
		public double NominalMagnification { get; set; }
		
		/// <summary/>
		public double DisplayValue { get; set; }

		/// <summary/>
		public bool IsCalibrated { get; set; }

		/// <summary/>
		public double CalibratedMagnification { get; set; }

		/// <summary/>
		public double ImageRotation { get; set; }

		/// <summary/>
		public OpticalSubMode OpticalSubMode { get; set; }
	}
}
