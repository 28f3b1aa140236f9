/*
 * Checks Step: Name is its first text with the spaces removed and stays so when Text changes,
 * Image starts at the unknown-status image, each Text change raises TextChanged once, and null
 * text gives a null name.
 */
using UnifiedUI.Models;
using Xunit;

namespace UnifiedUI.Tests
{
    public class ModelTests
    {
        [Fact]
        public void StepNamesItselfFromItsTextAndReportsTextChanges()
        {
            var step = new Step("Load Data");
            int textChanges = 0;
            step.TextChanged += (s, e) => textChanges++;

            step.Text = "Acquire";

            Assert.Equal("LoadData", step.Name);
            Assert.Equal("status.unknown.selected.circular", step.Image);
            Assert.Equal(1, textChanges);
            Assert.Null(new Step(null).Name);
        }
    }
}
