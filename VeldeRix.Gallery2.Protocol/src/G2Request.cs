/*
 * Sends one POST per call to a Gallery 2 remote endpoint and returns the reply as raw text lines.
 * Execute turns a Commands value and a dictionary of named values into protocol form fields. It
 * posts them URL-encoded, or as multipart/form-data when a file is uploaded. The cookie container
 * is made once per instance and attached to every request, so cookies the server sets, for example
 * after Login, are sent again on later calls through the same instance. A login and the commands
 * that follow it should therefore share one G2Request.
 */
namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;

    /// <summary>
    /// Sends commands to a Gallery 2 remote protocol endpoint.
    /// </summary>
    internal class G2Request
    {
        /// <summary>
        /// Protocol version
        /// </summary>
        private string _protocolVersion;
        /// <summary>
        /// Cookie container
        /// </summary>
        private CookieContainer _cookies;
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        public string Host { get; set; }
        public G2Request()
        {
            // Default version, sent as protocol_version with every command this instance executes.
            this._protocolVersion = "2.11";
            this._cookies = new CookieContainer();
        }
        /// <summary>
        /// The given version is posted as is; nothing here checks its value.
        /// </summary>
        public G2Request(string protocolVersion)
        {
            this._protocolVersion = protocolVersion;
            this._cookies = new CookieContainer();
        }

        /// <summary>
        /// Executes the specified command without an authentication token.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="values">The command values.</param>
        /// <returns>The response lines.</returns>
        public Collection<string> Execute(Commands command, Dictionary<string, string> values)
        {
            // An empty token makes the other overload skip the g2_authToken query parameter.
            return this.Execute(command, values, string.Empty);
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="values">The command values.</param>
        /// <param name="authToken">The authentication token.</param>
        /// <returns>The response lines.</returns>
        public Collection<string> Execute(Commands command, Dictionary<string, string> values, string authToken)
        {
            // build the full Gallery 2 URL
            var baseUrl = Host + Common.Url;
            if (!string.IsNullOrEmpty(authToken))
            {
                // The token is joined with "&", so it follows whatever query Common.Url already
                // carries, and it is appended verbatim.
                baseUrl += "&g2_authToken=" + authToken;
            }

            // main parameters
            var postData = new Dictionary<string, string>();
            // Null means a plain URL-encoded post; a non-null value is a local file path and
            // switches the body to multipart.
            string uploadFile = null;
            postData.Add("protocol_version", this._protocolVersion);

            // Generate command parameters
            switch (command)
            {
                // Every case reads required keys with the dictionary indexer, so a missing key
                // throws KeyNotFoundException before any request is built. A command with no
                // matching case falls through the switch and posts only protocol_version.
                case Commands.Login:
                    postData.Add("cmd", "login");
                    postData.Add("uname", values["Username"]);
                    postData.Add("password", values["Password"]);
                    break;

                case Commands.NoOp:
                    postData.Add("cmd", "no-op");
                    break;

                case Commands.FetchAlbums:
                    postData.Add("cmd", "fetch-albums");
                    // The key must exist, but no_perms is sent only when its value is exactly
                    // "yes", compared case-sensitively.
                    if (values["Exclude Album Permissions"] == "yes")
                        postData.Add("no_perms", values["Exclude Album Permissions"]);
                    break;

                case Commands.FetchImages:
                    postData.Add("cmd", "fetch-album-images");
                    postData.Add("set_albumName", values["Album Name"]);
                    postData.Add("albums_too", values["Include Albums"]);
                    postData.Add("random", values["Random"]);
                    // Limit is the only key in this case that may be absent.
                    if (values.ContainsKey("Limit"))
                        postData.Add("limit", values["Limit"]);
                    postData.Add("extrafields", values["Extra Fields"]);
                    postData.Add("all_sizes", values["All Sizes"]);
                    break;

                case Commands.FetchAlbumsPrune:
                    postData.Add("cmd", "fetch-albums-prune");
                    if (values["Exclude Album Permissions"] == "yes")
                        postData.Add("no_perms", values["Exclude Album Permissions"]);
                    break;

                case Commands.AlbumProperties:
                    postData.Add("cmd", "album-properties");
                    postData.Add("set_albumName", values["Album Name"]);
                    break;

                case Commands.NewAlbum:
                    postData.Add("cmd", "new-album");
                    postData.Add("newAlbumName", values["Album Name"]);
                    postData.Add("set_albumName", values["Parent Album Name"]);
                    postData.Add("newAlbumTitle", values["Album Title"]);
                    postData.Add("newAlbumDesc", values["Album Description"]);
                    break;

                case Commands.MoveAlbum:
                    postData.Add("cmd", "move-album");
                    postData.Add("set_albumName", values["Source Album"]);
                    postData.Add("set_destalbumName", values["Destination Album"]);
                    break;

                case Commands.IncrementViewCount:
                    postData.Add("cmd", "increment-view-count");
                    postData.Add("itemId", values["Item Id"]);
                    break;

                case Commands.ImageProperties:
                    postData.Add("cmd", "image-properties");
                    postData.Add("id", values["Item Id"]);
                    break;

                case Commands.AddItemUrl:
                    postData.Add("cmd", "add-item");
                    postData.Add("set_albumName", values["Album Name"]);
                    postData.Add("userfile", values["User file"]);
                    postData.Add("caption", values["Caption"]);
                    postData.Add("force_filename", values["Force Filename"]);
                    postData.Add("auto_rotate", values["Auto Rotate"]);

                    // Any key starting with "extrafield.", in any letter case, is copied with its
                    // name unchanged, so "ExtraField.Location" is posted under that exact name.
                    foreach (var kvp in values.Where(v => v.Key.StartsWith("extrafield.", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        postData.Add(kvp.Key, kvp.Value);
                    }
                    break;

                // The same form fields as AddItemUrl are posted, but the file itself is uploaded.
                case Commands.AddItemUpload:
                    postData.Add("cmd", "add-item");
                    postData.Add("set_albumName", values["Album Name"]);
                    // The path is kept out of postData and its file is read from disk when the
                    // body is built below.
                    uploadFile = values["User file"];
                    postData.Add("caption", values["Caption"]);
                    postData.Add("force_filename", values["Force Filename"]);
                    postData.Add("auto_rotate", values["Auto Rotate"]);

                    foreach (var kvp in values.Where(v => v.Key.StartsWith("extrafield.", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        postData.Add(kvp.Key, kvp.Value);
                    }
                    break;
            }

            // deal with cookies
            var req = (HttpWebRequest)WebRequest.Create(baseUrl);
            // The request authenticates with the current process's default network credentials,
            // alongside any session cookies.
            req.Credentials = CredentialCache.DefaultNetworkCredentials;
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // Sharing the instance's container both sends earlier cookies and stores any new ones
            // from this response.
            req.CookieContainer = this._cookies;

            // Leading '?' and '&' characters are stripped so the body starts with its first field.
            var postBody = Common.ToPostString(postData).TrimStart('?', '&');
            var postBytes = Encoding.UTF8.GetBytes(postBody);

            // For an upload, the URL-encoded body built above is replaced entirely.
            if (uploadFile != null)
            {
                // An upload goes as multipart/form-data: the fields, then the file in g2_userfile.
                var multipart = new MultipartFormDataContent();
                foreach (var field in postData)
                {
                    // Each field is wrapped as g2_form[key], and null values are sent as empty
                    // strings.
                    multipart.Add(new StringContent(field.Value ?? string.Empty), "g2_form[" + field.Key + "]");
                }

                multipart.Add(new StringContent(Path.GetFileName(uploadFile)), "g2_userfile_name");
                // The whole file is read into memory, so memory use grows with the file's size.
                multipart.Add(new ByteArrayContent(File.ReadAllBytes(uploadFile)), "g2_userfile", Path.GetFileName(uploadFile));
                // The content type comes from the multipart content so that it carries the
                // boundary the server needs to split the parts.
                req.ContentType = multipart.Headers.ContentType.ToString();
                // Result blocks until the multipart body has been serialized.
                postBytes = multipart.ReadAsByteArrayAsync().Result;
            }

            // ContentLength must equal the number of bytes written below, or the request fails.
            req.ContentLength = postBytes.Length;

            using (var stream = req.GetRequestStream())
            {
                stream.Write(postBytes, 0, postBytes.Length);
            }

            var results = new Collection<string>();
            // HttpWebRequest throws WebException here for error status codes and connection
            // failures, so no lines are returned in those cases.
            var resp = req.GetResponse();
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                // Lines are collected unparsed; an empty response body gives an empty collection.
                while (!reader.EndOfStream)
                {
                    results.Add(reader.ReadLine());
                }
            }

            return results;
        }
    }
}
