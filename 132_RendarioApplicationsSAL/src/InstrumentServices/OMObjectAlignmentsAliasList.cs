using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;

namespace Rendario.Applications.SAL.InstrumentServices
{
	/// <summary>
	/// Encapsulation of just the AliasList in the class module of the Alignments object
	/// - normally called "Alignments.AliasList"
	/// </summary>
	public class OMObjectAlignmentsAliasList : ObjectModelObject
	{
		public OMObjectAlignmentsAliasList(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{;}

		/// <summary>
		///  Return an object stored in the object model AliasList object - the data held
		///  in that AliasList is designed specifically for each instance of MagnificationTable / AdornedOptics via the columns
		///  configuration of that AliasList - this code automatically adjusts to any new configuration settings in that AliasList - 
		///  for example when new object model microscope control parameters are introduced.
		/// </summary>
		public object GetAliasItem(string keyName)
		{
			string msgErr = string.Format("Cannot get object '{0}' from AliasList", keyName);
			// The cast throws InvalidCastException if the wrapped object is not an interface list;
			// that case is not turned into NotSupportedException.
			global::Common.IInterfaceList  ol = (global::Common.IInterfaceList) OMObject;
			object o;
			try
			{
				// Any failure of the lookup, including an unknown key, is rethrown as
				// NotSupportedException with the key named.
				o = ol[keyName];

			}
			catch (System.Exception e)
			{
				throw new System.NotSupportedException(msgErr, e);
			}

			// return converted objects for known object model data types only - no int objects are made available
			// beyond SAL as there are no known examples of _where_ they are required

			if ( o is global::Common.IControlItemBoolean)
			{
				return new ControlItemBoolean(o, keyName);
			}
			if (o is global::Common.IControlItemFloat)
			{
				return new ControlItemFloat(o, keyName);
			}
			if (o is global::Common.IControlItemFloatPair)
			{
				// The two parts of the pair are exposed under the names "first" and "second".
				return new ControlItemFloatPair(o, keyName, "first", "second");
			}
			if (o is global::Common.IControlItemInteger)
			{
				return new ControlItemInteger(o, keyName);
			}
			if (o is global::Common.IParameterBoolean)
			{
				return new ParameterBoolean(o, keyName);
			}
			if (o is global::Common.IParameterFloat)
			{
				return new ParameterFloat(o, keyName);
			}
			if (o is global::Common.IParameterInteger)
			{
				return new ParameterInteger(o, keyName);
			}
			if (o is global::Common.IAction)
			{
				return new Action(o, keyName);
			}
			// Items of other types, including plain integers, give null instead of an error.
			return null;
		}
	}
}
