/*
 * Finds an artist's biography and pictures in files named after the artist and album in the
 * current working directory, and runs such lookups from the console through the plugin engine.
 * Main loads the plugins from the application's own folder and selects all of them. It asks for
 * the biography first and passes the artist it gets back into the artist picture lookup. Each
 * plugin method returns an already completed task, and its result is null when the file is
 * missing, so the engine keeps its earlier result or tries the next plugin.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using ImPluginEngine;
using ImPluginEngine.Abstractions.Entities;
using ImPluginEngine.Helpers;
using ImPluginEngine.Interfaces;

namespace LocalFiles
{
    /// <summary>
    /// A plugin that finds artist information and pictures in files of the current folder
    /// </summary>
    public class LocalFilesPlugin : IHeliumPlugin
    {
        /// <inheritdoc />
        public string PluginName => "LocalFiles";

        /// <inheritdoc />
        public string Version => "1.0.0";

        /// <inheritdoc />
        public string Filename { get; set; }

        /// <inheritdoc />
        public bool SupportsArtistInformation => true;

        /// <inheritdoc />
        public bool SupportsArtistPicture => true;

        /// <inheritdoc />
        public bool SupportsAlbumPicture => true;

        /// <inheritdoc />
        public bool SupportsConfig => false;

        /// <inheritdoc />
        public Task<PluginArtist> DownloadArtistInformation(PluginArtist artist, CancellationToken ct)
        {
            // The path is relative, so it resolves against the current working directory rather
            // than the plugin's folder: an artist named X reads X.txt there.
            var file = artist.Name + ".txt";
            // The answer is a new artist holding the name and the whole file as its biography, so
            // it replaces any biography an earlier plugin gave rather than extending it.
            var found = File.Exists(file) ? new PluginArtist { Name = artist.Name, Biography = File.ReadAllText(file) } : null;
            return Task.FromResult(found);
        }

        /// <inheritdoc />
        public Task<PluginImage> DownloadArtistPicture(PluginArtist artist, CancellationToken ct)
        {
            return Task.FromResult(Read(artist.Name + ".jpg"));
        }

        /// <inheritdoc />
        public Task<PluginImage> DownloadAlbumPicture(PluginAlbum album, CancellationToken ct)
        {
            // A null album name concatenates as empty, so artist X with no album looks for "X -
            // .jpg".
            return Task.FromResult(Read(album.Artist + " - " + album.Name + ".jpg"));
        }

        private static PluginImage Read(string file)
        {
            // Returning null for a missing file is what lets the engine move on to the next
            // plugin.
            return File.Exists(file) ? new PluginImage { Data = File.ReadAllBytes(file) } : null;
        }
    }

    /// <summary>
    /// A host that loads the plugins beside it and looks up an artist and album
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Looks up <c>&lt;artist&gt; [album]</c>
        /// </summary>
        /// <param name="args">The artist and, optionally, the album</param>
        /// <returns>1 without an artist, else 0</returns>
        public static async Task<int> Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: LocalFiles <artist> [album]");
                return 1;
            }
            var engine = new PluginEngine(AppContext.BaseDirectory);
            // Every loaded plugin's file name goes into the selection, so every plugin found is
            // asked.
            var selected = engine.AvailablePlugins.Select(p => p.Filename).ToList();
            var artist = await engine.DownloadArtistInformation(new PluginArtist { Name = args[0] }, selected);
            // When no plugin answers, the engine hands back the input artist, whose Biography is
            // still null, so the fallback text prints.
            Console.WriteLine(artist.Biography ?? "No artist information found");
            // With one argument the album name is null, and the saved file name below becomes "X -
            // .jpg".
            var album = new PluginAlbum { Name = args.Length > 1 ? args[1] : null, Artist = args[0] };
            // LocalFilesPlugin's answer keeps the input name, so this lookup still searches under
            // args[0].
            Save("artist picture", args[0] + ".jpg", await engine.DownloadArtistPicture(artist, selected));
            Save("album picture", args[0] + " - " + album.Name + ".jpg", await engine.DownloadAlbumPicture(album, selected));
            return 0;
        }

        private static void Save(string what, string name, PluginImage image)
        {
            if (image == null)
            {
                Console.WriteLine("No " + what + " found");
                return;
            }
            // Pictures are written to the shared temp folder, not the working directory, and an
            // existing file with the same name is overwritten.
            var path = Path.Combine(PluginConstants.TempPath, name);
            File.WriteAllBytes(path, image.Data);
            Console.WriteLine(what + ": " + path + " (" + image.Data.Length + " bytes)");
        }
    }
}
