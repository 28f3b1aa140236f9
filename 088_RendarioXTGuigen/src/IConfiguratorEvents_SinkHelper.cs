/*
 * The object advised on the connection point: it implements the callback interface and forwards
 * each OnConfigurationChanged to one stored delegate. m_dwCookie lets the provider unadvise it
 * later.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IConfiguratorEvents_SinkHelper : IConfiguratorEvents
	{
		public IConfiguratorEvents_OnConfigurationChangedEventHandler m_OnConfigurationChangedDelegate;

		public int m_dwCookie;

		public void OnConfigurationChanged()
		{
			if (m_OnConfigurationChangedDelegate != null)
			{
				m_OnConfigurationChangedDelegate();
			}
		}

		internal IConfiguratorEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnConfigurationChangedDelegate = null;
		}
	}
}
