// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by HorizontalFieldWidth.</summary>
    public interface IHorizontalFieldWidth
    {
        Rendario.Common.Quantities.Length TargetValue { get; set; }
    }
}
