using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The electron source of the column.
    /// </summary>
    public interface ISource
    {
        double HighVoltage { get; }

        SourceType Type { get; }

        IFieldEmissionSource FieldEmissionSource { get; }

        double[] GetHighVoltageFixedValues();
    }
}
