// A stand-in for a Gallery 2 server's remote protocol: the real server is a PHP web application
// that can't be had on these machines. Started on a folder, it holds it in memory while it runs:
// each subfolder is an album, each file in it an image, with integer ids as their protocol names.
namespace Gallery2Server
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Hosting;

    /// <summary>
    /// The stand-in server.
    /// </summary>
    public class Server
    {
        private static readonly HttpClient Web = new HttpClient();
        private readonly ConcurrentDictionary<int, Album> albums = new ConcurrentDictionary<int, Album>();
        private readonly ConcurrentDictionary<int, Item> images = new ConcurrentDictionary<int, Item>();

        /// <summary>
        /// Auth tokens by session cookie.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> sessions = new ConcurrentDictionary<string, string>();
        private readonly string user;
        private readonly string password;
        private int lastId;

        private Server(string folder, string user, string password)
        {
            this.user = user;
            this.password = password;
            foreach (string directory in Directory.GetDirectories(folder).OrderBy(d => d))
            {
                var album = this.AddAlbum(Path.GetFileName(directory), 0);
                foreach (string file in Directory.GetFiles(directory).OrderBy(f => f))
                {
                    this.AddImage(album.Id, Path.GetFileName(file), string.Empty, File.ReadAllBytes(file));
                }
            }
        }

        /// <summary>
        /// Usage: Gallery2Server folder user password [--urls http://127.0.0.1:8080].
        /// </summary>
        public static void Main(string[] args)
        {
            Start(args[0], args[1], args[2], args.Skip(3).ToArray()).WaitForShutdown();
        }

        /// <summary>
        /// Starts a server on the folder, taking the log-on pair and the host's arguments (--urls).
        /// </summary>
        public static WebApplication Start(string folder, string user, string password, string[] args)
        {
            var server = new Server(folder, user, password);
            var app = WebApplication.Create(args);
            app.Run(server.Handle);
            app.Start();
            return app;
        }

        private Album AddAlbum(string title, int parent)
        {
            var album = new Album { Id = Interlocked.Increment(ref this.lastId), Title = title, Parent = parent };
            this.albums[album.Id] = album;
            return album;
        }

        private Item AddImage(int album, string title, string caption, byte[] bytes)
        {
            var image = new Item { Id = Interlocked.Increment(ref this.lastId), Album = album, Title = title, Caption = caption, Bytes = bytes };
            this.images[image.Id] = image;
            return image;
        }

        private async Task Handle(HttpContext context)
        {
            var request = context.Request;
            var download = Regex.Match(request.Path.Value, @"/d/(\d+)-\d+/");
            if (HttpMethods.IsPost(request.Method) && request.Path.Value.EndsWith("/main.php"))
            {
                var reply = await this.Answer(await request.ReadFormAsync(), context);
                context.Response.ContentType = "text/plain; charset=utf-8";
                await context.Response.WriteAsync("#__GR2PROTO__\n" + string.Concat(reply.Select(line => line + "\n")));
            }
            else if (HttpMethods.IsGet(request.Method) && download.Success && this.images.TryGetValue(int.Parse(download.Groups[1].Value), out var image))
            {
                await context.Response.Body.WriteAsync(image.Bytes);
            }
            else
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
            }
        }

        private async Task<List<string>> Answer(IFormCollection form, HttpContext context)
        {
            string Field(string name) => form["g2_form[" + name + "]"].ToString();
            int Number(string name) => int.TryParse(Field(name), out int value) ? value : 0;
            var reply = new List<string>();
            switch (Field("cmd"))
            {
                case "login":
                    if (Field("uname") != this.user || Field("password") != this.password)
                    {
                        return Status(reply, 201, "Password incorrect");
                    }

                    string session = Guid.NewGuid().ToString("N");
                    string token = Guid.NewGuid().ToString("N");
                    this.sessions[session] = token;
                    context.Response.Cookies.Append("GALLERYSID", session, new CookieOptions { Path = "/" });
                    reply.Add("server_version=2.14");
                    reply.Add("auth_token=" + token);
                    return Status(reply, 0, "Login successful.");

                case "no-op":
                    return Status(reply, 0, "No-op successful");
            }

            if (!context.Request.Cookies.TryGetValue("GALLERYSID", out var cookie) || !this.sessions.TryGetValue(cookie, out var expected) || expected != context.Request.Query["g2_authToken"])
            {
                return Status(reply, 202, "Login missing");
            }

            int albumId = Number("set_albumName");
            this.albums.TryGetValue(albumId, out var found);
            int n = 0;
            switch (Field("cmd"))
            {
                case "fetch-albums":
                case "fetch-albums-prune":
                    foreach (var album in this.albums.Values.OrderBy(a => a.Id))
                    {
                        n++;
                        reply.Add("album.name." + n + "=" + album.Id);
                        reply.Add("album.title." + n + "=" + album.Title);
                        reply.Add("album.parent." + n + "=" + album.Parent);
                    }

                    reply.Add("album_count=" + n);
                    // This stub always answers can_create_root=yes, whatever the user; a Gallery 2
                    // server reports whether the logged-on user may create a top-level album.
                    reply.Add("can_create_root=yes");
                    return Status(reply, 0, "Fetch-albums successful.");

                case "fetch-album-images":
                    var list = this.images.Values.Where(i => i.Album == albumId).OrderBy(i => i.Id);
                    int limit = Number("limit");
                    foreach (var image in limit > 0 ? list.Take(limit) : list)
                    {
                        Describe(reply, image, "." + ++n);
                    }

                    reply.Add("image_count=" + n);
                    return Status(reply, 0, "Fetch-album-images successful.");

                case "album-properties":
                    if (found == null)
                    {
                        return Status(reply, 405, "No view permission");
                    }

                    // Every album here reports the fixed defaults of the Album class, and nothing
                    // changes them; a Gallery 2 server reports each album's own settings.
                    reply.Add("auto_resize=" + found.AutoResize);
                    reply.Add("max_size=" + found.MaxSize);
                    reply.Add("add_to_beginning=" + found.AddToBeginning);
                    reply.Add("extrafields=" + found.ExtraFields);
                    return Status(reply, 0, "Album-properties successful.");

                case "new-album":
                    if (found == null && albumId != 0)
                    {
                        return Status(reply, 502, "Create album failed");
                    }

                    var created = this.AddAlbum(Field("newAlbumTitle"), albumId);
                    created.Description = Field("newAlbumDesc");
                    reply.Add("album_name=" + created.Id);
                    return Status(reply, 0, "New-album successful.");

                case "move-album":
                    int destination = Number("set_destalbumName");
                    if (found == null || (destination != 0 && !this.albums.ContainsKey(destination)))
                    {
                        return Status(reply, 503, "Move album failed");
                    }

                    found.Parent = destination;
                    return Status(reply, 0, "Move-album successful.");

                case "increment-view-count":
                    if (!this.images.TryGetValue(Number("itemId"), out var viewed))
                    {
                        return Status(reply, 405, "No view permission");
                    }

                    Interlocked.Increment(ref viewed.Clicks);
                    return Status(reply, 0, "Increment-view-count successful.");

                case "image-properties":
                    if (!this.images.TryGetValue(Number("id"), out var item))
                    {
                        return Status(reply, 405, "No view permission");
                    }

                    Describe(reply, item, string.Empty);
                    return Status(reply, 0, "Image-properties successful.");

                case "add-item":
                    // The file comes uploaded as g2_userfile, or as a URL in userfile to fetch.
                    var upload = form.Files["g2_userfile"];
                    byte[] bytes;
                    string name;
                    if (found == null)
                    {
                        return Status(reply, 401, "No add permission");
                    }
                    else if (upload != null)
                    {
                        var stream = new MemoryStream();
                        await upload.CopyToAsync(stream);
                        bytes = stream.ToArray();
                        name = upload.FileName;
                    }
                    else if (Uri.TryCreate(Field("userfile"), UriKind.Absolute, out var url) && !url.IsFile)
                    {
                        bytes = await Web.GetByteArrayAsync(url);
                        name = Uri.UnescapeDataString(Path.GetFileName(url.AbsolutePath));
                    }
                    else
                    {
                        return Status(reply, 402, "No filename");
                    }

                    string title = Field("force_filename");
                    reply.Add("item_name=" + this.AddImage(albumId, title.Length > 0 ? title : name, Field("caption"), bytes).Id);
                    return Status(reply, 0, "Add-item successful.");

                default:
                    return Status(reply, 301, "Unknown command");
            }
        }

        private static void Describe(List<string> reply, Item image, string suffix)
        {
            reply.Add("image.name" + suffix + "=" + image.Id);
            reply.Add("image.title" + suffix + "=" + image.Title);
            reply.Add("image.caption" + suffix + "=" + image.Caption);
            // Resized and thumbnail names are the item's own id in this stub, so every size
            // downloads the original bytes; Gallery 2 gives its derivative images their own ids
            // and content.
            reply.Add("image.resizedName" + suffix + "=" + image.Id);
            reply.Add("image.thumbName" + suffix + "=" + image.Id);
            reply.Add("image.forceExtension" + suffix + "=" + Path.GetExtension(image.Title).TrimStart('.'));
            reply.Add("image.hidden" + suffix + "=no");
            reply.Add("image.clicks" + suffix + "=" + image.Clicks);
        }

        private static List<string> Status(List<string> reply, int status, string text)
        {
            reply.Add("status=" + status);
            reply.Add("status_text=" + text);
            return reply;
        }

        private class Album
        {
            public int Id;
            public string Title;
            public int Parent;
            public string Description;
            public string AutoResize = "0";
            public string MaxSize = "0";
            public string AddToBeginning = "no";
            public string ExtraFields = "Summary,Description";
        }

        private class Item
        {
            public int Id;
            public int Album;
            public string Title;
            public string Caption;
            public byte[] Bytes;
            public int Clicks;
        }
    }
}
