// The ion optics alignments of the alignments group, over the in-memory object model of the instrument server.
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Xunit;

namespace Rendario.Applications.SAL.Tests
{
    public class IonOpticsAlignmentsTests
    {
        [Fact]
        public void TheIonBeamStigmatorCorrectionsAreTheXAndYCorrectionsOfTheirNames()
        {
            // The corrections are public members of the (internal) ion optics alignments class.
            var session = new SessionInformation("localhost", string.Empty, string.Empty);
            var ionOptics = SalLogger.Create<AlignmentsFunctionGroup, IAlignments>(SALConfiguration.CreateDefault(), session).IonOpticsAlignments;
            object Read(string name) => ionOptics.GetType().GetProperty(name).GetValue(ionOptics);

            Assert.Same(Read("StigmatorXCorrection"), Read("IonBeamStigmatorXCorrection"));
            Assert.Same(Read("StigmatorYCorrection"), Read("IonBeamStigmatorYCorrection"));
        }
    }
}
