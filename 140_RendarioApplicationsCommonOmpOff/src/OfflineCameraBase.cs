namespace Rendario.Applications.Common.Omp.Offline
{
	using System;
	using System.Drawing;
	using System.Threading;
	using Rendario.Applications.Common.Omp.Interface;
	using Rendario.Common.Metadata;
	using Rendario.Common.Metadata.Interfaces;
	using Rendario.Imaging;
	using Rendario.SharedObjects;

	/// <summary>
	/// Base for simulated cameras; optional features are reported as supported only when the
	/// concrete class implements the matching interface.
	/// </summary>
	internal abstract class OfflineCameraBase : ICameraDetector
	{
		/// <summary>
		/// Both state fields are volatile so that state written during an acquisition or insertion
		/// is seen by other threads reading it.
		/// </summary>
		volatile CameraAcquisitionState _acquisitionState;
		volatile DetectorInsertionState _insertionState = DetectorInsertionState.Retracted;
		/// <summary>
		/// The camera state never changes, so StateChanged is never raised.
		/// </summary>
		readonly CameraState _cameraState = CameraState.Operational;

		/// <summary>
		/// Gets the state of the detector.
		/// </summary>
		public event EventHandler<EventArgs<CameraState>> StateChanged = delegate { };
		
		/// <summary>
		/// Gets the state of the detector acquisition.
		/// </summary>
		public event EventHandler<EventArgs<CameraAcquisitionState>> AcquisitionStateChanged = delegate { };

		/// <summary>
		/// Gets the state of the detector insertion.
		/// </summary>
		public event EventHandler<EventArgs<DetectorInsertionState>> InsertionStateChanged = delegate { };

		protected OfflineCameraBase(string name, Detector detectorId, string commercialName)
		{
			Name = name;
			Id = detectorId;
			CommercialName = commercialName;
			Image = null;
			Metadata = null;
		}

		#region ICameraDetector methods
		
		/// <summary>
		/// Gets a value indicating whether this instance supports continuous acquisition.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports continuous acquisition; otherwise, <c>false</c>.
		/// </value>
		public bool SupportsContinuousAcquisition => this is IContinuousAcquisition;

		/// <summary>
		/// Gets the continuous acquisition.
		/// </summary>
		/// <value>
		/// The continuous acquisition.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public IContinuousAcquisition ContinuousAcquisition
		{
			// Throws rather than returning null when the subclass does not implement
			// IContinuousAcquisition.
			get
			{
				if (!SupportsContinuousAcquisition)
				{
					throw new NotSupportedException();
				}
				return this as IContinuousAcquisition;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports counting.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports counting; otherwise, <c>false</c>.
		/// </value>
		public bool SupportsCounting => this is ICounting;

		/// <summary>
		/// Gets the counting.
		/// </summary>
		/// <value>
		/// The counting.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public ICounting Counting
		{
			get
			{
				if (!SupportsCounting)
				{
					throw new NotSupportedException();
				}
				return this as ICounting;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports preview.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports preview; otherwise, <c>false</c>.
		/// </value>
		public bool SupportsPreview => this is IPreview;

		/// <summary>
		/// Gets the preview.
		/// </summary>
		/// <value>
		/// The preview.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public IPreview Preview
		{
			get
			{
				if (!SupportsPreview)
				{
					throw new NotSupportedException();
				}
				return this as IPreview;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports fractionation.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports fractionation; otherwise, <c>false</c>.
		/// </value>
		public bool SupportsFractionation => this is IFractionating;

		/// <summary>
		/// Gets the fractionating.
		/// </summary>
		/// <value>
		/// The fractionating.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public IFractionating Fractionating
		{
			get
			{
				if (!SupportsFractionation)
				{
					throw new NotSupportedException();
				}
				return this as IFractionating;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports offloading.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports offloading; otherwise, <c>false</c>.
		/// </value>
		public virtual bool SupportsOffloading => false;
		/// <summary>
		/// Gets the offloading.
		/// </summary>
		/// <value>
		/// The offloading.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public IOffloading Offloading
		{
			// SupportsOffloading can be overridden, but the cast returns null if the subclass does
			// not also implement IOffloading.
			get
			{
				if (!SupportsOffloading)
				{
					throw new NotSupportedException();
				}
				return this as IOffloading;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports async acquisition.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports async acquisition; otherwise, <c>false</c>.
		/// </value>
		public bool SupportsAsyncAcquisition => false;

		/// <summary>
		/// Gets the async acquisition.
		/// </summary>
		/// <value>
		/// The async acquisition.
		/// </value>
		/// <exception cref="System.NotSupportedException"></exception>
		public IAsyncAcquisition AsyncAcquisition
		{
			get
			{
				// Always throws, since async acquisition is never supported.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance supports compression.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance supports compression; otherwise, <c>false</c>.
		/// </value>
		public virtual bool SupportsCompression => false;

		/// <summary>
		/// Gets the state.
		/// </summary>
		/// <value>
		/// The state.
		/// </value>
		public CameraState State => _cameraState;

		/// <summary>
		/// Gets the not operational reason.
		/// </summary>
		/// <value>
		/// The not operational reason.
		/// </value>
		public string NotOperationalReason {  get { return "Reason not available"; } }

		/// <summary>
		/// Gets the state of the acquisition.
		/// </summary>
		/// <value>
		/// The state of the acquisition.
		/// </value>
		public CameraAcquisitionState AcquisitionState
		{
			get { return _acquisitionState; }
			protected set
			{
				// The event is raised only on a real change, so setting the same state twice
				// notifies listeners once.
				if (value == _acquisitionState)
				{
					return;
				}
				_acquisitionState = value;
				AcquisitionStateChanged(this, new EventArgs<CameraAcquisitionState>(value));
			}
		}

		/// <summary>
		/// Gets the state of the insertion.
		/// </summary>
		/// <value>
		/// The state of the insertion.
		/// </value>
		public DetectorInsertionState InsertionState
		{
			get { return _insertionState; }
			private set
			{
				// Same rule as AcquisitionState: listeners see only actual transitions.
				if (value == _insertionState)
				{
					return;
				}
				_insertionState = value;
				InsertionStateChanged(this, new EventArgs<DetectorInsertionState>(value));
			}
		}

		/// <summary>
		/// Revises the parameters.
		/// </summary>
		/// <param name="acqParameters">The acq parameters.</param>
		public void ReviseParameters(ICameraAcqParams acqParameters)
		{
		}

		/// <summary>
		/// Acquire an image with the given acquisition parameters.
		/// Returns Image and Metadata
		/// </summary>
		/// <param name="acqParams"></param>
		public virtual RawImageResult AcquireImage(ICameraAcqParams acqParams)
		{
			// The finally block returns the state to Idle even if image creation throws, so the
			// camera never stays Busy.
			try
			{
				AcquisitionState = CameraAcquisitionState.Busy;

				var helper = new AcquisitionHelper();
				// The fake image takes the readout area size and ignores binning; for example a
				// 2048 by 2048 area gives a 2048 by 2048 image.
				var imageSize = new Size(acqParams.Readout.Area.Width, acqParams.Readout.Area.Height);
				this.Image = helper.CreateFakeImage(imageSize);

				this.Metadata = new MetadataQuantified();

				return new RawImageResult(Image, null, Metadata, OmpFactory.Instrument.MetadataConverterHelper);
			}
			finally
			{
				AcquisitionState = CameraAcquisitionState.Idle;
			}
		}

		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		/// <value>
		/// The image.
		/// </value>
		public RawImage Image { get; protected set; }

		/// <summary>
		/// Gets or sets the metadata.
		/// </summary>
		/// <value>
		/// The metadata.
		/// </value>
		public IMetadata Metadata { get; protected set; }

		/// <summary>
		/// Gets the default acq params.
		/// </summary>
		/// <returns></returns>
		public virtual ICameraAcqParams GetDefaultAcqParams()
		{
			return new OfflineCameraAcqParams(this);
		}

		/// <summary>
		/// Gets the insertion time of the OPM.
		/// Time it takes until acquisitions can be run after insertion.
		/// </summary>
		public virtual double InsertionDelay => 1;

		/// <summary>
		/// Insert the OPM.
		/// </summary>
		public virtual void Insert()
		{
			// Inserting an already inserted camera does nothing and raises no events.
			if (InsertionState == DetectorInsertionState.Inserted)
			{
				return;
			}

			// Fake the insertion process			
			InsertionState = DetectorInsertionState.Inserting;
			// Blocks the calling thread for 200 ms so listeners can observe the Inserting state
			// before Inserted.
			Thread.Sleep(200);

			InsertionState = DetectorInsertionState.Inserted;
		}

		/// <summary>
		/// Retract the OPM.
		/// </summary>
		public virtual void Retract()
		{
			// Retracting an already retracted camera does nothing; new cameras start out
			// retracted.
			if (InsertionState == DetectorInsertionState.Retracted)
			{
				return;
			}

			// Fake the retraction process			
			InsertionState = DetectorInsertionState.Retracting;
			// Blocks the caller for 200 ms so the Retracting state is visible before Retracted.
			Thread.Sleep(200);

			InsertionState = DetectorInsertionState.Retracted;
		}

		/// <summary>
		/// Gets the location.
		/// </summary>
		/// <value>
		/// The location.
		/// </value>
		public virtual CameraLocation Location => CameraLocation.BelowViewingScreen;

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <value>
		/// The properties.
		/// </value>
		public virtual ICameraProperties Properties => new OfflineCameraProperties();

		/// <summary>
		/// Verifies the setup.
		/// </summary>
		/// <param name="acqParams">The acquisition params.</param>
		/// <returns></returns>
		public SetupVerResult VerifySetup(ICameraAcqParams acqParams)
		{
		    // Every setup passes verification in the simulation.
		    return SetupVerResult.NoError;
		}

	    /// <summary>
	    /// Gets a value indicating whether the detector supports align integrated image for segmented RIC controller.
	    /// </summary>
	    public virtual bool IsAlignIntegratedImageSupported => false;

	#endregion
		
		#region IDetector methods

		/// <summary>
		/// Gets the commercial name.
		/// </summary>
		/// <value>
		/// The commercial name.
		/// </value>
		public string CommercialName { get; }

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public Detector Id { get; }
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; }

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public DetectorType Type => DetectorType.Camera;
				
		#endregion
	}
}
