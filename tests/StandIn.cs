namespace Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Microsoft.AspNetCore.Builder;

    /// <summary>
    /// The Gallery 2 stand-in on a free loopback port, serving a temp folder of albums.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        public const string User = "admin";
        public const string Password = "p&ss+w%rd";

        private readonly WebApplication app;

        /// <param name="files">Paths "album/file" under the gallery folder; each file holds its own path.</param>
        public StandIn(params string[] files)
        {
            this.Folder = Directory.CreateTempSubdirectory().FullName;
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(this.Folder, file)));
                File.WriteAllText(Path.Combine(this.Folder, file), file);
            }

            this.app = Gallery2Server.Server.Start(this.Folder, User, Password, new[] { "--urls", "http://127.0.0.1:0" });
            this.Url = this.app.Urls.First() + "/gallery2";
        }

        public string Folder { get; }

        public string Url { get; }

        public void Dispose()
        {
            this.app.DisposeAsync().AsTask().Wait();
            Directory.Delete(this.Folder, true);
        }
    }
}
