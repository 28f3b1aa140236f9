/*
 * Reports sample selection as unavailable. IsAvailable is false, both sample lists are empty
 * arrays, and DefaultSample is null. ActiveSample stores whatever is assigned without checking it
 * against the lists.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

namespace Rendario.Applications.SAL.SpecimenExchange
{
  public class ToolSamples :
    IToolSamples
  {
    #region Construction and Destruction

    public ToolSamples(ISessionInformation sessionInfo, string objectName)
    {
    }

    #endregion

		public string[] AvailableSamples { get; } = new string[] { };
		public string[] AllowedSamples { get; } = new string[] { };

    #region Sample Selection interface
    public bool IsAvailable => false;

    public string ActiveSample { get; set; }

		/// <summary>
		/// Handlers are discarded, so assigning ActiveSample notifies no one.
		/// </summary>
		public event System.EventHandler<EventArgs<string>> ActiveSampleChanged
		{
			add { }
			remove { }
		}

		public string DefaultSample => null;
    #endregion
	}
}
