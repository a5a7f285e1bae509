namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// A reply of the remote protocol: the line #__GR2PROTO__, then key=value lines. Each reply
    /// type republishes only the members that its reply carries.
    /// </summary>
    public class G2Response
    {
        /// <summary>
        /// The reply's values by key.
        /// </summary>
        private Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the G2Response class.
        /// </summary>
        /// <param name="result">The reply lines.</param>
        protected G2Response(Collection<string> result)
        {
            foreach (string line in result)
            {
                // A line is split at its first '='; a line with no '=' carries no value.
                int separator = line.IndexOf('=');
                if (separator >= 0)
                {
                    this.values[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        protected Status Status
        {
            get { return (Status)this.values.GetIntValue("status"); }
        }

        /// <summary>
        /// Gets the status text.
        /// </summary>
        protected string StatusText
        {
            get { return this.values.GetStringValue("status_text"); }
        }

        /// <summary>
        /// Gets the server version.
        /// </summary>
        protected string ServerVersion
        {
            get { return this.values.GetStringValue("server_version"); }
        }

        /// <summary>
        /// Gets the auth token.
        /// </summary>
        protected string AuthToken
        {
            get { return this.values.GetStringValue("auth_token"); }
        }

        /// <summary>
        /// Gets the name of the added item.
        /// </summary>
        protected string ItemName
        {
            get { return this.values.GetStringValue("item_name"); }
        }

        /// <summary>
        /// Gets the name of the new album.
        /// </summary>
        protected string AlbumName
        {
            get { return this.values.GetStringValue("album_name"); }
        }

        /// <summary>
        /// Gets Auto Resize.
        /// </summary>
        protected string AutoResize
        {
            get { return this.values.GetStringValue("auto_resize"); }
        }

        /// <summary>
        /// Gets Max Size.
        /// </summary>
        protected string MaxSize
        {
            get { return this.values.GetStringValue("max_size"); }
        }

        /// <summary>
        /// Gets whether to add to beginning.
        /// </summary>
        protected bool AddToBeginning
        {
            get { return this.values.GetStringValue("add_to_beginning") == "yes"; }
        }

        /// <summary>
        /// Gets Extra Fields.
        /// </summary>
        protected Collection<string> ExtraFields
        {
            get { return new Collection<string>(this.values.GetStringValue("extrafields").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>
        /// Gets True if the user can create an album at the root level.
        /// </summary>
        protected bool CanCreateRoot
        {
            get { return this.values.GetStringValue("can_create_root") == "yes"; }
        }

        /// <summary>
        /// Gets Albums.
        /// </summary>
        protected Collection<Album> Albums
        {
            get
            {
                var albums = new Collection<Album>();
                int count = this.values.GetIntValue("album_count");
                for (int i = 1; i <= count; i++)
                {
                    albums.Add(new Album { Name = this.values.GetStringValue("album.name." + i), Title = this.values.GetStringValue("album.title." + i) });
                }

                return albums;
            }
        }

        /// <summary>
        /// Gets Images.
        /// </summary>
        protected Collection<Image> Images
        {
            get
            {
                var images = new Collection<Image>();
                int count = this.values.GetIntValue("image_count");
                for (int i = 1; i <= count; i++)
                {
                    images.Add(this.ReadImage("." + i));
                }

                return images;
            }
        }

        /// <summary>
        /// Gets the image of an image-properties reply.
        /// </summary>
        protected Image Image
        {
            get { return this.ReadImage(string.Empty); }
        }

        /// <summary>
        /// Reads the image.* keys that end in the suffix.
        /// </summary>
        /// <param name="suffix">".N" for the Nth image of a list, empty for a single image.</param>
        /// <returns>The image.</returns>
        private Image ReadImage(string suffix)
        {
            // An item's name is its id, which Image.RawImageUrl puts in the download path.
            return new Image
            {
                Id = this.values.GetIntValue("image.name" + suffix),
                RawDimensions = new ImageDimensions { FileName = this.values.GetStringValue("image.name" + suffix) },
                ResizedDimensions = new ImageDimensions { FileName = this.values.GetStringValue("image.resizedName" + suffix) },
                ThumbnailDimensions = new ImageDimensions { FileName = this.values.GetStringValue("image.thumbName" + suffix) },
                Title = this.values.GetStringValue("image.title" + suffix),
                Caption = this.values.GetStringValue("image.caption" + suffix),
                Extension = this.values.GetStringValue("image.forceExtension" + suffix),
                Hidden = this.values.GetStringValue("image.hidden" + suffix) == "yes",
                Clicks = this.values.GetIntValue("image.clicks" + suffix)
            };
        }
    }
}
