/*
 * Exposes the object model's memory Load and Save through reflection. The constructor looks up
 * both methods by name, IsAvailable reports whether both were found, and each operation invokes
 * its method on OMObject and turns a COM failure into a logged SALException.
 */
using System.Reflection;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// This class wraps the memory tables public interface.
	/// </summary>
	public class ObjectModelMemoryTable : ObjectModelObject, IMemoryTablePersistance, IIsAvailable
	{
		/// <summary>
		/// These fields are static, so all instances share them, and each construction looks them
		/// up again and overwrites them.
		/// </summary>
		private static MethodInfo load;
		private static MethodInfo save;

		public ObjectModelMemoryTable(ISessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
		{
			try
			{
				// GetMethod returns null when no such public method exists and throws when the
				// name is overloaded. In that case the catch clears both fields.
				load = typeof(global::Common.IMemory).GetMethod("Load");
				save = typeof(global::Common.IMemory).GetMethod("Save");
			}
			catch (System.Exception)
			{
				load = null;
				save = null;
			}
		}

		#region IMemoryTablePersistance interface

        public override bool IsAvailable
        {
            get
            {
                return (null != load)&&(null != save);
            }
        }

		public void Load()
		{
            // This check makes a missing method raise NotSupportedException rather than failing
            // inside Invoke.
            if (null == load)
            {
                throw new System.NotSupportedException();
            }
			try
			{
				// Reflection wraps exceptions thrown by the invoked method in
				// TargetInvocationException, so the catch below takes the COMException from there.
				load.Invoke(OMObject, null);
			}
			catch (TargetInvocationException tie) when (tie.InnerException is System.Runtime.InteropServices.COMException e)
			{
				SALException salException = new SALException(string.Format("Could not Load the memory table of: {0}. The error occurred was: {1}",
					GetType().Name, e.Message), e);
				SalLogger.LogException(salException);
				throw salException;				
			}
		}

		public void Save()
		{
            if (null == save)
            {
                throw new System.NotSupportedException();
            }
			try
			{
				// A null argument list matches only a parameterless Save. Any other exception
				// propagates unchanged.
				save.Invoke(OMObject,null);
			}
			catch (TargetInvocationException tie) when (tie.InnerException is System.Runtime.InteropServices.COMException e)
			{
				SALException salException = new SALException(string.Format("Could not Save the memory table of: {0}. The error occurred was: {1}",
					GetType().Name, e.Message), e);
				SalLogger.LogException(salException);
				throw salException;				
			}
		}
		#endregion
	}
}
