// Jobs of the microscope access layer's beams, alignments, auto functions and gas injection over the in-memory
// object model of the instrument server, through the function groups as the microscope implementation makes them.
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.ObjectModel;
using Xunit;

namespace Rendario.Applications.SAL.Tests
{
    public class BeamsTests
    {
        private readonly ObjectModelNode objectModel = ObjectModelServer.Connect("beams");
        private readonly SessionInformation session = new SessionInformation("beams", string.Empty, string.Empty);

        private TInterface Create<TGroup, TInterface>()
        {
            return SalLogger.Create<TGroup, TInterface>(SALConfiguration.CreateDefault(), session);
        }

        [Fact]
        public void GasInjectionInsertsAndRetractsTheNeedleAndOpensAndClosesTheValve()
        {
            var omPort = objectModel.Add("Instrument.GIS.Port1", new GisPortObject("Port1", "Pt dep"));
            objectModel.Add("Instrument.GIS.Port1.Needle", new GisNeedleObject());
            var gis = Create<GasInjectionFunctionGroup, IGasInjection>().Gis;
            var port = gis.GetPortByGasType("Pt dep");

            port.Needle.Insert();
            Assert.Equal(NeedleState.Inserted, port.Needle.State);
            gis.RetractAllNeedles();
            Assert.Equal(NeedleState.Retracted, port.Needle.State);

            port.Open();
            Assert.Equal(GisValveState.Open, port.State);
            port.Close();
            Assert.Equal(GisValveState.Close, port.State);
            omPort.ValveItem.IsControllable = false;
            Assert.Throws<SALGasInjectionException>(() => port.Open());
            Assert.Equal(GisValveState.Close, port.State);
        }
    }
}
