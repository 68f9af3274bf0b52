/*
 * Tests the plugin engine against test plugins that it loads from the test DLL itself. The
 * plugins' support flags and results can be set, so each test sets them and then checks how the
 * engine picks and combines plugins.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine.Abstractions.Entities;
using ImPluginEngine.Interfaces;
using Xunit;

namespace ImPluginEngine.Tests
{
    /// <summary>
    /// Being abstract keeps this base class from being loaded as a plugin itself; only the four
    /// concrete subclasses are instantiated.
    /// </summary>
    public abstract class TestPlugin : IHeliumPlugin
    {
        public string PluginName => GetType().Name;
        public string Version => "1.0";
        public string Filename { get; set; }
        public bool SupportsArtistInformation { get; set; }
        public bool SupportsArtistPicture { get; set; }
        public bool SupportsAlbumPicture { get; set; }
        public bool SupportsConfig => false;
        public string Found { get; set; }
        public PluginImage Image { get; set; }

        /// <summary>
        /// The result appends Found to the incoming biography, which shows the chaining; a null
        /// Found returns null so the engine keeps the previous artist.
        /// </summary>
        public Task<PluginArtist> DownloadArtistInformation(PluginArtist artist, CancellationToken ct) =>
            Task.FromResult(Found == null ? null : new PluginArtist { Biography = artist.Biography + Found });

        /// <summary>
        /// Both picture kinds return the same Image, so one property controls either lookup.
        /// </summary>
        public Task<PluginImage> DownloadArtistPicture(PluginArtist artist, CancellationToken ct) => Task.FromResult(Image);

        public Task<PluginImage> DownloadAlbumPicture(PluginAlbum album, CancellationToken ct) => Task.FromResult(Image);
    }

    public class FirstPlugin : TestPlugin { }

    public class SecondPlugin : TestPlugin { }

    public class ThirdPlugin : TestPlugin { }

    public class FourthPlugin : TestPlugin { }

    public class PluginEngineTests
    {
        /// <summary>
        /// This must equal the bare file name the engine records for plugins loaded from this test
        /// DLL.
        /// </summary>
        private const string Dll = "ImPluginEngine.Tests.dll";
        private readonly List<string> selected = new List<string> { Dll };
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets freshly loaded
        /// plugins with default flags, and flag changes do not carry over between tests.
        /// </summary>
        private readonly PluginEngine engine = new PluginEngine(Path.GetDirectoryName(typeof(TestPlugin).Assembly.Location));

        /// <summary>
        /// Single fails the test unless exactly one instance of T was loaded.
        /// </summary>
        private T Plugin<T>() => engine.AvailablePlugins.OfType<T>().Single();

        [Fact]
        public void LoadsEachPluginClassWithItsFilename()
        {
            var names = engine.AvailablePlugins.Select(p => p.PluginName + " " + p.Filename);
            // The expected order is the order in which the subclasses are declared, each paired
            // with the DLL name.
            Assert.Equal(new[] { "FirstPlugin", "SecondPlugin", "ThirdPlugin", "FourthPlugin" }.Select(n => n + " " + Dll), names);
        }

        [Fact]
        public void PictureListsFollowFlagsChangedAtRuntime()
        {
            // Every flag starts false, so no plugin is listed yet.
            Assert.Empty(engine.AllArtistPicturePlugins);
            Plugin<SecondPlugin>().SupportsArtistPicture = true;
            Plugin<ThirdPlugin>().SupportsAlbumPicture = true;
            Assert.Equal(new IHeliumPlugin[] { Plugin<SecondPlugin>() }, engine.AllArtistPicturePlugins);
            Assert.Equal(new IHeliumPlugin[] { Plugin<ThirdPlugin>() }, engine.AllAlbumPicturePlugins);
        }

        [Fact]
        public async Task ArtistInformationCombinesTheSelectedSupportingPlugins()
        {
            Plugin<FirstPlugin>().Found = "A";
            Plugin<ThirdPlugin>().Found = "B";
            Plugin<FourthPlugin>().Found = "C";
            Plugin<FirstPlugin>().SupportsArtistInformation = Plugin<SecondPlugin>().SupportsArtistInformation = true;
            Plugin<ThirdPlugin>().SupportsArtistInformation = true;
            var artist = new PluginArtist { Name = "Artist", Biography = "" };

            // First adds "A", Second supports but returns null and keeps it, Third adds "B", and
            // Fourth has Found set but does not support the lookup and is never asked.
            Assert.Equal("AB", (await engine.DownloadArtistInformation(artist, selected)).Biography);
            // No loaded plugin has the file name Other.dll, so the loop never runs and the same
            // object comes back.
            Assert.Same(artist, await engine.DownloadArtistInformation(artist, new List<string> { "Other.dll" }));
        }

        [Fact]
        public async Task PicturesComeFromTheFirstSelectedSupportingPluginThatFindsOne()
        {
            var artistImage = new PluginImage();
            var albumImage = new PluginImage();
            Plugin<FirstPlugin>().SupportsArtistPicture = Plugin<FirstPlugin>().SupportsAlbumPicture = true;
            Plugin<SecondPlugin>().SupportsArtistPicture = true;
            Plugin<SecondPlugin>().Image = artistImage;
            Plugin<ThirdPlugin>().SupportsAlbumPicture = true;
            Plugin<ThirdPlugin>().Image = albumImage;
            var artist = new PluginArtist { Name = "Artist" };
            var album = new PluginAlbum { Name = "Album", Artist = "Artist" };

            // First supports both pictures but returns a null Image, so the artist lookup goes on
            // to Second and the album lookup goes on to Third.
            Assert.Same(artistImage, await engine.DownloadArtistPicture(artist, selected));
            Assert.Same(albumImage, await engine.DownloadAlbumPicture(album, selected));
            Plugin<SecondPlugin>().Image = Plugin<ThirdPlugin>().Image = null;
            // Once every supporting plugin returns null, both lookups return null.
            Assert.Null(await engine.DownloadArtistPicture(artist, selected));
            Assert.Null(await engine.DownloadAlbumPicture(album, selected));
        }
    }
}
