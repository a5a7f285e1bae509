/*
 * Runs the protocol client's Actions against the StandIn server, started afresh for each test on a
 * temp folder with two albums: Holiday with three images and Home with one. The constructor logs
 * on once and keeps the auth token that each later call passes. Dispose stops the server and
 * deletes the folder. Tests find albums by title through AlbumName, since the server names them by
 * integer ids given in order of creation.
 */
namespace Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using VeldeRix.Gallery2.Protocol;
    using Xunit;

    public class ActionsTests : IDisposable
    {
        private readonly StandIn gallery = new StandIn("Holiday/beach.jpg", "Holiday/sea.jpg", "Holiday/sun.jpg", "Home/cat.png");
        private readonly Actions actions;
        private readonly string token;

        public ActionsTests()
        {
            this.actions = new Actions(this.gallery.Url);
            this.token = this.actions.LogOn(StandIn.User, StandIn.Password).AuthToken;
        }

        public void Dispose()
        {
            this.gallery.Dispose();
        }

        /// <summary>
        /// Single throws if no album, or more than one, has the title, so titles in these tests
        /// must stay unique.
        /// </summary>
        private string AlbumName(string title)
        {
            return this.actions.FetchAlbums(this.token).Albums.Single(a => a.Title == title).Name;
        }

        [Fact]
        public void GetAlbumPropertiesGivesTheAlbumsSettings()
        {
            var properties = this.actions.GetAlbumProperties(this.token, this.AlbumName("Home"));

            Assert.Equal(Status.GR_STAT_SUCCESS, properties.Status);
            Assert.Equal("0", properties.MaxSize);
            Assert.False(properties.AddToBeginning);
            Assert.Equal(new[] { "Summary", "Description" }, properties.ExtraFields);
        }

        [Fact]
        public void NewAlbumIsFetchedUnderItsTitle()
        {
            var created = this.actions.NewAlbum(this.token, "trips", this.AlbumName("Home"), "Trips", "Away from home");

            Assert.Equal(Status.GR_STAT_SUCCESS, created.Status);
            Assert.Equal(created.AlbumName, this.AlbumName("Trips"));
            // In a fresh server the ids run from 1 to 6 over the two albums and four images, so no
            // album is named 999 and asking for it as the parent fails.
            Assert.Equal(Status.CREATE_ALBUM_FAILED, this.actions.NewAlbum(this.token, "lost", "999", "Lost", string.Empty).Status);
        }

        [Fact]
        public void MoveAlbumUnderAnother()
        {
            Assert.Equal(Status.GR_STAT_SUCCESS, this.actions.MoveAlbum(this.token, this.AlbumName("Home"), this.AlbumName("Holiday")).Status);
            // Moving an album that does not exist fails before the destination, here 0 for the
            // root, is looked at.
            Assert.Equal(Status.MOVE_ALBUM_FAILED, this.actions.MoveAlbum(this.token, "999", "0").Status);
        }

        [Fact]
        public void IncrementViewCountShowsInImageProperties()
        {
            var image = this.actions.FetchImages(this.token, this.AlbumName("Home")).Images.Single();

            Assert.Equal(Status.GR_STAT_SUCCESS, this.actions.IncrementViewCount(this.token, image.Id.ToString()).Status);
            var properties = this.actions.GetImageProperties(this.token, image.Id.ToString());
            Assert.Equal("cat.png", properties.Image.Title);
            // Clicks start at 0 on the server, so one increment reads back as 1.
            Assert.Equal(1, properties.Image.Clicks);
        }

        [Fact]
        public void AddedItemsDownloadWithTheSameBytes()
        {
            string album = this.AlbumName("Home");
            var cat = this.actions.FetchImages(this.token, album).Images.Single();
            string upload = Path.Combine(this.gallery.Folder, "upload.bin");
            File.WriteAllBytes(upload, new byte[] { 0, 255, 38, 43, 13, 10 });

            // The URL joins the gallery base with the image's relative download path, so the
            // server fetches its own cat.png and names the copy after the path's last segment.
            var byUrl = this.actions.AddItemUrl(this.token, album, new Uri(this.gallery.Url + cat.RawImageUrl), "Again");
            var byUpload = this.actions.AddItemUpload(this.token, album, upload, "Uploaded");

            Assert.Equal(Status.GR_STAT_SUCCESS, byUrl.Status);
            Assert.Equal(Status.GR_STAT_SUCCESS, byUpload.Status);
            var images = this.actions.FetchImages(this.token, album).Images;
            // Images come back in id order: the original, then the URL copy, then the upload. So
            // images[1] and images[2] are the two added items, and "Again" and "Uploaded" do not
            // become titles.
            Assert.Equal(new[] { "cat.png", "cat.png", "upload.bin" }, images.Select(i => i.Title));
            Assert.Equal(byUpload.ItemName, images[2].RawDimensions.FileName);
            string copy = Path.Combine(this.gallery.Folder, "copy");
            this.actions.DownloadRawImage(images[1], copy);
            Assert.Equal(File.ReadAllBytes(Path.Combine(this.gallery.Folder, "Home/cat.png")), File.ReadAllBytes(copy));
            this.actions.DownloadRawImage(images[2], copy);
            Assert.Equal(File.ReadAllBytes(upload), File.ReadAllBytes(copy));
        }

        [Fact]
        public void FetchImagesHonoursTheLimit()
        {
            // The 2 is the limit; the server takes images in id order, so sun.jpg, added last, is
            // dropped.
            var images = this.actions.FetchImages(this.token, this.AlbumName("Holiday"), false, false, 2, false, true).Images;

            Assert.Equal(new[] { "beach.jpg", "sea.jpg" }, images.Select(i => i.Title));
        }
    }
}
