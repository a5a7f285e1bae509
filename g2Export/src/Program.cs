/*
 * Prompts for a Gallery2 server URL, an export folder and credentials, then copies each album's
 * images to disk. A no-op call checks the server first; LogOn then supplies the auth token that
 * every later fetch needs. Each album returned by FetchAlbumsPrune gets a subfolder, and each of
 * its images is downloaded there. Album and image titles pass through toFileName before use as
 * path parts.
 */
using System;
using VeldeRix.Gallery2.Protocol;

namespace g2Export
{
    class Program
    {
        static void Main(string[] args)
        {
            write(ConsoleColor.Cyan, "Welcome to the Gallery2 Exporter");

            write(ConsoleColor.Blue, "Server URL (example: http://www.mysite.com/gallery2):");
            string server = Console.ReadLine();

            write(ConsoleColor.Blue, "Folder to Export to (example: c:\\tmp\\):");
            string folder = Console.ReadLine();

            write(ConsoleColor.Blue, "Username:");
            string user = Console.ReadLine();

            write(ConsoleColor.Blue, "Password:");
            string pass = Console.ReadLine();

            var actions = new Actions(server);

            // Checking the server here stops the run before logging on or creating any folder.
            if (actions.NoOp().Status != Status.GR_STAT_SUCCESS)
                throw new Exception("No-op failed!");

            var token = actions.LogOn(user, pass).AuthToken;
            var albums = actions.FetchAlbumsPrune(token).Albums;
            foreach (var album in albums)
            {
                // An empty album title gives the export folder itself.
                string directory = System.IO.Path.Combine(folder, toFileName(album.Title));
                if (!System.IO.Directory.Exists(directory))
                    System.IO.Directory.CreateDirectory(directory);

                var images = actions.FetchImages(token, album.Name).Images;
                foreach (var image in images)
                {
                    write(ConsoleColor.Gray, string.Format("Starting download of {0} \\ {1}", album.Name, image.Title));
                    // Images in one album with the same title map to the same file path.
                    actions.DownloadRawImage(image, System.IO.Path.Combine(directory, toFileName(image.Title)));
                    write(ConsoleColor.DarkCyan, string.Format("Download complete for {0} \\ {1}", album.Name, image.Title));
                }
            }

            Console.WriteLine("Done :)");
        }

        /// <summary>
        /// Replaces each character the platform rejects in file names with '_', so "a/b" becomes
        /// "a_b"; null or empty titles are returned unchanged.
        /// </summary>
        static string toFileName(string title)
        {
            if (string.IsNullOrEmpty(title))
                return title;

            var invalid = System.IO.Path.GetInvalidFileNameChars();
            var chars = title.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            }

            var name = new string(chars);
            // A name of only dots and spaces such as ".." would mean a parent or current folder,
            // so its dots become underscores, giving "__".
            if (name.Trim('.', ' ').Length == 0)
                name = name.Replace('.', '_');
            return name;
        }

        /// <summary>
        /// Puts the previous foreground colour back so later output keeps it.
        /// </summary>
        static void write(ConsoleColor colour, string message)
        {
            var oldc = Console.ForegroundColor;
            Console.ForegroundColor = colour;
            Console.WriteLine(message);
            Console.ForegroundColor = oldc;
        }
    }
}
