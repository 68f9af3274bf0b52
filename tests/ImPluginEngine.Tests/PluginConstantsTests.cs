/*
 * Checks that PluginConstants.TempPath reports the common temp folder and that the folder exists
 * after it has been read, even when it was missing before.
 */
using System.IO;

using Helium.SharedResources;
using ImPluginEngine.Helpers;
using Xunit;

namespace ImPluginEngine.Tests
{
    public class PluginConstantsTests
    {
        [Fact]
        public void TempPathCreatesTheMissingTempFolder()
        {
            var dir = CommonFolderHelpers.GetTempFolder();
            if (Directory.Exists(dir))
            {
                // The recursive delete removes everything in that folder, so the later Exists
                // check shows the folder was recreated during this test.
                Directory.Delete(dir, true);
            }

            Assert.Equal(dir, PluginConstants.TempPath);
            Assert.True(Directory.Exists(dir));
        }
    }
}
