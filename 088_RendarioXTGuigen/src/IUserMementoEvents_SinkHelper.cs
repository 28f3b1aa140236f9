/*
 * Sink object advised on the memento's connection point: it forwards each OnUserMementoChanged
 * callback to its delegate and keeps the cookie used to unadvise it.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IUserMementoEvents_SinkHelper : IUserMementoEvents
	{
		public IUserMementoEvents_OnUserMementoChangedEventHandler m_OnUserMementoChangedDelegate;

		public int m_dwCookie;

		public void OnUserMementoChanged()
		{
			if (m_OnUserMementoChangedDelegate != null)
			{
				m_OnUserMementoChangedDelegate();
			}
		}

		internal IUserMementoEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnUserMementoChangedDelegate = null;
		}
	}
}
