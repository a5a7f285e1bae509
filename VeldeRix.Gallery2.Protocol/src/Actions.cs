/*
 * Wraps each remote gallery command as a method that fills a dictionary of named form fields,
 * hands it with a Commands value to one shared G2Request, and wraps the returned collection of
 * strings in a typed response object. The host given to the constructor goes onto that request, so
 * every command goes to the same server, and it is also kept for direct image downloads. LogOn and
 * NoOp send no auth token, while every other command passes the caller's token through on each
 * call. Boolean options are sent as the "yes" or "no" text from Common.ToG2Value.
 */
namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Globalization;
    using System.Net;
    using System.Collections.Generic;

    /// <summary>
    /// SEAL Actions.
    /// </summary>
    public class Actions
    {
        /// <summary>
        /// Kept only for DownloadRawImage, which joins it straight onto an image's RawImageUrl with
        /// no separator, so the two together must form a complete URL.
        /// </summary>
        private string host;
        /// <summary>
        /// One request object per Actions instance, reused by every command method below.
        /// </summary>
        private G2Request request = new G2Request();

        /// <summary>
        /// Initializes a new instance of the Actions class.
        /// </summary>
        public Actions(string host)
        {
            this.host = host;
            // The request must know the host before any Execute call, and this is the only place
            // it is set.
            this.request.Host = host;
        }

        /// <summary>
        /// Executes command.
        /// </summary>
        public LogOnResponse LogOn(string userName, string password)
        {
            // Dictionary.Add throws on a duplicate key; the keys in each method here are fixed and
            // distinct, so only the extra-field loops further down depend on caller data.
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Username", userName);
            commands.Add("Password", password);

            // Uses the two-argument Execute with no auth token, since this is the call that logs
            // the user on.
            return new LogOnResponse(this.request.Execute(Commands.Login, commands));
        }

        /// <summary>
        /// No Operation.
        /// </summary>
        public NoOpResponse NoOp()
        {
            // Passes null instead of a dictionary, so the command carries no form fields at all.
            return new NoOpResponse(this.request.Execute(Commands.NoOp, null));
        }

        /// <summary>
        /// Fetch Album
        /// </summary>
        public FetchAlbumResponse FetchAlbums(string authToken)
        {
            // Defaults to including album permissions, whereas the FetchAlbumsPrune shorthand
            // defaults to excluding them.
            return this.FetchAlbums(authToken, false);
        }

        /// <summary>
        /// Fetch Album
        /// </summary>
        public FetchAlbumResponse FetchAlbums(string authToken, bool excludeAlbumPermissions)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Exclude Album Permissions", Common.ToG2Value(excludeAlbumPermissions));

            return new FetchAlbumResponse(this.request.Execute(Commands.FetchAlbums, commands, authToken));
        }

        /// <summary>
        /// Fetch Images
        /// </summary>
        public FetchAlbumImagesResponse FetchImages(string authToken, string albumName)
        {
            // Defaults: no sub-albums, no random order, limit 0 so no Limit field is sent, no
            // extra fields, and all sizes requested.
            return this.FetchImages(authToken, albumName, false, false, 0, false, true);
        }

        /// <summary>
        /// Fetch Images
        /// </summary>
        public FetchAlbumImagesResponse FetchImages(string authToken, string albumName, bool includeAlbums, bool random, int limit, bool extraFields, bool allSizes)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Album Name", albumName);
            commands.Add("Include Albums", Common.ToG2Value(includeAlbums));
            commands.Add("Random", Common.ToG2Value(random));
            // Zero or a negative limit leaves the Limit field out entirely rather than sending a
            // value; for example, limit 25 adds Limit=25 while limit 0 adds nothing.
            if (limit > 0)
            {
                commands.Add("Limit", limit.ToString(CultureInfo.CurrentCulture));
            }

            commands.Add("Extra Fields", Common.ToG2Value(extraFields));
            commands.Add("All Sizes", Common.ToG2Value(allSizes));

            return new FetchAlbumImagesResponse(this.request.Execute(Commands.FetchImages, commands, authToken));
        }

        /// <summary>
        /// Downloads from a url to a file path.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="fileName">Path of where to store the file.</param>
        public void DownloadRawImage(Image image, string fileName)
        {
            // The using block disposes the client even when the download throws, and a failed
            // download surfaces to the caller as an exception.
            using (WebClient client = new WebClient())
            {
                // The URL is host plus RawImageUrl as plain string concatenation, so a relative
                // RawImageUrl only works if the host lacks a trailing separator that would double
                // up.
                client.DownloadFile(this.host + image.RawImageUrl, fileName);
            }
        }

        /// <summary>
        /// Fetch Album Prune
        /// </summary>
        public FetchAlbumResponse FetchAlbumsPrune(string authToken)
        {
            // Defaults to excluding album permissions, the opposite of the FetchAlbums shorthand.
            return this.FetchAlbumsPrune(authToken, true);
        }

        /// <summary>
        /// Fetch Album Prune
        /// </summary>
        public FetchAlbumResponse FetchAlbumsPrune(string authToken, bool excludeAlbumPermissions)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Exclude Album Permissions", Common.ToG2Value(excludeAlbumPermissions));

            return new FetchAlbumResponse(this.request.Execute(Commands.FetchAlbumsPrune, commands, authToken));
        }

        /// <summary>
        /// Album Properties
        /// </summary>
        public AlbumPropertiesResponse GetAlbumProperties(string authToken, string albumName)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Album Name", albumName);

            return new AlbumPropertiesResponse(this.request.Execute(Commands.AlbumProperties, commands, authToken));
        }

        /// <summary>
        /// New Album
        /// </summary>
        public NewAlbumResponse NewAlbum(
            string authToken,
            string newAlbumName,
            string parentAlbumName,
            string albumTitle,
            string albumDescription)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Album Name", newAlbumName);
            commands.Add("Parent Album Name", parentAlbumName);
            commands.Add("Album Title", albumTitle);
            commands.Add("Album Description", albumDescription);

            return new NewAlbumResponse(this.request.Execute(Commands.NewAlbum, commands, authToken));
        }

        /// <summary>
        /// Move Album
        /// </summary>
        public MoveAlbumResponse MoveAlbum(string authToken, string sourceAlbum, string destinationAlbum)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Source Album", sourceAlbum);
            commands.Add("Destination Album", destinationAlbum);

            return new MoveAlbumResponse(this.request.Execute(Commands.MoveAlbum, commands, authToken));
        }

        /// <summary>
        /// Increments View Count
        /// </summary>
        public IncrementViewCountResponse IncrementViewCount(string authToken, string itemId)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Item Id", itemId);

            return new IncrementViewCountResponse(this.request.Execute(Commands.IncrementViewCount, commands, authToken));
        }

        /// <summary>
        /// Gets image properties.
        /// </summary>
        public ImagePropertiesResponse GetImageProperties(string authToken, string itemId)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Item Id", itemId);

            return new ImagePropertiesResponse(this.request.Execute(Commands.ImageProperties, commands, authToken));
        }

        /// <summary>
        /// Add Item.
        /// </summary>
        /// <param name="authToken">Auth Token</param>
        /// <param name="albumName">Album Name</param>
        /// <param name="userFile">User File</param>
        /// <param name="caption">Caption</param>
        /// <returns>Add Item Response</returns>
        public AddItemResponse AddItemUrl(string authToken, string albumName, System.Uri userFile, string caption)
        {
            // Defaults: empty forced file name, no auto-rotate, and null extra fields so none are
            // sent.
            return this.AddItemUrl(authToken, albumName, userFile, caption, string.Empty, false, null);
        }

        /// <summary>
        /// Add Item.
        /// </summary>
        /// <param name="authToken">Auth Token</param>
        /// <param name="albumName">Album Name</param>
        /// <param name="userFile">User File</param>
        /// <param name="caption">Caption</param>
        /// <param name="forceFileName">Force File Name</param>
        /// <param name="autoRotate">Auto Rotate</param>
        /// <param name="extraFields">Extra Fields</param>
        /// <returns>Add Item Response</returns>
        public AddItemResponse AddItemUrl(
            string authToken,
            string albumName,
            System.Uri userFile,
            string caption,
            string forceFileName,
            bool autoRotate,
            Dictionary<string, string> extraFields)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Album Name", albumName);
            // AbsoluteUri throws InvalidOperationException for a relative Uri and a null userFile
            // fails here, so callers must pass an absolute Uri.
            commands.Add("User file", userFile.AbsoluteUri);
            commands.Add("Caption", caption);
            commands.Add("Force Filename", forceFileName);
            commands.Add("Auto Rotate", Common.ToG2Value(autoRotate));

            // A null dictionary simply means no extra fields are added.
            if (extraFields != null)
            {
                foreach (KeyValuePair<string, string> extra in extraFields)
                {
                    // Each caller key gets an "extrafield." prefix, so a key such as "keywords" is
                    // sent as "extrafield.keywords"; the prefix keeps these from colliding with
                    // the fixed keys above.
                    commands.Add(string.Format(CultureInfo.CurrentCulture, "extrafield.{0}", extra.Key), extra.Value);
                }
            }

            return new AddItemResponse(this.request.Execute(Commands.AddItemUrl, commands, authToken));
        }

        /// <summary>
        /// Add Item.
        /// </summary>
        /// <param name="authToken">Auth Token</param>
        /// <param name="albumName">Album Name</param>
        /// <param name="fileName">File to upload</param>
        /// <param name="caption">Caption</param>
        /// <returns>Add Item Response</returns>
        public AddItemResponse AddItemUpload(string authToken, string albumName, string fileName, string caption)
        {
            // Same defaults as the short AddItemUrl overload: empty forced file name, no
            // auto-rotate, no extra fields.
            return this.AddItemUpload(authToken, albumName, fileName, caption, string.Empty, false, null);
        }

        /// <summary>
        /// Add Item.
        /// </summary>
        /// <param name="authToken">Auth Token</param>
        /// <param name="albumName">Album Name</param>
        /// <param name="fileName">File to upload</param>
        /// <param name="caption">Caption</param>
        /// <param name="forceFileName">Force File Name</param>
        /// <param name="autoRotate">Auto Rotate</param>
        /// <param name="extraFields">Extra Fields</param>
        /// <returns>Add Item Response</returns>
        public AddItemResponse AddItemUpload(
            string authToken,
            string albumName,
            string fileName,
            string caption,
            string forceFileName,
            bool autoRotate,
            Dictionary<string, string> extraFields)
        {
            Dictionary<string, string> commands = new Dictionary<string, string>();
            commands.Add("Album Name", albumName);
            // Unlike AddItemUrl, the value is the caller's fileName string passed as is, not a
            // converted Uri.
            commands.Add("User file", fileName);
            commands.Add("Caption", caption);
            commands.Add("Force Filename", forceFileName);
            commands.Add("Auto Rotate", Common.ToG2Value(autoRotate));

            if (extraFields != null)
            {
                foreach (KeyValuePair<string, string> extra in extraFields)
                {
                    // Same prefixing as in AddItemUrl, so the extra fields reach the server under
                    // identical names for both add methods.
                    commands.Add(string.Format(CultureInfo.CurrentCulture, "extrafield.{0}", extra.Key), extra.Value);
                }
            }

            // Differs from AddItemUrl only in the command value and in how the User file field was
            // filled.
            return new AddItemResponse(this.request.Execute(Commands.AddItemUpload, commands, authToken));
        }
    }
}
