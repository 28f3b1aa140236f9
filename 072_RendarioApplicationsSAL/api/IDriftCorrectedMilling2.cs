// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IDriftCorrectedMilling2
    {
        bool Enabled { get; set; }
        double MillTime { get; set; }
        double PositionLeft { get; set; }
        double PositionRight { get; set; }
        double PositionTop { get; set; }
        double PositionBottom { get; set; }
        IMeasureDrift MeasureDriftCallback { get; set; }
        void GetNextRescanPosition(out int index, out int subindex);
        void ApplyDriftPredictionParameters(Rendario.XT.Instrument.gen.IDriftPredictionParameters parameters);
    }
}
