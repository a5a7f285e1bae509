/*
 * Checks the client end to end against the StandIn server. The g2Export program runs in process
 * with its answers fed through standard input, and it must copy every album's files byte for byte.
 * Log-on must also send a password full of form-special characters intact.
 */
namespace Tests
{
    using System.IO;
    using VeldeRix.Gallery2.Protocol;
    using Xunit;

    public class ExportTests
    {
        [Fact]
        public void ExportWritesEveryImageIntoItsAlbumFolder()
        {
            string[] files = { "Holiday/beach.jpg", "Holiday/sun set.jpg", "Home/cat.png", "Home/dog.gif" };
            using (var gallery = new StandIn(files))
            {
                // A title holding '/', which no file name can hold, is exported with '_' in its place.
                var actions = new Actions(gallery.Url);
                string token = actions.LogOn(StandIn.User, StandIn.Password).AuthToken;
                string upload = Path.Combine(gallery.Folder, files[0]);
                actions.AddItemUpload(token, actions.FetchAlbums(token).Albums[0].Name, upload, string.Empty, "sea/sky.jpg", false, null);
                string export = Path.Combine(gallery.Folder, "export");
                // Standard input supplies the gallery URL, export folder, user name and password,
                // one per line, in the order g2Export reads them.
                System.Console.SetIn(new StringReader(string.Join("\n", gallery.Url, export, StandIn.User, StandIn.Password) + "\n"));

                System.Reflection.Assembly.Load("g2Export").EntryPoint.Invoke(null, new object[] { new string[0] });

                foreach (string file in files)
                {
                    Assert.Equal(File.ReadAllBytes(Path.Combine(gallery.Folder, file)), File.ReadAllBytes(Path.Combine(export, file)));
                }

                Assert.Equal(File.ReadAllBytes(upload), File.ReadAllBytes(Path.Combine(export, "Holiday/sea_sky.jpg")));
            }
        }

        [Fact]
        public void LogOnEncodesThePasswordAndRefusesAWrongOne()
        {
            using (var gallery = new StandIn())
            {
                var actions = new Actions(gallery.Url);

                // The server compares the password exactly, so "p" gets status 201. The real
                // password, with &, + and %, succeeds only if those characters arrive unaltered.
                Assert.Equal(Status.PASSWD_WRONG, actions.LogOn(StandIn.User, "p").Status);
                var logOn = actions.LogOn(StandIn.User, StandIn.Password);
                Assert.Equal(Status.GR_STAT_SUCCESS, logOn.Status);
                Assert.NotEqual(string.Empty, logOn.AuthToken);
            }
        }
    }
}
