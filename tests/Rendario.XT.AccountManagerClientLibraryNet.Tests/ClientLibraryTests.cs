/*
 * Checks the account manager client library against the accounts, feature policies and service
 * tool configuration set up by AccountManagerFixture. xUnit makes one fixture for the whole class
 * and hands it to each test, and the tests read the known passwords from it. The library is
 * reached mostly through static entry points (UserAccounts, FeaturesPolicy, OperatingModeControl,
 * ServiceToolsControl and the COMService accessor), so the operating mode they read is shared
 * across tests. For that reason the test that switches to Service mode switches back to Productive
 * before it ends.
 */
using System;
using System.Linq;
using System.Threading;
using InternalServiceStuff;
using Xunit;

namespace Rendario.XT.AccountManagerClientLibraryNet.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create a single AccountManagerFixture for all tests of this class.
    /// </summary>
    public class ClientLibraryTests : IClassFixture<AccountManagerFixture>
    {
        private readonly AccountManagerFixture fixture;

        /// <summary>
        /// xUnit passes in the shared fixture.
        /// </summary>
        public ClientLibraryTests(AccountManagerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ListsTheAccountsAndTheSignedInUser()
        {
            // Mono lists registry key names in lower case.
            Assert.Equal(new[] { "alice", "supervisor" }, UserAccounts.UserNames.Select(n => n.ToLowerInvariant()).OrderBy(n => n));
            // The mixed-case name passes the credential check, even though the listing above is
            // compared in lower case.
            Assert.True(UserAccounts.ConnectionToUserAccounts.CheckCredentials("Alice", AccountManagerFixture.AlicePassword));

            var access = COMService.userAccountManagerAccessorInstance.GetUserAccess("Alice", AccountManagerFixture.AlicePassword);
            Assert.Equal("Alice", access.Account.Name);
            Assert.Equal("Operator", access.Account.AccountDescription);
        }

        [Fact]
        public void ReadsTheFeaturePoliciesOfAnAccount()
        {
            Assert.Equal(new[] { "alignments", "recipes", "servicetools", "viewer" }, FeaturesPolicy.Features.Select(f => f.Name).OrderBy(n => n));
            Assert.Equal("alignments policy", FeaturesPolicy.Features.Single(f => f.Name == "alignments").Description);

            string error;
            var policies = FeaturesPolicy.ConnectionToFeaturePolices;
            // A lower-case account name is accepted here too, while the Supervisor account is
            // refused this feature with a permission message.
            Assert.True(policies.IsFeatureAllowedWithGivenNamePassword("alignments", "alice", AccountManagerFixture.AlicePassword, out error));
            Assert.False(policies.IsFeatureAllowedWithGivenNamePassword("alignments", "Supervisor", AccountManagerFixture.SupervisorPassword, out error));
            Assert.Equal("User do not have permission to run service tool.", error);
            // A wrong password gives a different message from a missing permission.
            Assert.False(policies.IsFeatureAllowedWithGivenNamePassword("alignments", "Alice", "wrong", out error));
            Assert.Equal("Your user name or password did not match.", error);
        }

        [Fact]
        public void ChangesTheOperatingModeAndTellsItsListeners()
        {
            var control = new OperatingModeControlWithEvents();
            var changes = new System.Collections.Concurrent.BlockingCollection<OperatingMode>();
            // The listener only adds to a BlockingCollection, so the test can wait for the event
            // with a timeout instead of assuming it fired during the switch.
            control.OnOperatingModeChanged += changes.Add;
            // The fixture signs in to service mode before the switch is requested.
            fixture.SignInToServiceMode();

            control.SwitchOperatingModeTo(OperatingMode.Service);
            Assert.Equal(OperatingMode.Service, control.Mode);
            Assert.True(changes.TryTake(out var mode, 5000));
            Assert.Equal(OperatingMode.Service, mode);

            string error;
            // While in Service mode, the configured tool path counts as startable.
            Assert.True(ServiceToolsControl.IsServiceToolStartable(fixture.ToolPath, out error));

            control.SwitchOperatingModeTo(OperatingMode.Productive);
            // The static mode agrees with the instance that made the switch.
            Assert.Equal(OperatingMode.Productive, OperatingModeControl.Mode);
            Assert.True(changes.TryTake(out mode, 5000));
            Assert.Equal(OperatingMode.Productive, mode);
        }

        [Fact]
        public void ListsTheServiceToolsOfTheConfiguration()
        {
            var tool = Assert.Single(ServiceToolsControl.ServiceTools);
            Assert.Equal("Tool One", tool.Title);
            Assert.Equal("Tool1.exe", tool.ExecutableName);
            // For a ToolPath of X\ServiceTools\Tool1.exe, the full executable name is X\Tool1.exe
            // and DirecotryPath is X\.
            Assert.Equal(fixture.ToolPath.Replace(@"\ServiceTools", ""), tool.FullExecutableName);
            Assert.Equal(fixture.ToolPath.Replace(@"ServiceTools\Tool1.exe", ""), tool.DirecotryPath);
            Assert.Equal(new[] { "Diagnostics" }, ServiceToolsControl.Categories);
            var categoryTool = Assert.Single(ServiceToolsControl.GetOrderedServiceToolsByCategory("Diagnostics"));
            Assert.Equal("Tool One", categoryTool.Title);
            Assert.Equal(tool.DirecotryPath, categoryTool.DirecotryPath);
        }

        [Fact]
        public void RefusesUnknownAccountsAndAWrongServicePassword()
        {
            Assert.False(UserAccounts.ConnectionToUserAccounts.CheckCredentials("Nobody", "x"));
            // An unknown account gets null access instead of an exception.
            Assert.Null(COMService.userAccountManagerAccessorInstance.GetUserAccess("Nobody", "x"));
            var supervisor = COMService.userAccountManagerAccessorInstance.GetSupervisorAccess("Supervisor", AccountManagerFixture.SupervisorPassword);
            // Changing the password of an unknown account throws ArgumentException with this exact
            // message.
            Assert.Equal("Account name does not exist", Assert.Throws<ArgumentException>(() => supervisor.ModifyAccountPassword("Nobody", "x")).Message);

            // A wrong service password returns false and leaves the mode Productive.
            Assert.False(OperatingModeControl.SwitchToServiceModeWithPassword("wrong", false));
            Assert.Equal(OperatingMode.Productive, OperatingModeControl.Mode);
        }

        [Fact]
        public void AllowsFeaturesAndToolsOnlyAsTheirProtectionSays()
        {
            string error;
            // Without a name and password, "viewer" is allowed, while "alignments" is refused
            // because its protection type cannot be checked this way. With a name and password, as
            // at 494, it can be.
            Assert.True(FeaturesPolicy.IsFeatureAllowed("viewer", out error));
            Assert.False(FeaturesPolicy.IsFeatureAllowed("alignments", out error));
            Assert.Equal("Protection type is not supported.", error);
            Assert.False(FeaturesPolicy.IsFeatureAllowed("unknown", out error));
            Assert.Equal("Feature Police 'unknown' does not exist", error);
            Assert.True(FeaturesPolicy.ConnectionToFeaturePolices.IsFeatureAllowedWithGivenNamePassword("recipes", "Supervisor", AccountManagerFixture.SupervisorPassword, out error));

            // The configured path with an argument appended is still recognised as the configured
            // tool, because the message asks for service mode instead of reporting an unknown
            // tool.
            Assert.False(ServiceToolsControl.IsServiceToolStartable(fixture.ToolPath + " -verbose", out error));
            Assert.Equal("Switch to ServiceMode.", error);
            Assert.False(ServiceToolsControl.IsServiceToolStartable(@"C:\Tools\Other.exe", out error));
            Assert.Equal("Service tool Other.exe is not available for this configuration.", error);
        }

        [Fact]
        public void SupervisorRefusesTakenReservedAndMalformedAccountNames()
        {
            var supervisor = COMService.userAccountManagerAccessorInstance.GetSupervisorAccess("Supervisor", AccountManagerFixture.SupervisorPassword);
            // A non-supervisor account gets null supervisor access.
            Assert.Null(COMService.userAccountManagerAccessorInstance.GetSupervisorAccess("Alice", AccountManagerFixture.AlicePassword));

            // The taken-name check ignores case: "alice" clashes with the existing account.
            Assert.Contains("already exists", Assert.Throws<ArgumentException>(() => supervisor.AddNewAccount("alice", "x", "")).Message);
            Assert.Contains("reserved", Assert.Throws<ArgumentException>(() => supervisor.AddNewAccount("System", "x", "")).Message);
            // A leading digit and an embedded space are both rejected as forbidden symbols.
            Assert.Contains("forbidden symbol", Assert.Throws<ArgumentException>(() => supervisor.AddNewAccount("1Bob", "x", "")).Message);
            Assert.Contains("forbidden symbol", Assert.Throws<ArgumentException>(() => supervisor.AddNewAccount("Bob Smith", "x", "")).Message);
        }
    }
}
