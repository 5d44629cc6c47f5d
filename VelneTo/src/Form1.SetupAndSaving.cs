/*
 * Sets up the form's working environment on disk and in the per-user registry, and saves imported
 * items as one folder per game. setup runs at launch: it registers the file type, creates the
 * save, data and unload folders, writes the bundled avrdude files, and asks about file
 * associations only on the first run. guid turns a title into a folder name, and deployitem writes
 * each field of a repoitem to its own file in that folder. The menu handlers open hex or package
 * files for transfer, check for updates, and open the serial monitor and screen mirror windows.
 * FromFile and ToFile read and write images.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Management;
using System.Drawing;

namespace VelneTo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a folder name from a title. It lower-cases and trims the title, then strips
        /// invalid file-name characters, whitespace and trailing dots. Example: "My Game: Part 2."
        /// becomes "mygamepart2" once the colon, the spaces and the final dot are removed.
        /// </summary>
        string guid(string title)
        {

            string guid = title.ToLower().Trim();
            string regex = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative removes trailing dots together with any invalid characters in
            // front of them, the second removes runs of invalid characters, and the third removes
            // any single whitespace character.
            string regex2 = String.Format(@"([{0}]*\.+$)|([{0}]+)|(\s)", regex);
            guid = Regex.Replace(guid, regex2, "");
            // A title made only of stripped characters would leave an empty name, so the current
            // tick count is used instead. That keeps the result non-empty, which deployitem relies
            // on when it reads guid[0].
            if (guid == "")
            {
                guid = DateTime.Now.Ticks.ToString();
            }
            return guid;
        }
        /// <summary>
        /// Writes every field of the item as a separate file, named after the field, in
        /// datalocation\&lt;guid&gt;\. Existing files with the same names are overwritten. List
        /// fields are written by position, so devices[n] and binaries[n] (as app&lt;n&gt;) describe
        /// the same binary, and actions[n] pairs with controls[n].
        /// </summary>
        private void deployitem(repoitem tempitem)
        {
            // A guid that starts with a non-letter, such as the all-digit tick fallback "638..."
            // or a title like "2048", gets a "z" prefix, giving "z2048". This changes the caller's
            // object too, because it assigns to tempitem.guid.
            if (!(char.IsLetter(tempitem.guid[0])))
            {
                tempitem.guid = "z" + tempitem.guid;
            }
            string path = datalocation + "\\" + tempitem.guid + "\\";
            // CreateDirectory also creates datalocation itself if it is missing, for example after
            // the saved data has been cleared.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            File.WriteAllText(path + "title", tempitem.title);
            File.WriteAllText(path + "author", tempitem.author);
            File.WriteAllText(path + "url", tempitem.url);
            File.WriteAllText(path + "code", tempitem.code);
            File.WriteAllText(path + "idea", tempitem.idea);
            File.WriteAllText(path + "art", tempitem.art);
            File.WriteAllText(path + "sound", tempitem.sound);
            File.WriteAllText(path + "publisher", tempitem.publisher);
            File.WriteAllText(path + "email", tempitem.email);
            File.WriteAllText(path + "description", tempitem.description);
            File.WriteAllText(path + "genre", tempitem.genre);
            File.WriteAllText(path + "companion", tempitem.companion);
            File.WriteAllText(path + "date", tempitem.date);
            File.WriteAllText(path + "sourceurl", tempitem.sourceurl);
            File.WriteAllText(path + "version", tempitem.version);
            // A null banner writes no banner file and leaves any earlier banner.png untouched.
            // Delete and save errors are swallowed, so a bad image never stops the rest of the
            // save.
            if (tempitem.banner != null)
            {
                try
                {
                    if (File.Exists(path + "banner.png")) { File.Delete(path + "banner.png"); }
                }
                catch { }
                try
                {
                    ToFile(tempitem.banner, path + "banner.png");
                }
                catch { }
            }
            // Screenshots are saved as screenshot0 followed by the index: screenshot00.png,
            // screenshot01.png and so on. A tenth screenshot would become screenshot010.png.
            int i = 0;
            foreach (Image obj in tempitem.screenshots)
            {
                try
                {
                    if (File.Exists(path + "screenshot0" + i + ".png")) { File.Delete(path + "screenshot0" + i + ".png"); }
                }
                catch { }
                try
                {
                    ToFile(obj, path + "screenshot0" + i + ".png");
                }
                catch { }
                i++;
            }
            i = 0;
            // The indexed title0, title1, … files are separate from the plain "title" file written
            // above.
            foreach (string obj in tempitem.titles)
            {
                File.WriteAllText(path + "title" + (i), obj);
                i++;
            }
            i = 0;
            foreach (string obj in tempitem.devices)
            {
                File.WriteAllText(path + "device" + (i), obj);
                i++;
            }
            i = 0;
            foreach (string obj in tempitem.binaries)
            {
                File.WriteAllText(path + "app" + (i), obj);
                i++;
            }
            i = 0;
            foreach (string obj in tempitem.actions)
            {
                File.WriteAllText(path + "action" + (i), obj);
                i++;
            }
            i = 0;
            foreach (string obj in tempitem.controls)
            {
                File.WriteAllText(path + "control" + (i), obj);
                i++;
            }
        }
        private void associateFiletypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkassociations();
        }
        /// <summary>
        /// Asks about the two extensions one after the other. Each prompt is independent, so the
        /// user can accept one and decline the other.
        /// </summary>
        private void checkassociations()
        {
            checkdallavelassociation();
            checkhexassociation();
        }
        private void checkhexassociation()
        {
            DialogResult result = MessageBox.Show("Would you like to associate the .hex file format with this program?", "Dallavel Manager", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Points the .hex extension at the DallavelFile type for the current user only.
                // That type and its open command are registered in setup.
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\.hex", "", "DallavelFile");
                // Notifies the shell through SHChangeNotify after the registry change.
                SHChangeNotify(0x08000000, 0x2000, IntPtr.Zero, IntPtr.Zero);
            }
        }
        private void checkdallavelassociation()
        {
            DialogResult result = MessageBox.Show("Would you like to associate the .dallavel file format with this program?", "Dallavel Manager", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\.dallavel", "", "DallavelFile");
                SHChangeNotify(0x08000000, 0x2000, IntPtr.Zero, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Runs on every launch from Form1_Load before anything else. It ensures the registry type,
        /// the folders and the bundled tool files exist before the repository is loaded or a
        /// transfer is attempted.
        /// </summary>
        private void setup()
        {
            // The DallavelFile type is rewritten on every run. Its open command passes the chosen
            // file to this executable as a quoted "%1" argument, which keeps paths with spaces in
            // one piece.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\DallavelFile", "", "Dallavel Game File");
            string str = System.Reflection.Assembly.GetEntryAssembly().Location;
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\DallavelFile", "FriendlyTypeName", str);
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\DallavelFile\shell\open\command", "", "\"" + str + "\" \"%1\"");
            if (!Directory.Exists(savelocation)) { Directory.CreateDirectory(savelocation); }
            if (!Directory.Exists(datalocation)) { Directory.CreateDirectory(datalocation); }
            if (!Directory.Exists(unloadlocation)) { Directory.CreateDirectory(unloadlocation); }
            // The first-run marker file makes the association prompts appear only once. If the
            // marker cannot be created, the error message is shown and the prompts still run, and
            // they will run again on the next launch because the marker is still missing.
            if (!File.Exists(firstrunfile))
            {
                try { File.CreateText(firstrunfile).Dispose(); }
                catch { MessageBox.Show("You may have issues using this program. lease e-mail support@mail.example to let him know you've encountered this issue!", "Permissions Error"); }
                checkassociations();
            }
            if (!Directory.Exists(savelocation)) { Directory.CreateDirectory(savelocation); }
            if (!Directory.Exists(datalocation)) { Directory.CreateDirectory(datalocation); }
            // The avrdude executable, its config file and libusb0.dll come from embedded
            // resources. Each is written only when it is missing, so an existing copy is never
            // replaced. sendhex checks that all three are present before it flashes anything.
            if (!File.Exists(savelocation + "/avrdude.exe")) { File.WriteAllBytes(savelocation + "/avrdude.exe", Properties.Resources.avrdudee); }
            if (!File.Exists(savelocation + "/avrdude.conf")) { File.WriteAllBytes(savelocation + "/avrdude.conf", Properties.Resources.avrdudec); }
            if (!File.Exists(savelocation + "/libusb0.dll")) { File.WriteAllBytes(savelocation + "/libusb0.dll", Properties.Resources.libusb0); }
        }
        private void transferFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Dallavel Files|*.dallavel;*.hex";
            dlg.Title = "Select an Dallavel game";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dlg.FileName))
                {
                    // A plain .hex file is read as text and sent as is. A .dallavel file is opened
                    // as a zip archive, and only the first entry whose name ends in ".hex"
                    // (case-sensitive) is used.
                    if (dlg.FileName.EndsWith(".hex", StringComparison.OrdinalIgnoreCase))
                    {
                        sendhex(File.ReadAllText(dlg.FileName));
                    }
                    else if (dlg.FileName.EndsWith(".dallavel", StringComparison.OrdinalIgnoreCase))
                    {
                        using (ZipArchive archive = ZipFile.OpenRead(dlg.FileName))
                        {
                            foreach (ZipArchiveEntry entry in archive.Entries)
                            {
                                if (entry.FullName.EndsWith(".hex"))
                                {
                                    // ExtractToFile without the overwrite flag throws if the
                                    // target already exists, so any leftover temphex is deleted
                                    // first. sendhex later overwrites the same file with the
                                    // filtered hex.
                                    if (File.Exists(temphex))
                                    {
                                        File.Delete(temphex);
                                    }
                                    entry.ExtractToFile(temphex);
                                    sendhex(File.ReadAllText(temphex));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        private void label3_Click(object sender, EventArgs e)
        {

        }
        private void label2_Click(object sender, EventArgs e)
        {

        }
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkforupdate())
            {
                updateprompt();
            }
            else
            {
                MessageBox.Show("No update could be found! :)", "Update");
            }
        }
        /// <summary>
        /// On Yes it downloads the new executable to updatelocation. It then starts that executable
        /// with the current executable's quoted path prefixed by "!", and exits. If the download
        /// fails, the app keeps running.
        /// </summary>
        private void updateprompt()
        {
            DialogResult result = MessageBox.Show("An update for Dallavel Manager is available. Would you like to install this update?", "Update", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                if (getupdate("http://updates.example/dallavel/pc.exe"))
                {
                    Process.Start(updatelocation, "!\"" + System.Reflection.Assembly.GetEntryAssembly().Location + "\"");
                    Application.Exit();
                }
                else
                {
                    MessageBox.Show("Weird... Looks like the update could not be downloaded!", "Update");
                }
            }
            else if (result == DialogResult.No)
            {

            }
        }
        private void serialMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The serial monitor is shown modally and is given the port that setport last found.
            monitor m = new monitor(port);
            m.ShowDialog();
            m.Dispose();
        }
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            opensite(linkLabel3.Text);
        }
        /// <summary>
        /// Copies the file into a memory stream so the image does not keep the file open. The
        /// stream is left undisposed because Image.FromStream needs it for as long as the image is
        /// used.
        /// </summary>
        public static Image FromFile(string path)
        {
            var bytes = File.ReadAllBytes(path);
            var ms = new MemoryStream(bytes);
            var img = Image.FromStream(ms);
            return img;
        }
        /// <summary>
        /// FileMode.Create truncates or creates the target, and the image is always encoded as PNG
        /// whatever the path's extension.
        /// </summary>
        public static void ToFile(Image image, string path)
        {
            using (var fs = new FileStream(path, FileMode.Create))
            {
                image.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        private void screenMirrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            screenmirrorwindow m = new screenmirrorwindow(port);
            m.ShowDialog();
            m.Dispose();
        }

        private void belvivanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://www.twitter.com/exampledev");
        }

        /// <summary>
        /// The standard designer dispose: it releases the components container on explicit disposal
        /// and then defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
