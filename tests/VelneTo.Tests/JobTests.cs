using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelneTo.Tests
{
    /// <summary>
    /// Each job run as the program joins it: a Form1 shown on the display, its menu items and
    /// buttons clicked, its modal windows answered.
    /// </summary>
    public class JobTests : IDisposable
    {
        private const string Hex = ":10000000000102030405060708090A0B0C0D0E0F78\n:04001000AAAAAAAA44\n:087000005555555555555555E0\n:00000001FF\n";
        /// <summary>
        /// Fresh for each test, since xUnit makes a new instance per test, and Dispose deletes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dallavel-test-" + Guid.NewGuid().ToString("N"));
        private readonly string save;
        private Form1 form;

        public JobTests()
        {
            save = Path.Combine(dir, "Dallavel");
            Directory.CreateDirectory(dir + "/files");
            Environment.SetEnvironmentVariable("WMI_PORTS_DIR", dir + "/ports");
            File.WriteAllText(dir + "/files/main.hex", Hex);
            // A one-record binary: 04+01+02+03+04 is 0x0E, so its checksum is 0xF2.
            File.WriteAllText(dir + "/files/other.hex", ":0400000001020304F2\n:00000001FF\n");
            // Blank 40x20 pictures, enough for the banner and two screenshots each Game names.
            foreach (string name in new[] { "banner.png", "s1.png", "s2.png" })
            {
                using (var picture = new Bitmap(40, 20))
                {
                    picture.Save(dir + "/files/" + name);
                }
            }
        }

        public void Dispose()
        {
            form?.Dispose();
            Directory.Delete(dir, true);
        }

        private void Start(string file = "", bool firstStart = false)
        {
            form?.Dispose();
            // savelocation is private and static, so it is set by reflection before each Form1 is
            // built.
            typeof(Form1).GetField("savelocation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, save);
            // An existing settings.conf keeps Form1 from asking the first-start questions; only
            // firstStart leaves it out.
            if (!firstStart && !File.Exists(save + "/settings.conf"))
            {
                Directory.CreateDirectory(save);
                File.WriteAllText(save + "/settings.conf", "");
            }
            form = new Form1(file);
            form.repolocation = dir + "/repo.json";
            form.Show();
            // Lets the form's load and first layout run before the test reads its controls.
            Application.DoEvents();
        }

        private T Get<T>(string name)
        {
            // A misspelled field name makes GetField return null, and this line then throws
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Click(string item)
        {
            Get<ToolStripMenuItem>(item).PerformClick();
        }

        /// <summary>Clicks the listed game's tile, as the user picks a game.</summary>
        private DallavelGame Choose(string title)
        {
            DallavelGame tile = Get<FlowLayoutPanel>("flowLayoutPanel1").Controls.Cast<DallavelGame>().Single(t => t.Title == title);
            // OnClick is protected, so it is invoked by reflection on the tile's label2; Single
            // above throws unless exactly one tile has the title.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile.label2, new object[] { EventArgs.Empty });
            return tile;
        }

        /// <summary>
        /// file maps each picture or hex name to what the JSON records: full paths under dir/files
        /// for a repository, bare names inside a package.
        /// </summary>
        private static JObject Game(string title, string version, Func<string, string> file)
        {
            return JObject.FromObject(new
            {
                title, version, author = "Ann", description = "About " + title, genre = "Arcade", date = "2026",
                url = "", sourceUrl = "", email = "ann@mail.example", publisher = "Pub", code = "Ann", idea = "", art = "Art", sound = "",
                banner = file("banner.png"),
                screenshots = new[] { new { title = "one", filename = file("s1.png") }, new { title = "two", filename = file("s2.png") } },
                buttons = new[] { new { control = "A", action = "Jump" }, new { control = "B", action = "Fire" }, new { control = "Left", action = "Walk" } },
                binaries = new[] { new { title = "main", filename = file("main.hex"), device = "Dallavel" }, new { title = "other", filename = file("other.hex"), device = "Other" } },
            });
        }

        private void Repo(string path, params JObject[] games)
        {
            File.WriteAllText(path, new JObject(new JProperty("items", new JArray(games))).ToString());
        }

        private JObject Game(string title, string version = "1.0")
        {
            return Game(title, version, name => dir + "/files/" + name);
        }

        private void Assert_Listed(params string[] titles)
        {
            // The listed titles are sorted before comparing, so callers pass them in sorted order;
            // the tile count must match too.
            Assert.Equal(titles, form.repoitems.Select(r => r.title).OrderBy(t => t).ToArray());
            Assert.Equal(titles.Length, Get<FlowLayoutPanel>("flowLayoutPanel1").Controls.Count);
        }

        [Fact]
        public void FirstStartMakesItsFoldersAndAsksForTheAssociations()
        {
            // Both extensions are cleared first, so the first start finds neither associated and
            // asks about both, .dallavel before .hex.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\.hex", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\.dallavel", false);
            using (var modal = new Modal(Modal.Press("Yes"), Modal.Press("No")))
            {
                Start(firstStart: true);
                Assert.Equal(new[] { "Would you like to associate the .dallavel file format with this program?", "Would you like to associate the .hex file format with this program?" }, modal.Said);
            }
            Assert.Equal("Dallavel Manager - No Dallavel Found", form.Text);
            Assert.True(Directory.Exists(save + "/games") && Directory.Exists(save + "/unload") && File.Exists(save + "/settings.conf"));
            Assert.Equal("DallavelFile", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\.dallavel", "", null));
            // The No answer left .hex unassociated, until the menu item below is answered Yes
            // twice.
            Assert.Null(Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\.hex", "", null));
            Assert.EndsWith(" \"%1\"", (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\DallavelFile\shell\open\command", "", null));
            Assert.Empty(form.repoitems);

            using (new Modal(Modal.Press("Yes"), Modal.Press("Yes")))
            {
                Click("associateFiletypesToolStripMenuItem");
            }
            Assert.Equal("DallavelFile", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\.hex", "", null));
        }

        [Fact]
        public void RepositoryGamesAreListedShownAndKeptWithTheirPictures()
        {
            Repo(dir + "/repo.json", Game("Space Rocks"), Game("Block Drop"));
            Start();
            Assert_Listed("Block Drop", "Space Rocks");
            DallavelGame tile = Choose("Block Drop");
            Assert.Equal("Ann, Pub, Art", tile.Author);
            Assert.Equal(SystemColors.MenuHighlight, tile.BackColor);
            Assert.Equal("Block Drop", Get<Label>("label1").Text);
            // 2 and 3 are the counts of screenshots and buttons that Game writes for each game.
            Assert.Equal("2", Get<Label>("label42").Text);
            Assert.Equal(3, Get<FlowLayoutPanel>("flowLayoutPanel11").Controls.Count);
            Assert.NotNull(Get<Panel>("panel5").BackgroundImage);

            // With the repository file gone, both games must still load from the save folder, with
            // their pictures, binaries and controls.
            File.Delete(dir + "/repo.json");
            Start();
            Assert_Listed("Block Drop", "Space Rocks");
            Assert.All(form.repoitems, r => Assert.True(r.banner != null && r.screenshots.Count == 2 && r.binaries.Count == 2 && r.controls.Count == 3));
            Assert.NotNull(Get<FlowLayoutPanel>("flowLayoutPanel1").Controls.Cast<DallavelGame>().First().Screenshot);

            // An empty file named buttonab in every saved game makes the next start ask one
            // question; answered Yes, the games folder is removed and nothing is listed, as no
            // repository is left to reload.
            foreach (string game in Directory.GetDirectories(save + "/games")) File.WriteAllText(game + "/buttonab", "");
            using (var modal = new Modal(Modal.Press("Yes")))
            {
                Start();
                Assert.Single(modal.Said);
            }
            Assert.False(Directory.Exists(save + "/games"));
            Assert.Empty(form.repoitems);
        }

        [Fact]
        public void RefreshAddsAndReplacesGamesAndAlternateSourceListsAtOnce()
        {
            Repo(dir + "/repo.json", Game("Space Rocks"));
            Start();
            // The repository now has Space Rocks at 1.1 plus a new game; Refresh must show two
            // tiles, not three, with the newer version.
            Repo(dir + "/repo.json", Game("Space Rocks", "1.1"), Game("Block Drop"));
            Click("refreshToolStripMenuItem");
            Assert_Listed("Block Drop", "Space Rocks");
            Assert.Equal("1.1", form.repoitems.Single(r => r.title == "Space Rocks").version);

            Repo(dir + "/other.json", Game("Cave Run"));
            // Both answers sit in one queue: the first alternate source click types other.json and
            // its game joins the list, the second types a path that does not exist.
            using (var modal = new Modal(Modal.Type(dir + "/other.json"), Modal.Type(dir + "/nothing.json")))
            {
                Click("alternateSourceToolStripMenuItem");
                Assert_Listed("Block Drop", "Cave Run", "Space Rocks");
                Click("alternateSourceToolStripMenuItem");
                Assert.Equal("No repository could be found.", modal.Said.Last());
            }
        }

        [Fact]
        public void CheckForUpdatesComparesTheServedVersion()
        {
            // The folders name the host and path the program asks for; the proxy below sends that
            // request to the local server.
            Directory.CreateDirectory(dir + "/web/www.belvivan.example/dallavel");
            File.WriteAllText(dir + "/web/www.belvivan.example/dallavel/currentversion.php", "2.25");
            var server = Process.Start(new ProcessStartInfo("python3", Board.Root + "/stubs/webserver.py 18080 " + dir + "/web") { UseShellExecute = false });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18080");
            try
            {
                // Gives the python server time to start listening.
                Thread.Sleep(1000);
                Start();
                using (var modal = new Modal(Modal.Press("OK"), Modal.Press("No")))
                {
                    Click("checkForUpdatesToolStripMenuItem");
                    // 2.25 gave the no-update message; 2.30 gives the update question, answered
                    // No.
                    File.WriteAllText(dir + "/web/www.belvivan.example/dallavel/currentversion.php", "2.30");
                    Click("checkForUpdatesToolStripMenuItem");
                    Assert.Equal(new[] { "No update could be found! :)", "An update for Dallavel Manager is available. Would you like to install this update?" }, modal.Said);
                }
            }
            finally
            {
                // The proxy is reset and the server killed even when an assertion fails, so later
                // tests are unaffected.
                WebRequest.DefaultWebProxy = null;
                server.Kill();
            }
        }

        [Fact]
        public void StartingWithAPackageOrHexImportsIt()
        {
            Directory.CreateDirectory(dir + "/package");
            foreach (string name in new[] { "banner.png", "s1.png", "s2.png", "main.hex", "other.hex" }) File.Copy(dir + "/files/" + name, dir + "/package/" + name);
            // Inside the package info.json names files by bare name, as they sit beside it in the
            // zip.
            File.WriteAllText(dir + "/package/info.json", Game("Cave Run", "1.0", name => name).ToString());
            ZipFile.CreateFromDirectory(dir + "/package", dir + "/game.dallavel");
            using (new Modal(Modal.Press("Yes")))
            {
                Start(dir + "/game.dallavel");
            }
            File.WriteAllText(dir + "/game.hex", Hex);
            // The seven answers are used in turn across three starts with the same hex file. Only
            // Cave Run and Hex Hero are listed afterwards, so only the first start adds a game,
            // and the Cancel and the empty name end without one.
            using (var modal = new Modal(Modal.Press("Yes"), Modal.Type("Hex Hero"), Modal.Press("OK"), Modal.Press("Yes"), Modal.Press("Cancel"), Modal.Press("Yes"), Modal.Type("")))
            {
                Start(dir + "/game.hex");
                Start(dir + "/game.hex");
                Start(dir + "/game.hex");
                Assert.Contains("Hex Hero was successfully imported!", modal.Said);
            }
            Start();
            Assert_Listed("Cave Run", "Hex Hero");
            repoitem cave = form.repoitems.Single(r => r.title == "Cave Run");
            Assert.Equal(new[] { "main", "other" }, cave.titles);
            Assert.Equal(new[] { "Dallavel", "Other" }, cave.devices);
            // binaries holds file contents, not paths: the imported main binary equals the Hex
            // text.
            Assert.Equal(Hex, cave.binaries[0]);
            Assert.True(cave.banner != null && cave.screenshots.Count == 2 && cave.controls.Count == 3);
            repoitem hero = form.repoitems.Single(r => r.title == "Hex Hero");
            Assert.Equal(new[] { Hex }, hero.binaries);
            // A bare hex import gets a single binary, for the Dallavel device.
            Assert.Equal(new[] { "Dallavel" }, hero.devices);

            File.WriteAllText(dir + "/notes.txt", "");
            // A missing file gives one message; an unrecognised file is offered for import and,
            // answered Yes, fails.
            using (var modal = new Modal(Modal.Press("OK"), Modal.Press("Yes"), Modal.Press("OK")))
            {
                Start(dir + "/missing.dallavel");
                Start(dir + "/notes.txt");
                Assert.Equal(new[] { "The file does not exist", "Would you like to import this file?", "The file could not be imported." }, modal.Said);
            }
        }

        [Fact]
        public void TransferSendsTheFirstDallavelBinaryBelowTheBootloader()
        {
            File.WriteAllText(dir + "/broken.hex", ":10000000000102030405060708090A0B0C0D0E0F00\n:00000001FF\n");
            Repo(dir + "/repo.json", Game("Space Rocks"), Game("Broken", "1.0", name => dir + (name == "main.hex" ? "/broken.hex" : "/files/" + name)));
            // The board comes first so its port link exists when Form1 looks for a Dallavel at
            // start; the empty Modal presses OK on every message.
            using (var board = new Board(dir))
            using (var modal = new Modal())
            {
                Start();
                Assert.Equal("Dallavel Manager - Dallavel Found: " + dir + "/ports/Arduino_Leonardo", form.Text);
                Get<Button>("button1").PerformClick();
                Assert.StartsWith("Selecting a specific binary to transfer is not implemented", modal.Said.First());
                Assert.Equal("Transfer to the Dallavel at " + dir + "/ports/Arduino_Leonardo complete!", modal.Said.Last());
                // Gives the board's reader thread time to collect the bytes.
                Thread.Sleep(500);
                // Only the records at 0x0000 and 0x0010 may arrive: bytes 00 to 0F then four 0xAA,
                // twenty bytes, with nothing of the 0x55 record at 0x7000 and no 0xFF gap before
                // it.
                Assert.Equal(Enumerable.Range(0, 16).Select(i => (byte)i).Concat(Enumerable.Repeat((byte)0xAA, 4)), board.Received);

                Choose("Broken");
                Get<Button>("button1").PerformClick();
                // The broken binary fails before anything is sent, and the last two messages
                // report it.
                Assert.Equal(new[] { "Transfer Error!", "AVRDude exit code 1" }, modal.Said.Skip(modal.Said.Count - 2));
            }
        }

        [Fact]
        public void SerialMonitorAndScreenMirrorShowWhatTheBoardSends()
        {
            using (var board = new Board(dir))
            {
                Start();
                string seen = null;
                int step = 0;
                // The answer returns false until the monitor's text box shows the second line, so
                // it is polled again each tick; the lines are written only on its first call,
                // while the monitor is open.
                using (new Modal(form =>
                {
                    TextBox box = Modal.All(form).OfType<TextBox>().First();
                    if (step++ == 0) board.Write(System.Text.Encoding.ASCII.GetBytes("hello\nscore 42\n"));
                    if (!box.Text.Contains("score 42")) return false;
                    seen = box.Text;
                    form.Close();
                    return true;
                }))
                {
                    Click("serialMonitorToolStripMenuItem");
                }
                // Each received \n must appear as Environment.NewLine.
                Assert.Equal("hello" + Environment.NewLine + "score 42" + Environment.NewLine, seen);

                var frame = new byte[1024];
                // Page 0 bytes of 0x01 light bit 0, the top row, across all 128 columns.
                for (int i = 0; i < 128; i++) frame[i] = 0x01;
                var square = new byte[1024];
                // Bytes 138 to 145 are page 1, columns 10 to 17; 0xFF lights rows 8 to 15, so this
                // frame is an 8x8 square with nothing on row 0.
                for (int i = 128 + 10; i < 128 + 18; i++) square[i] = 0xFF;
                Bitmap first = null, second = null;
                step = 0;
                using (new Modal(form =>
                {
                    var picture = Modal.All(form).OfType<PictureBox>().First();
                    if (step++ == 0) board.Write(frame);
                    // The first frame is copied as soon as it shows, then the square is sent; the
                    // answer keeps returning false while pixel (0,0) is still lit, meaning the
                    // first frame is still shown.
                    if (first == null && picture.Image != null) { first = (Bitmap)picture.Image.Clone(); board.Write(square); }
                    if (first == null || ((Bitmap)picture.Image).GetPixel(0, 0).R != 0) return false;
                    second = (Bitmap)picture.Image.Clone();
                    form.Close();
                    return true;
                }))
                {
                    Click("screenMirrorToolStripMenuItem");
                }
                // The mirror window draws at scale 5, so the image is 640 wide and this gives 5.
                int scale = first.Width / 128;
                Assert.Equal(64 * scale, first.Height);
                // Column 127 of row 0 is lit; row 1 starts scale pixels down and is dark.
                Assert.Equal(Color.White.ToArgb(), first.GetPixel(127 * scale, 0).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), first.GetPixel(0, scale).ToArgb());
                // (10,8) and (17,15) are the square's corners; column 18 lies just outside it.
                Assert.Equal(Color.White.ToArgb(), second.GetPixel(10 * scale, 8 * scale).ToArgb());
                Assert.Equal(Color.White.ToArgb(), second.GetPixel(17 * scale, 15 * scale).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), second.GetPixel(18 * scale, 15 * scale).ToArgb());
            }
        }

        [Fact]
        public void MonitorAndMirrorSayWhenThePortCannotBeOpened()
        {
            Start();
            // Without a board the menu item is disabled, so both click handlers are invoked by
            // reflection, with the port set to a path that does not exist.
            Assert.False(Get<ToolStripMenuItem>("serialMonitorToolStripMenuItem").Enabled);
            form.port = dir + "/no-such-port";
            string said = "";
            Func<Form, bool> read = window =>
            {
                // Collects the text of every control, which for the screen mirror includes its
                // bottom label.
                said += string.Join("", Modal.All(window).Select(c => c.Text));
                window.Close();
                return true;
            };
            using (new Modal(read, read))
            {
                typeof(Form1).GetMethod("serialMonitorToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                typeof(Form1).GetMethod("screenMirrorToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            // Splitting on the message gives one more piece than it has occurrences, so this
            // checks that it appears exactly twice.
            Assert.Equal(2, said.Split(new[] { "The port " + form.port + " could not be opened" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ResetToolResetsTheBoardAtItsPort()
        {
            using (var board = new Board(dir))
            {
                // The reset tool is run on the board's port, then with no argument and with a
                // missing port, both of which exit with 255.
                Assert.Equal((0, "resetting...\ndone\n"), Reset(dir + "/ports/Arduino_Leonardo"));
            }
            Assert.Equal((255, "args error\n"), Reset(""));
            Assert.Equal(255, Reset(dir + "/no-such-port").Item1);
        }

        private static (int, string) Reset(string arguments)
        {
            var start = new ProcessStartInfo(Path.Combine(Board.Bin, "ConsoleApplication1.exe"), arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process reset = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block the
                // child while the test waits for it.
                string output = reset.StandardOutput.ReadToEnd();
                reset.WaitForExit();
                return (reset.ExitCode, output);
            }
        }
    }
}
