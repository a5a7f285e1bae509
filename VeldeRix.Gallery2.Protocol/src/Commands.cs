namespace VeldeRix.Gallery2.Protocol
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;

    /// <summary>
    /// Commands.
    /// </summary>
    internal enum Commands
    {
        /// <summary>
        /// Login Command.
        /// </summary>
        Login,

        /// <summary>
        /// Command to call No Op
        /// </summary>
        NoOp,

        /// <summary>
        /// Command to call Fetch Albums
        /// </summary>
        FetchAlbums,

        /// <summary>
        /// Command to call Fetch Images for Album
        /// </summary>
        FetchImages,

        /// <summary>
        /// Command to call Fetch Albums Prune
        /// </summary>
        FetchAlbumsPrune,

        /// <summary>
        /// Command to call Album Properties
        /// </summary>
        AlbumProperties,

        /// <summary>
        /// Command to Call Add Item Url.
        /// </summary>
        AddItemUrl,

        /// <summary>
        /// Command to call New Album.
        /// </summary>
        NewAlbum,

        /// <summary>
        /// Command to call Move Album.
        /// </summary>
        MoveAlbum,

        /// <summary>
        /// Command to call Increment View Count.
        /// </summary>
        IncrementViewCount,

        /// <summary>
        /// Command to call Image Properties.
        /// </summary>
        ImageProperties,

        /// <summary>
        /// Command to call Add Item
        /// </summary>
        AddItemUpload
    }

    /// <summary>
    /// Common information.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// Gets Url for Gallery.
        /// </summary>
        public static string Url
        {
            get { return @"/main.php?g2_controller=remote:GalleryRemote"; }
        }

        /// <summary>
        /// Converts dictionary to POST string.
        /// </summary>
        public static string ToPostString(this Dictionary<string, string> commands)
        {
            string result = string.Empty;
            foreach (KeyValuePair<string, string> command in commands)
            {
                result += string.Format(CultureInfo.CurrentCulture, "&g2_form[{0}]={1}", command.Key, WebUtility.UrlEncode(command.Value));
            }

            return result;
        }

        /// <summary>
        /// returns boolean as either yes or no.
        /// </summary>
        public static string ToG2Value(this bool value)
        {
            if (value)
            {
                return "yes";
            }

            return "no";
        }

        /// <summary>
        /// Gets string value. String empty if not found.
        /// </summary>
        public static string GetStringValue(this Dictionary<string, string> values, string name)
        {
            if (values.ContainsKey(name))
            {
                return values[name];
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Integer Value. 0 if not found.
        /// </summary>
        public static int GetIntValue(this Dictionary<string, string> values, string name)
        {
            string result = GetStringValue(values, name);
            int intResult = 0;

            if (!string.IsNullOrEmpty(name))
            {
                if (!int.TryParse(result, NumberStyles.Any, CultureInfo.CurrentCulture, out intResult))
                {
                    intResult = 0;
                }
            }

            return intResult;
        }
    }
}
