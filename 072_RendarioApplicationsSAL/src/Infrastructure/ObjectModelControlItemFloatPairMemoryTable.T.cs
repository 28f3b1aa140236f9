/*
 * Adds memory-table support to the generic float pair. A companion ObjectModelMemoryTable is built
 * from the same session and object name and exposed through the persistence interface. Clear
 * resets the item's memory through IMemory, and logs any COM failure before rethrowing it as a
 * SALException.
 */
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	public class ObjectModelControlItemFloatPairMemoryTable<T> : ObjectModelControlItemFloatPair<T> where T : global::Rendario.Common.Quantities.Quantity, new()
	{
		private ObjectModelMemoryTable objectModelMemoryTable;

		public IMemoryTablePersistance Persistance => objectModelMemoryTable;

		public ObjectModelControlItemFloatPairMemoryTable(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
			// The companion table is created after the base constructor, from the same session and
			// object name.
			objectModelMemoryTable = new ObjectModelMemoryTable(sessionInfo, objectName);
		}

		public void Clear()
		{
			try
			{
				((IMemory)OMObject).Reset();
			}
			catch (COMException ex)
			{
				// The COM message is copied into the text so the logged exception shows the cause
				// without opening the inner exception.
				SALException salException = new SALException($"Could not clear the memory table of: {GetType().Name}. The error occurred was: {ex.Message}", ex);
				SalLogger.LogException(salException);
				throw salException;
			}
		}
	}
}
