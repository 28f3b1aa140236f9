extern alias microscope;

// The microscope implementation of the access layer: it connects through its server connection to the in-memory
// object model of the instrument server (no user name: the default session) and hands out its function groups
// (imaging waits for a view server, which the stand-in does not hold).
using Xunit;
using MicroscopeImpl = microscope::Rendario.Applications.SAL.Microscope.MicroscopeImpl;

namespace Rendario.Applications.SAL.Tests
{
    public class MicroscopeTests
    {
        [Fact]
        public void MicroscopeConnectsHandsOutItsFunctionGroupsAndLocksTheSession()
        {
            var microscope = new MicroscopeImpl();

            Assert.True(microscope.IsConnected());
            Assert.NotNull(microscope.Alignments);
            Assert.NotNull(microscope.NavigationDevices);

            microscope.LockSession();
            Assert.True(microscope.IsLocked);
            microscope.UnlockSession();
            Assert.False(microscope.IsLocked);
        }
    }
}
