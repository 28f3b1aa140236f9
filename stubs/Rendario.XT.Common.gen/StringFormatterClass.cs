// Stands in for StringFormatterClass of the microscope server's type library, which turns a module's message id and its
// parameter into the text of that message from the server's string tables. No string table is here: the text names the
// module and the message id, followed by the parameter when there is one.
namespace Rendario.XT.Common.gen
{
    public class StringFormatterClass
    {
        public string FormatString(string moduleId, int stringId, object param)
        {
            var text = string.Format("{0} {1}", moduleId, stringId);
            return param == null ? text : string.Format("{0}: {1}", text, param);
        }
    }
}
