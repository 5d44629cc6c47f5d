/*
 * Main window of a program that keeps a library of games on disk and imports game packages into
 * it. Each saved game is a folder under the games directory, with every field in its own small
 * text file and numbered files for controls and binaries. loadlocals turns each such folder into a
 * repoitem and appends it to repoitems. When the constructor is given a path, it can import a
 * .dallavel package (through importdallavel and downloadrepo) or a .hex file before reloading the
 * list. All working paths are built from the static savelocation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelneTo
{
    public partial class Form1 : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem importFileToolStripMenuItem;
        private ToolStripMenuItem dallavelToolStripMenuItem;
        private ToolStripMenuItem hexToolStripMenuItem;
        private ToolStripMenuItem transferFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem repoToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem alternateSourceToolStripMenuItem;
        private ImageList imageList1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel2;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button button1;
        private Panel panel3;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem installWindowsDriversToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tolsToolStripMenuItem;
        private ToolStripMenuItem serialMonitorToolStripMenuItem;
        private ToolStripMenuItem dallavelHelpToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private ToolStripSeparator toolStripSeparator5;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel4;
        private FlowLayoutPanel flowLayoutPanel5;
        private FlowLayoutPanel flowLayoutPanel6;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Label label1;
        private Label label2;
        private Label label4;
        private LinkLabel linkLabel1;
        private FlowLayoutPanel flowLayoutPanel9;
        private FlowLayoutPanel flowLayoutPanel10;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem associateFiletypesToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem clearSavedDataToolStripMenuItem;
        private ToolStripMenuItem dallavelManagerWebsiteToolStripMenuItem;
        private ToolStripMenuItem myWebsiteToolStripMenuItem;
        private ToolStripMenuItem followMeOnTwitterToolStripMenuItem;
        private ToolStripMenuItem dallavelWebsiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private Label label10;
        private FlowLayoutPanel flowLayoutPanel27;
        private FlowLayoutPanel flowLayoutPanel28;
        private FlowLayoutPanel flowLayoutPanel19;
        private Label label25;
        private FlowLayoutPanel flowLayoutPanel20;
        private Label label26;
        private Label label27;
        private FlowLayoutPanel flowLayoutPanel21;
        private Label label28;
        private Label label29;
        private FlowLayoutPanel flowLayoutPanel22;
        private Label label30;
        private Label label31;
        private FlowLayoutPanel flowLayoutPanel23;
        private Label label32;
        private Label label33;
        private FlowLayoutPanel flowLayoutPanel24;
        private Label label34;
        private Label label35;
        private FlowLayoutPanel flowLayoutPanel25;
        private Label label36;
        private Label label37;
        private FlowLayoutPanel flowLayoutPanel26;
        private Label label38;
        private Label label39;
        private FlowLayoutPanel flowLayoutPanel29;
        private Label label40;
        private LinkLabel linkLabel3;
        private FlowLayoutPanel flowLayoutPanel7;
        private Label label5;
        private Label label7;
        private FlowLayoutPanel flowLayoutPanel8;
        private Label label6;
        private LinkLabel linkLabel2;
        private Panel panel7;
        private FlowLayoutPanel flowLayoutPanel30;
        private Label label41;
        private Label label42;
        private ToolStripMenuItem screenMirrorToolStripMenuItem;
        private Panel panel8;
        private PictureBox pictureBox1;
        private FlowLayoutPanel flowLayoutPanel11;
        private ToolStripMenuItem belvivanToolStripMenuItem;
        /// <summary>
        /// Declares the Windows Shell32 SHChangeNotify function, which tells the shell that
        /// something it shows, such as a file association, has changed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Shell32.dll")]
        private static extern int SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);
        /// <summary>
        /// The instance path fields below are built from this value when each Form1 is constructed,
        /// so it must hold the data folder before then; changing it later does not move paths
        /// already built.
        /// </summary>
        private static string savelocation;
        public string currentversion = "2.25";
        public string repolocation = "http://www.repo-host.example/dallavel/repo2.json";
        private string errorlog = savelocation + @"\error.log";
        private string updatelocation = savelocation + @"\updated.exe";
        private string temphex = savelocation + @"\temp.hex";
        private string tempdallavel = savelocation + @"\temp.dallavel";
        /// <summary>
        /// The trailing backslash lets loadlocals add a game folder name and then a field file name
        /// with plain string concatenation.
        /// </summary>
        private string datalocation = savelocation + @"\games\";
        private string unloadlocation = savelocation + @"\unload\";
        private string startlocation = savelocation + @"\start\";
        private string firstrunfile = savelocation + @"\settings.conf";
        /// <summary>
        /// Shared list of games that loadlocals appends to; nothing in this file ever empties it.
        /// </summary>
        public List<repoitem> repoitems = new List<repoitem>();
        public int selectedgame = -1;
        public bool dallavelfound = false;
        public string port = "";
        public bool transfering = false;
        private IContainer components = null;
        /// <summary>
        /// An empty string means no file was passed and the form opens with no import prompt; any
        /// other value is checked as a path on disk.
        /// </summary>
        public Form1(string file)
        {
            InitializeComponent();
            if (file != "")
            {
                if (!File.Exists(file))
                {
                    MessageBox.Show("The file does not exist", "Import Error");
                }
                else
                {
                    // Showing the form first puts the window on screen before the Yes/No question
                    // appears.
                    Show();
                    DialogResult result = MessageBox.Show("Would you like to import this file?", "Dallavel Import", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // Path.GetExtension includes the dot and the comparison is case sensitive,
                        // so "game.dallavel" is imported as a package while "GAME.HEX" falls
                        // through to the error message.
                        if (Path.GetExtension(file) == ".dallavel")
                        {
                            importdallavel(file);
                            reloadlist();
                        }
                        else if (Path.GetExtension(file) == ".hex")
                        {
                            importhexfile(file);
                            reloadlist();
                        }
                        else
                        {
                            MessageBox.Show("The file could not be imported.", "File Selection Error");
                        }
                    }
                }
            }
        }
        #region backend
        /// <summary>
        /// Reads every subdirectory of datalocation as one game, using the folder name as its guid.
        /// The fifteen text fields are read without checks, so a folder missing any of them makes
        /// File.ReadAllText throw, and loading stops there. Images, controls and binaries are
        /// optional and read more leniently.
        /// </summary>
        public void loadlocals()
        {
            string[] dirs = Directory.GetDirectories(datalocation);
            foreach (string dir in dirs)
            {
                repoitem repoitem = new repoitem();
                repoitem.guid = Path.GetFileName(dir);
                string location = datalocation + repoitem.guid + "\\";
                repoitem.title = File.ReadAllText(location + "title");
                repoitem.author = File.ReadAllText(location + "author");
                repoitem.url = File.ReadAllText(location + "url");
                repoitem.code = File.ReadAllText(location + "code");
                repoitem.idea = File.ReadAllText(location + "idea");
                repoitem.art = File.ReadAllText(location + "art");
                repoitem.sound = File.ReadAllText(location + "sound");
                repoitem.publisher = File.ReadAllText(location + "publisher");
                repoitem.email = File.ReadAllText(location + "email");
                repoitem.description = File.ReadAllText(location + "description");
                repoitem.genre = File.ReadAllText(location + "genre");
                repoitem.companion = File.ReadAllText(location + "companion");
                repoitem.date = File.ReadAllText(location + "date");
                repoitem.sourceurl = File.ReadAllText(location + "sourceurl");
                repoitem.version = File.ReadAllText(location + "version");
                // Builds one display string of names: start with author, then add publisher, code,
                // idea, art and sound, each only if not already present as a substring. Example:
                // author "Ann", publisher "Ann", code "Bob" gives "Ann, Bob". An empty field is
                // never added, because every string contains "".
                repoitem.authors = repoitem.author;
                if (!repoitem.authors.Contains(repoitem.publisher))
                {
                    if (repoitem.authors != "")
                    {
                        repoitem.authors += ", ";
                    }
                    repoitem.authors += repoitem.publisher;
                }
                if (!repoitem.authors.Contains(repoitem.code))
                {
                    if (repoitem.authors != "")
                    {
                        repoitem.authors += ", ";
                    }
                    repoitem.authors += repoitem.code;
                }
                if (!repoitem.authors.Contains(repoitem.idea))
                {
                    if (repoitem.authors != "")
                    {
                        repoitem.authors += ", ";
                    }
                    repoitem.authors += repoitem.idea;
                }
                if (!repoitem.authors.Contains(repoitem.art))
                {
                    if (repoitem.authors != "")
                    {
                        repoitem.authors += ", ";
                    }
                    repoitem.authors += repoitem.art;
                }
                if (!repoitem.authors.Contains(repoitem.sound))
                {
                    if (repoitem.authors != "")
                    {
                        repoitem.authors += ", ";
                    }
                    repoitem.authors += repoitem.sound;
                }
                // Each image is read in its own try block, so an unreadable banner or screenshot
                // is skipped without stopping the rest of the game from loading.
                try
                {
                    if (File.Exists(location + "banner.png"))
                    {
                        // FromFile reads the whole file first, so the file is not kept open.
                        repoitem.banner = FromFile(location + "banner.png");
                    }
                }
                catch
                {

                }
                try
                {
                    // Screenshots are added in the order 00, 01, 02 and only if present, so if 00
                    // is missing, 01 becomes the first entry in the list.
                    if (File.Exists(location + "screenshot00.png"))
                    {
                        repoitem.screenshots.Add(FromFile(location + "screenshot00.png"));
                    }
                }
                catch
                {

                }
                try
                {
                    if (File.Exists(location + "screenshot01.png"))
                    {
                        repoitem.screenshots.Add(FromFile(location + "screenshot01.png"));
                    }
                }
                catch
                {

                }
                try
                {
                    if (File.Exists(location + "screenshot02.png"))
                    {
                        repoitem.screenshots.Add(FromFile(location + "screenshot02.png"));
                    }
                }
                catch
                {

                }
                // The buttonab or buttonAB file marks a game saved in the older layout. Answering
                // Yes wipes every saved game, then starts a new instance, closes this form and
                // stops loading. Answering No carries on loading.
                if (File.Exists(location + "buttonab") || File.Exists(location + "buttonAB"))
                {
                    DialogResult result = MessageBox.Show("Looks like you've been using a beta version of this program... To run properly, I need to clean some files, which will cause you to lose all the saved games. After I clean those files, you won't ever have this problem again. Would you like to delete those files? If you do not, this program will likely crash.", "Upcoming Error", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        if (Directory.Exists(datalocation))
                        {
                            Directory.Delete(datalocation, true);
                        }
                        System.Diagnostics.Process.Start(Application.ExecutablePath);
                        this.Close();
                        return;
                    }
                }
                // Reads numbered pairs action0/control0, action1/control1 and so on, stopping at
                // the first counter where either file is missing. A read error is swallowed and
                // the loop moves to the next counter, so it ends only when a file is absent.
                for (int counter = 0; ; counter += 1)
                {
                    try
                    {
                        string actioni = "";
                        string ctrli = "";
                        if (File.Exists(location + "action" + counter))
                        {
                            actioni = File.ReadAllText(location + "action" + counter);
                        }
                        else
                        {
                            break;
                        }
                        if (File.Exists(location + "control" + counter))
                        {
                            ctrli = File.ReadAllText(location + "control" + counter);
                        }
                        else
                        {
                            break;
                        }
                        // A pair is dropped only when both texts are empty, and both lists are
                        // always added to together, so controls[i] and actions[i] always describe
                        // the same entry.
                        if (ctrli != "" || actioni != "")
                        {
                            repoitem.controls.Add(ctrli);
                            repoitem.actions.Add(actioni);
                        }
                    }
                    catch
                    {

                    }
                }
                // Reads numbered triples app, title and device the same way, stopping at the first
                // counter where any of the three files is missing.
                for (int counter = 0; ; counter += 1)
                {
                    try
                    {
                        string app = "";
                        string title = "";
                        string device = "";
                        if (File.Exists(location + "app" + counter))
                        {
                            app = File.ReadAllText(location + "app" + counter);
                        }
                        else
                        {
                            break;
                        }
                        // "title" plus a counter, such as title0, is a different file from the
                        // game's own "title" read above.
                        if (File.Exists(location + "title" + counter))
                        {
                            title = File.ReadAllText(location + "title" + counter);
                        }
                        else
                        {
                            break;
                        }
                        if (File.Exists(location + "device" + counter))
                        {
                            device = File.ReadAllText(location + "device" + counter);
                        }
                        else
                        {
                            break;
                        }
                        // An empty device is allowed but app and title are not. All three lists
                        // grow together, so binaries, titles and devices stay aligned by index.
                        if (app != "" && title != "")
                        {
                            repoitem.binaries.Add(app);
                            repoitem.titles.Add(title);
                            repoitem.devices.Add(device);
                        }
                    }
                    catch
                    {

                    }
                }
                // Only games that got through every required read reach this line; an exception
                // above leaves repoitems with the games already added.
                repoitems.Add(repoitem);
            }
        }
        public void importdallavel(string file)
        {
            // A .dallavel package is a zip of info.json (one game, as an item of the repository)
            // and the files it names. Once unpacked, those names point at the unpacked files, which
            // downloadrepo reads like web addresses, and it saves the game like any other.
            string folder = unloadlocation + Path.GetFileNameWithoutExtension(file) + "\\";
            // ZipFile.ExtractToDirectory throws if a file it would write already exists, so any
            // folder left by an earlier import of the same name is removed first.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            ZipFile.ExtractToDirectory(file, folder);
            JObject info = JObject.Parse(File.ReadAllText(folder + "info.json"));
            // "$..filename" matches a filename property at any depth, and "banner" matches only
            // the top-level one. Each match is turned into a full path by putting the folder in
            // front. For example, "game.hex" becomes unloadlocation + "pack\game.hex". Each match
            // is cast to JValue, so a filename or banner holding an object or array makes the loop
            // throw.
            foreach (JValue name in info.SelectTokens("$..filename").Concat(info.SelectTokens("banner")))
            {
                name.Value = folder + name.Value;
            }
            // Wraps the single game as the only element of an "items" array and passes it as JSON
            // text. This gives downloadrepo the same shape as a full repository listing.
            downloadrepo(new JObject(new JProperty("items", new JArray(info))).ToString());
        }
        #endregion
    }
}
