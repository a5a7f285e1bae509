/*
 * Feeds hand-made reply lines straight into the reply types, with no server, to check how
 * G2Response parses keys and derives values. Reply puts the #__GR2PROTO__ header first; it has no
 * '=' and so is skipped like any other line without one.
 */
namespace Tests
{
    using System.Collections.ObjectModel;
    using VeldeRix.Gallery2.Protocol;
    using Xunit;

    public class ResponseTests
    {
        private static Collection<string> Reply(params string[] lines)
        {
            var reply = new Collection<string> { "#__GR2PROTO__" };
            foreach (string line in lines)
            {
                reply.Add(line);
            }

            return reply;
        }

        [Fact]
        public void StatusAndItsTextSplitAtTheFirstEquals()
        {
            // status_text keeps "Password=wrong" whole, and 201 maps to PASSWD_WRONG.
            var response = new LogOnResponse(Reply("status=201", "status_text=Password=wrong", "no separator here"));

            Assert.Equal(Status.PASSWD_WRONG, response.Status);
            Assert.Equal("Password=wrong", response.StatusText);
        }

        [Fact]
        public void AbsentKeysGiveEmptyValues()
        {
            var albums = new FetchAlbumResponse(Reply());
            var properties = new AlbumPropertiesResponse(Reply("status=0"));
            // With no keys at all, strings read as empty and numbers as 0. So the album count is
            // 0, the yes/no flags are false, and splitting an empty extrafields value gives no
            // entries.
            var image = new ImagePropertiesResponse(Reply()).Image;

            Assert.Empty(albums.Albums);
            Assert.False(albums.CanCreateRoot);
            Assert.Equal(string.Empty, properties.MaxSize);
            Assert.False(properties.AddToBeginning);
            Assert.Empty(properties.ExtraFields);
            Assert.Equal(string.Empty, new LogOnResponse(Reply()).AuthToken);
            Assert.Equal(0, image.Id);
            Assert.Equal(string.Empty, image.Title);
            // A count that is not a number reads as 0, so no images are built.
            Assert.Empty(new FetchAlbumImagesResponse(Reply("image_count=x")).Images);
        }

        [Fact]
        public void CountsGiveTheirAlbumsAndImages()
        {
            // album_count=2 bounds the loop, so the third album's name is never read.
            var albums = new FetchAlbumResponse(Reply("album.name.1=7", "album.title.1=Holiday", "album.name.2=9", "album.title.2=Home", "album.name.3=11", "album_count=2"));
            var images = new FetchAlbumImagesResponse(Reply(
                "image_count=1",
                "image.name.1=42",
                "image.resizedName.1=43",
                "image.thumbName.1=44",
                "image.title.1=cat.jpg",
                "image.caption.1=A cat",
                "image.forceExtension.1=jpg",
                "image.clicks.1=5")).Images;

            Assert.Equal(new[] { "7", "9" }, new[] { albums.Albums[0].Name, albums.Albums[1].Name });
            Assert.Equal("Home", albums.Albums[1].Title);
            var image = Assert.Single(images);
            Assert.Equal(42, image.Id);
            // image.name gives both the numeric Id and the raw file name, so the two agree.
            Assert.Equal("42", image.RawDimensions.FileName);
            Assert.Equal("43", image.ResizedDimensions.FileName);
            Assert.Equal("44", image.ThumbnailDimensions.FileName);
            Assert.Equal("cat.jpg", image.Title);
            Assert.Equal("A cat", image.Caption);
            Assert.Equal("jpg", image.Extension);
            Assert.Equal(5, image.Clicks);
            // The expected path puts the id and the title into the /d/ form that the server's
            // download handler matches.
            Assert.Equal("/d/42-1/cat.jpg", image.RawImageUrl.ToString());
        }

        [Fact]
        public void YesNoValuesAndExtraFields()
        {
            var properties = new AlbumPropertiesResponse(Reply("auto_resize=640", "max_size=1024", "add_to_beginning=yes", "extrafields=Summary,Description"));

            Assert.Equal("640", properties.AutoResize);
            Assert.Equal("1024", properties.MaxSize);
            Assert.True(properties.AddToBeginning);
            Assert.Equal(new[] { "Summary", "Description" }, properties.ExtraFields);
            // Only the exact value "yes" makes a flag true; "no" or anything else gives false.
            Assert.True(new FetchAlbumResponse(Reply("can_create_root=yes")).CanCreateRoot);
            Assert.False(new FetchAlbumResponse(Reply("can_create_root=no")).CanCreateRoot);
            Assert.True(new FetchAlbumImagesResponse(Reply("image_count=1", "image.hidden.1=yes")).Images[0].Hidden);
        }

        [Fact]
        public void ImagePropertiesReadsTheUnnumberedImage()
        {
            // ReadImage with an empty suffix reads only the unnumbered keys, so image.name.1=9 is
            // ignored.
            var response = new ImagePropertiesResponse(Reply("image.name=8", "image.title=dog.png", "image.clicks=3", "image.name.1=9"));

            Assert.Equal(8, response.Image.Id);
            Assert.Equal("dog.png", response.Image.Title);
            Assert.Equal(3, response.Image.Clicks);
        }
    }
}
