/*
 * Adds memory-table support to the non-generic float pair: a companion ObjectModelMemoryTable
 * serves as persistence, and Clear resets the memory. The AutoSave subclass overrides
 * SetTargetValue so that each successful write can also append a record to the memory.
 */
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
	public class ObjectModelControlItemFloatPairMemoryTable : ObjectModelControlItemFloatPair
	{
		private ObjectModelMemoryTable objectModelMemoryTable;

		public IMemoryTablePersistance Persistance => objectModelMemoryTable;

		public ObjectModelControlItemFloatPairMemoryTable(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
			// The companion table shares this item's session and object name.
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
				SALException salException = new SALException($"Could not clear the memory table of: {GetType().Name}. The error occurred was: {ex.Message}", ex);
				// The exception is logged before it is thrown, so the failure is recorded even if
				// a caller swallows it.
				SalLogger.LogException(salException);
				throw salException;
			}
		}
	}

	public class ObjectModelControlItemFloatPairMemoryTableAutoSave : ObjectModelControlItemFloatPairMemoryTable
	{
		public ObjectModelControlItemFloatPairMemoryTableAutoSave(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{
		}

		/// <summary>
		/// The target is written first and a record is added afterwards. A failed write throws
		/// before any record is added.
		/// </summary>
		public override void SetTargetValue(double firstValue, double secondValue, CallType type)
		{
			base.SetTargetValue(firstValue, secondValue, type);
			// A record is added only when the object implements both IMemory2 and IMemory and
			// IMemory.Mode equals 1. In every other case the override behaves like the base call.
			IMemory2 memory = OMObject as IMemory2;
			if (memory != null)
			{
				IMemory iMemory = OMObject as IMemory;
				if (iMemory != null && iMemory.Mode == 1)
				{
					memory.AddRecord();
				}
			}
		}
	}
}
