using System;

using LibImageRaw;
using LibImagePipeline;
using LibCompositeImage;
using HalPIABrickLib;

namespace BigSnapshotCommon
{
	/// <summary>
	/// this class provides the bind to servers
	/// </summary>
	internal class ServerConnection
	{
		#region data fields
		private ServerConnectionAdapter m_ServerBind;
		
		private LibImagePipeline.IMdlImagingManager m_IMdlImagingManager;
		private LibImagePipeline.IMdlStatusEventsServer m_HwScanServerCtrl;
		
		private HalPIABrickLib.IHalPIA m_IHalPIA;

		private LibImagePipeline.IChannelControl _IChannelControl;
		public LibImagePipeline.IHalDspbTADControl HalTadControl;
		#endregion

		public ServerConnection()
		{
		}

		/// <summary>
		/// Looks for the element specified by name in the XtControl namespace
		/// </summary>
		/// <param name="name">Name of the element to look for</param>
		/// <returns>COM interface to the element</returns>
		public object GetServerObject(string name)
		{
			if (m_ServerBind == null)
			{
				return null;
			}
			return m_ServerBind.FindObject(name);
		}


		/// <summary>
		/// Connection to the MdlImgManager
		/// </summary>
		public LibImagePipeline.IMdlImagingManager MdlImaging
		{
			get
			{
				return m_IMdlImagingManager;
			}
		}

		/// <summary>
		/// returns true if PIA we have a connection
		/// </summary>
		public bool isConnected
		{
			get
			{
				// Only the imaging manager decides this.
				return (m_IMdlImagingManager != null);
			}
		}

		/// <summary>
		/// Connection to the HalScanCtrl#
		/// </summary>
		public LibImagePipeline.IMdlStatusEventsServer HwScanCtrl
		{
			get
			{
				return m_HwScanServerCtrl;
			}
		}
		public LibImagePipeline.IMdlStatusEventsServer GetScanControl(int index)
		{
			// Path is ScanControl followed by the decimal index, so index 2 gives "ScanControl2";
			// returns null if the object is missing or of another type.
			return m_ServerBind.FindObject("Bricks\\Microscope\\HalImaging\\ScanControl" + index.ToString()) as LibImagePipeline.IMdlStatusEventsServer;
		}

		/// <summary>
		/// Same of above replaces HALPPIA Clnt parameter
		/// Connection to the HalPIA1Control
		/// </summary>
		public HalPIABrickLib.IHalPIA HalPia
		{
			get
			{
				return m_IHalPIA;
			}
		}

		public HalPIABrickLib.IHalImagingDevice03 PiaDevice
		{
			get
			{
				return m_IHalPIA.ImagingDevice;
			}
		}

		/// <summary>
		/// Connection to the Composite Image
		/// </summary>
		public LibCompositeImage.CompositeImage GetCompositeImageByIndex(int index)
		{
			// Each call in this chain must return an object; an unknown index throws rather than
			// returning null.
			return m_IMdlImagingManager.GetPhysicalChannelList().GetPhysicalChannelPipeline(index).GetCompositeImage();
		}

        /// <summary>
        /// Channel control
        /// </summary>
        public LibImagePipeline.IChannelControl ChannelControl
        {
            get
            {
                return _IChannelControl;
            }
        }

