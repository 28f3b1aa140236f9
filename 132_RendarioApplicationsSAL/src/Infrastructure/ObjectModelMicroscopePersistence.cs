/*
 * Wraps an object-model object and runs load, save and clear operations on it through reflected
 * methods, each invoked with the path given at construction. Each operation first requires its
 * method handle to be non-null and otherwise throws NotSupportedException. IsAvailableOnXtVersion
 * reports whether all three handles are set. The handles are static, so every instance shares
 * them, and the constructor's assignments affect all instances.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Common.Metadata;
using xTInstrument;
namespace Rendario.Applications.SAL.Infrastructure
{
	public class ObjectModelMicroscopePersistence : ObjectModelObject, IInstrumentParameterPersistence, IMemoryTablePersistance, IIsAvailable
	{
		#region ctors
		public ObjectModelMicroscopePersistence(ISessionInformation sessionInfo, string objectName, string pathway)
			: base(sessionInfo, objectName)
		{
			try
			{
				load = null;
				save = null;
				clear = null;
				path = pathway;
			}
			catch (Exception)
			{
				load = null;
				save = null;
				clear = null;
			}
		}
		#endregion

		#region IMemoryTablePersistence Members

		public bool IsAvailableOnXtVersion()
		{
			return load != null && save != null && clear != null;
		}

		public void Clear()
		{
			if (clear == null)
			{
				throw new NotSupportedException();
			}

			try
			{
				// A COMException from the invoked method, which arrives wrapped in a
				// TargetInvocationException, is wrapped and logged; other exceptions pass through.
				clear.Invoke(this.OMObject, new object[] {path});
			}
			catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
			{
				var exception = new SALException(
					string.Format("Could not clear the memory table of: {0}. The error occurred was: {1}", GetType().Name,
					              e.Message), e);
				SalLogger.LogException(exception, string.Empty);
				throw exception;
			}
		}

		public void Load()
		{
			if (load == null)
			{
				throw new NotSupportedException();
			}

			try
			{
				load.Invoke(OMObject, new object[]{path});
			}
			catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
			{
				// As in Clear, only a COMException unwrapped from the TargetInvocationException is
				// caught. The message names the runtime type through GetType, so a subclass
				// reports its own name.
				var exception = new SALException(
					string.Format("Could not load the memory table of: {0}. The error occurred was: {1}", GetType().Name,
					              e.Message), e);
				SalLogger.LogException(exception, string.Empty);
				throw exception;
			}
		}

		public void Save()
		{
			if (save == null)
			{
				throw new NotSupportedException();
			}

			try
			{
				save.Invoke(OMObject, new object[] {path});
			}
			catch (TargetInvocationException tie) when (tie.InnerException is COMException e)
			{
				var exception = new SALException(
					string.Format("Could not save the memory table of: {0}. The error occurred was: {1}", GetType().Name,
					              e.Message), e);
				SalLogger.LogException(exception, string.Empty);
				throw exception;
			}
		}
		#endregion

		#region fields

		private static MethodInfo load;
		private static MethodInfo save;
		private static MethodInfo clear;
		/// <summary>
		/// Passed as the single argument to each reflected call, so the three operations on one
		/// instance all target the same path.
		/// </summary>
		private string path;
		#endregion fields
	}
}
