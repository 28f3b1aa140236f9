/*
 * Builds a two-level comparer, settings over optics, that looks only at the members registered on
 * it. The test checks both the equality verdict and the diff text it produces.
 */
using System.Linq;
using Rendario.SharedObjects;
using Xunit;

namespace Rendario.Applications.Common.Services.Tests
{
    public class ObjectEqualityComparerTests
    {
        private static readonly ObjectEqualityComparer<Optics> OpticsComparer = new ObjectEqualityComparer<Optics>(nameof(Optics))
            .AddValueComparison(x => x.SpotIndex, nameof(Optics.SpotIndex));

        private static readonly ObjectEqualityComparer<MicroscopeSettings> SettingsComparer = new ObjectEqualityComparer<MicroscopeSettings>(nameof(MicroscopeSettings))
            .AddReferenceComparison(x => x.Optics, OpticsComparer);

        [Fact]
        public void Names_the_nested_value_that_differs_and_ignores_what_was_not_added()
        {
            var a = new MicroscopeSettings { DisplayName = "a" };
            var b = new MicroscopeSettings { DisplayName = "b" };
            // DisplayName differs but was never registered, so the two settings still compare
            // equal.
            Assert.True(SettingsComparer.Equals(a, b));

            b.Optics.SpotIndex = 5;

            Assert.False(SettingsComparer.Equals(a, b));
            // The diff path joins the comparer names and member names with dots. The unset old
            // value prints as empty before the arrow.
            Assert.Equal("MicroscopeSettings.Optics.SpotIndex:  -> 5", SettingsComparer.GetDiff(a, b).Single());
        }
    }
}
