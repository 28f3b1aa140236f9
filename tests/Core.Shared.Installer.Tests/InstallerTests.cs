/*
 * Checks the installer's password rule of eight characters from at least two classes, and that
 * only UNC paths count as network paths, not a local temp folder or a relative path.
 */
using Xunit;

namespace Core.Shared.Installer.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void PasswordsNeedEightCharactersOfTwoClasses()
        {
            Assert.True(HelperMethods.ValidatePassword("abcdefg1"));
            Assert.True(HelperMethods.ValidatePassword("ABCDEFG~"));
            Assert.False(HelperMethods.ValidatePassword("abc1"));
            Assert.False(HelperMethods.ValidatePassword("abcdefgh"));
            // Nine characters still fail here, so the trailing symbol is not counted as a second
            // class.
            Assert.False(HelperMethods.ValidatePassword("ABCDEFGH§"));
            Assert.False(HelperMethods.ValidatePassword(null));
            Assert.True(PasswordUtils.PasswordStrongEnough("a1"));
        }

        [Fact]
        public void UncPathsAreNetworkPathsAndLocalOrRelativeOnesAreNot()
        {
            Assert.True(FileSystem.CheckNetworkPath(@"\\server\share\data"));
            Assert.False(FileSystem.CheckNetworkPath(System.IO.Path.GetTempPath()));
            Assert.False(FileSystem.CheckNetworkPath("relative/data"));
        }
    }
}