		/// <summary>
		/// Channel control of a specified channel
		/// </summary>
        /// <remarks>hard coded path</remarks>
        public LibImagePipeline.IChannelControl GetChannelControl(int index)
		{
			// Maps index 1..8 to a two-digit suffix: 1..4 give "00","10","20","30", 5..8 give
			// "01","11","21","31"; any other index falls back to "00".
			string channelIndex="00";
			switch(index)
			{
				case 1: channelIndex = "00"; break;
				case 2: channelIndex = "10"; break;
				case 3: channelIndex = "20"; break;
				case 4: channelIndex = "30"; break;
				case 5: channelIndex = "01"; break;
				case 6: channelIndex = "11"; break;
				case 7: channelIndex = "21"; break;
				case 8: channelIndex = "31"; break;
				default: channelIndex = "00"; break;
			}
			object Obj = m_ServerBind.FindObject("Bricks\\Microscope\\MdlImaging\\Module\\BeamChannelControl_"+channelIndex+".internal");
			if (Obj == null)
			{
				return null;
			}
			// Returns null when the found object does not implement IChannelControl.
			return Obj as LibImagePipeline.IChannelControl;
		}

		
		/// <summary>
		/// Connect to servers
		/// Get Interfaces
		/// </summary>
        /// <remarks>
        /// hard coded path
        /// </remarks>
		public bool Connect(string ServerName)
		{
			try
			{
                const string str_XtBrickNameBegin = "Bricks\\Microscope\\";

				// The constructor either returns an instance or throws, so the null check below
				// never triggers; failures land in the catch.
				m_ServerBind = new ServerConnectionAdapter();
				if (m_ServerBind == null)
				{
					return false;
				}
				object Obj = m_ServerBind.FindObject(str_XtBrickNameBegin+"MdlImaging\\MdlImagingManager");
				if (Obj == null)
				{
					return false;
				}
				// The manager and channel control are required; a missing one makes Connect return
				// false.
				m_IMdlImagingManager = (LibImagePipeline.IMdlImagingManager)Obj;

                /*our current xT reference service does not contain module IDs*/
                Obj = m_ServerBind.FindObject(str_XtBrickNameBegin + "MdlImaging\\Module\\BeamChannelControl_00.internal");
				if (Obj == null)
				{
					return false;
				}
				_IChannelControl = (LibImagePipeline.IChannelControl)Obj;

				// The scan control, PIA and TAD control are not checked for null, so Connect can
				// succeed with them unset.
				Obj =  m_ServerBind.FindObject(str_XtBrickNameBegin+"HalImaging\\ScanControl0");
				m_HwScanServerCtrl = (LibImagePipeline.IMdlStatusEventsServer)Obj;

                Obj = m_ServerBind.FindObject(str_XtBrickNameBegin + "HalPIA\\PIA1");
				m_IHalPIA = (HalPIABrickLib.IHalPIA)Obj;

                Obj = m_ServerBind.FindObject(str_XtBrickNameBegin + "HalImaging\\SourceControl");
				HalTadControl = (LibImagePipeline.IHalDspbTADControl)Obj;
			}
			catch (Exception)
			{
				// Any COM or cast failure is reported as false; fields assigned before the failure
				// keep their values.
				return false;
			}
			return true;
		}

		public LibImagePipeline.IMdlPatternList GetPatternList(int index)
		{
			if (m_IMdlImagingManager == null)
			{
				return null;
			}
			LibImagePipeline.IMdlPatternListGroup list = m_IMdlImagingManager.GetPatternGroupList();
			int count = list.GetListCount();
			// Null for an index outside 0..count-1 instead of passing it on to the list.
			if (index < 0 || index >= count)
			{
				return null;
			}
			return list.GetList(index);
		}
	}

	/// <summary>
	/// Adapter class to bind the unmanaged COM object into .Net
	/// </summary>
	public class ServerConnectionAdapter
	{
        private xTInstrument.BigSnapshotFactoryClass impl = null;
		public ServerConnectionAdapter()
		{
			impl = new xTInstrument.BigSnapshotFactoryClass();
		}
		public object FindObject(string path)
		{
			// HAL3.0 uses simple Naming without subnames
			return impl.ConnectToElement(path);
		}

		/// <summary>
		/// Compares the wrapped factory objects, so two adapters around the same instance are
		/// equal, and a null adapter equals one whose factory is null.
		/// </summary>
		public static bool operator ==(ServerConnectionAdapter a, ServerConnectionAdapter b)
		{
			if (object.ReferenceEquals(a, b))
				return true;
			if ((object)a == null)
				return b.impl == null;
			if ((object)b == null)
				return a.impl == null;
			return a.impl == b.impl;
		}
		public static bool operator !=(ServerConnectionAdapter a, ServerConnectionAdapter b)
		{
			return !(a == b);
		}
		/// <summary>
		/// Equals and GetHashCode keep reference identity, so they can disagree with the ==
		/// operator.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
