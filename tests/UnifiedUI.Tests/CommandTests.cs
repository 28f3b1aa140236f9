/*
 * Checks that RelayCommand runs its action with the parameter it is given and lets its predicate
 * decide CanExecute; without a predicate CanExecute is true, even for null.
 */
using System.Collections.Generic;
using SimplePythonPlugin.Controls.Commands;
using Xunit;

namespace UnifiedUI.Tests
{
    public class CommandTests
    {
        [Fact]
        public void RelayCommandRunsItsActionAndAsksItsPredicate()
        {
            var ran = new List<object>();
            var command = new RelayCommand(o => ran.Add(o), o => o is string);

            command.Execute("script.py");

            Assert.Equal(new object[] { "script.py" }, ran);
            Assert.True(command.CanExecute("x"));
            Assert.False(command.CanExecute(3));
            Assert.True(new RelayCommand(o => { }).CanExecute(null));
        }
    }
}
