/*
 * Drives the main window: it loads games, shows the selected game's details, and flashes hex
 * firmware to a connected board over serial. At launch, Form1_Load runs setup, the update check,
 * the local load, the repository download and refreshlist in that order, and then starts a timer
 * that keeps rescanning the serial ports. repoitems, the selectedgame index, the port name and the
 * dallavelfound and transfering flags are shared by all the methods. showdata, refreshlist and
 * gameclick set the selection, and readyui turns it into button and menu states. A transfer goes
 * transfer, then transferui, then sendhex, which filters the hex, resets the board, runs the
 * bundled avrdude, logs any failure, and finally calls checkfordallavel to refresh the UI.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;

namespace VelneTo
{
    public partial class Form1 : Form
    {
        #region internal functions
        /// <summary>
        /// Downloads a URL as a string and returns "" on any failure. Callers such as
        /// checkforupdate and the alternate source menu treat "" as "nothing found".
        /// </summary>
        public string getstring(string location)
        {
            string content = "";
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                try
                {
                    content = wc.DownloadString(location);
                }
                catch (Exception)
                {
                    content = "";
                }

            }

            return content;
        }
        /// <summary>
        /// Returns null instead of throwing when the download or the image decoding fails. The
        /// memory stream is kept alive because the returned image reads from it.
        /// </summary>
        public Image getimage(string location)
        {
            try
            {
                var wc = new System.Net.WebClient();
                byte[] bytes = wc.DownloadData(location);
                var ms = new MemoryStream(bytes);
                return Image.FromStream(ms);
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Writes the downloaded bytes to updatelocation. It returns true only when both the
        /// download and the write succeed, and updateprompt starts that file only then.
        /// </summary>
        public bool getupdate(string location)
        {
            try
            {
                var wc = new System.Net.WebClient();
                byte[] bytes = wc.DownloadData(location);
                File.WriteAllBytes(updatelocation, bytes);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Handles clicks on a game card, on its labels or on its picture box. For a label or
        /// picture box the card is taken from Parent. refreshlist wires all of these to this
        /// method. The cast in each loop assumes flowLayoutPanel1 holds only DallavelGame cards,
        /// which refreshlist ensures.
        /// </summary>
        public void gameclick(object sender, EventArgs e)
        {
            SuspendLayout();

            if (sender is DallavelGame)
            {
                DallavelGame select = (DallavelGame)sender;
                selectedgame = select.index;
                showdata(select.index);
                // Every other card is reset to the form's background before the clicked one is
                // highlighted, so only one card is ever highlighted.
                foreach (DallavelGame game in flowLayoutPanel1.Controls)
                {
                    if (game.BackColor != BackColor)
                    {
                        game.BackColor = BackColor;
                    }
                }
                select.BackColor = SystemColors.MenuHighlight;
            }
            else if (sender is Label)
            {
                DallavelGame select = (DallavelGame)((Label)sender).Parent;
                selectedgame = select.index;
                showdata(select.index);
                foreach (DallavelGame game in flowLayoutPanel1.Controls)
                {
                    if (game.BackColor != BackColor)
                    {
                        game.BackColor = BackColor;
                    }
                }
                select.BackColor = SystemColors.MenuHighlight;
            }
            else if (sender is PictureBox)
            {
                DallavelGame select = (DallavelGame)((PictureBox)sender).Parent;
                selectedgame = select.index;
                showdata(select.index);
                foreach (DallavelGame game in flowLayoutPanel1.Controls)
                {
                    if (game.BackColor != BackColor)
                    {
                        game.BackColor = BackColor;
                    }
                }
                select.BackColor = SystemColors.MenuHighlight;
            }
            ResumeLayout();
        }
        /// <summary>
        /// Show and the Update calls between the steps repaint the window while setup and the
        /// network calls block the UI thread.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            DoubleBuffered = true;
            this.Show();

            //Setup
            setup();

            //Check for update
            if (checkforupdate())
            {
                updateprompt();
            }

            Update();

            //Load locals
            loadlocals();
            Update();

            //Get and load repo
            downloadrepo(getstring(repolocation));
            Update();

            //Load list
            refreshlist();

            //Select first available game
            if (repoitems.Count() > 0)
            {
                selectedgame = 0;
                showdata(0);
            }
            Update();

            checkfordallavel();

            // From here on, timer1_Tick rescans the ports on every interval, so plugging in or
            // removing the board updates the UI.
            timer1.Start();
        }
        /// <summary>
        /// Any reply that differs from currentversion counts as an update, whether it is newer or
        /// older. A failed request returns "" and reports no update.
        /// </summary>
        public bool checkforupdate()
        {
            string version = getstring("http://www.belvivan.example/dallavel/currentversion.php");
            if (version != "" && version != currentversion)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks one hex string from the selected game and sends it. With several binaries it takes
        /// the first one whose parallel devices entry equals "dallavel", ignoring case. With one
        /// binary, that binary is used only if devices[0] matches. If nothing matches in the
        /// multi-binary case, bin stays "" and nothing is sent. The button is enabled only when
        /// readyui sees a selection, which keeps selectedgame valid here.
        /// </summary>
        public void transfer()
        {
            string bin = "";
            if (repoitems[selectedgame].binaries.Count() > 0)
            {
                if (repoitems[selectedgame].binaries.Count() > 1)
                {
                    for (int i = 0; i < repoitems[selectedgame].devices.Count(); i++)
                    {
                        if (repoitems[selectedgame].devices[i].ToLower() == "dallavel")
                        {
                            bin = repoitems[selectedgame].binaries[i];

                            MessageBox.Show("Selecting a specific binary to transfer is not implemented, yet, but for now, I'm transfering the first Dallavel Hex that can be found. In the future, you will be able to pick which file to transfer.", "Cool Tip!");
                            break;
                        }
                    }
                }
                else
                {
                    if (repoitems[selectedgame].devices[0].ToLower() == "dallavel")
                    {
                        bin = repoitems[selectedgame].binaries[0];
                    }
                    else{
                        MessageBox.Show("No Dallavel binary file found in the package?!", "Transfer Error");
                    }
                }

                if (bin!="" ){

                    transferui();

                    sendhex(bin);

                    checkfordallavel();
                }

            }
            else
            {
                MessageBox.Show("No binary file found in the package?!", "Transfer Error");
            }

        
        }
        /// <summary>
        /// Flashes the hex text to the board. transfering stays true for the whole call, so a timer
        /// tick that runs while a message box is open cannot clear dallavelfound. Every failure
        /// path sets success to false and records a short reason in errorout for the log.
        /// </summary>
        public void sendhex(string hex)
        {
            transfering = true;
            if (dallavelfound)
            {
                string errorout = "";
                bool success = false;

                // Clear data in hex that could cause a crash on the Dallavel such as data for initial EEPROM load and data from being in the bootloader area
                string newhex = "";
                using (StringReader reader = new StringReader(hex))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length >4)
                        {
                            // In an Intel HEX record ":LLAAAATT…", index 3 is the highest digit of
                            // the 16-bit address. For example ":10700000…" has '7' and is dropped,
                            // while ":00000001FF" (the end record) is kept. Lines of four
                            // characters or fewer are dropped too.
                            if (line[3] == '7' || line[3] == '8' || line[3] == '9')
                            {
                                // ignore data at location 7xxx and 8xxx or data in the EEPROM load area or anything higher
                            }
                            else
                            {
                                newhex = newhex + line + "\n";
                            }
                        }
                        
                    }
                    
                }

              



                success = true;
                try
                {
                    // The bundled avrdude reads temp.hex from savelocation, its working directory.
                    // The existence check below looks for savelocation/temp.hex, so the transfer
                    // only proceeds when temphex names that file.
                    TextWriter tw = new StreamWriter(temphex, false);
                    tw.WriteLine(newhex);
                    tw.Close();
                    if (File.Exists(savelocation + "/temp.hex") && File.Exists(savelocation + "/avrdude.exe") && File.Exists(savelocation + "/avrdude.conf") && File.Exists(savelocation + "/libusb0.dll"))
                    {
                        // Opens the port at 1200 baud with DTR raised, then drops DTR. This is the
                        // usual signal for the board to restart into its bootloader. The
                        // two-second wait gives the board time to come back, and setport rescans
                        // because the port name may change after the reset.
                        SerialPort pt = new SerialPort(port, 1200);
                        pt.DtrEnable = true;
                        try
                        {
                            pt.Open();
                            Thread.Sleep(500);
                            pt.DtrEnable = false;
                            pt.Close();
                            pt.Dispose();
                            Thread.Sleep(2000);
                            setport();


                            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo();
                            start.CreateNoWindow = true;
                            start.UseShellExecute = false;
                            start.FileName = Path.Combine(savelocation, "avrdude.exe");
                            start.WorkingDirectory = savelocation;
                            start.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                            // -D skips the automatic chip erase, and flash:w:temp.hex:i writes
                            // temp.hex to flash as Intel HEX through the avr109 programmer on the
                            // rescanned port. Any non-zero exit code counts as failure.
                            start.Arguments = "-C avrdude.conf -v -p atmega32u4 -c avr109 -P \"" + port + "\" -b 57600 -D -U flash:w:temp.hex:i";
                            try
                            {
                                using (Process proc = Process.Start(start))
                                {
                                    proc.WaitForExit();
                                    if (proc.ExitCode != 0)
                                    {
                                        success = false;
                                        errorout = "AVRDude exit code " + proc.ExitCode;
                                    }
                                }
                            }
                            catch
                            {
                                success = false;
                                errorout = "Try fail";
                            }
                        }
                        catch
                        {
                            pt.Dispose();
                            success = false;
                            errorout = "Port cannot be initialized";
                        }
                        

                    }
                    else
                    {
                        success = false;
                        errorout = "AVRDude and/or resources not found...";
                    }

                    

                }
                catch
                {
                    success = false;
                    errorout = "Cannot write temp hex file.";
                }
                if (success)
                {
                    MessageBox.Show("Transfer to the Dallavel at " + port + " complete!");
                    transfering = false;
                }
                else
                {
                    // Failures are appended to errorlog with the time, the port and the reason. If
                    // the log cannot be written, the user sees only that message and not the
                    // reason.
                    try
                    {
                        TextWriter ew = new StreamWriter(errorlog, true);
                        ew.WriteLine(Environment.NewLine + Environment.NewLine + "Time: " + DateTime.Now.ToString() + Environment.NewLine + "Problem: Failed to transfer on " + port + " to the Dallavel." + Environment.NewLine + "Output: " + errorout);
                        ew.Close();
                        MessageBox.Show("Transfer Error!");
                        MessageBox.Show(errorout);
                    }
                    catch
                    {
                        MessageBox.Show("Cannot write to the error log.");
                    }
                }
                // Clears the flag before checkfordallavel so the rescan can update dallavelfound.
                // Re-enabling button1 here is overridden by the readyui call inside
                // checkfordallavel.
                transfering = false;
                checkfordallavel();
                button1.Enabled = true;

            }
            else
            {
                MessageBox.Show("Nothing was transfered because the Dallavel could not be found.");
            }
            transfering = false;

        }
        /// <summary>
        /// Queries WMI's Win32_SerialPort class and copies DeviceID (the port name), PNPDeviceID
        /// and Description into USBDeviceInfo objects in that order.
        /// </summary>
        private static List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectCollection collection;
            using (var searcher = new ManagementObjectSearcher(@"Select * From Win32_SerialPort"))
            {
                collection = searcher.Get();
            }
            foreach (var device in collection)
            {
                devices.Add(new USBDeviceInfo(
                    (string)device.GetPropertyValue("DeviceID"),
                    (string)device.GetPropertyValue("PNPDeviceID"),
                    (string)device.GetPropertyValue("Description")
                ));
            }

            collection.Dispose();
            return devices;
        }

        /// <summary>
        /// Sets port to the DeviceID of each serial device whose lower-cased description starts
        /// with the board name, so the last match wins. It only ever sets dallavelfound to true,
        /// and checkfordallavel clears it before calling.
        /// </summary>
        public void setport()
        {

            List<USBDeviceInfo> devices = GetUSBDevices();
            foreach (USBDeviceInfo device in devices)
            {
                if (device.Description.ToLower().StartsWith("arduino leonardo"))
                {
                    dallavelfound = true;
                    port = device.DeviceID;
                }
            }
        }
        #endregion

        #region window manipulation
        /// <summary>
        /// While a transfer runs, the found flag and port are left alone so the port stays fixed.
        /// Otherwise the flag is cleared and the ports are rescanned. readyui always runs.
        /// </summary>
        public void checkfordallavel()
        {
            if (!transfering)
            {
                dallavelfound = false;
                setport();
            }
            readyui();
        }
        public void clearui()
        {
            panel7.Visible = true;    
        }
        /// <summary>
        /// An index of -1, or one past the end of repoitems, clears the detail area and sets
        /// selectedgame to -1. Otherwise each optional section is shown only when its field is
        /// non-null and non-empty. flowLayoutPanel2 is hidden while the fields change, and readyui
        /// shows it again.
        /// </summary>
        public void showdata(int index)
        {
            if (index == -1 || index >= repoitems.Count())
            {
                panel2.BackgroundImage = null;
                panel2.Size = new Size(0, 0);
                selectedgame = -1;
                clearui();
            }
            else
            {
                flowLayoutPanel2.Visible = false;
                panel7.Visible = false;
                SuspendLayout();
                Update();

                //Basic Info
                label1.Text = repoitems[index].title;
                label2.Text = repoitems[index].version;
                label3.Text = repoitems[index].description;
                label4.Text = repoitems[index].authors;

                //Links
                linkLabel1.Text = repoitems[index].url;
                flowLayoutPanel6.Visible = (repoitems[index].author != null && repoitems[index].author != "") || (repoitems[index].url != null && repoitems[index].url != "");

                //Genre
                label7.Text = repoitems[index].genre;
                flowLayoutPanel7.Visible = repoitems[index].genre != null && repoitems[index].genre != "";


                //Companion App
                linkLabel2.Text = repoitems[index].companion;
                flowLayoutPanel8.Visible = repoitems[index].companion != null && repoitems[index].companion != "";

                //Binaries
                label42.Text = repoitems[index].binaries.Count().ToString();
                flowLayoutPanel30.Visible = repoitems[index].binaries.Count() > 1;

                //Controls
                flowLayoutPanel11.Controls.Clear();
                if (repoitems[index].controls.Count() > 0)
                {
                    flowLayoutPanel27.Visible = true;
                    // Each control is shown with the action at the same index, so actions needs at
                    // least as many entries as controls.
                    for (int i = 0; i < repoitems[index].controls.Count(); i++)
                    {
                        actionControl ac = new actionControl(repoitems[index].actions[i], repoitems[index].controls[i]);
                        flowLayoutPanel11.Controls.Add(ac);
                    }
                }
                else
                {
                    flowLayoutPanel27.Visible = false;
                }
                
                //Credits
                flowLayoutPanel19.Visible = repoitems[index].authors != null && repoitems[index].authors != "";
                flowLayoutPanel20.Visible = repoitems[index].author != null && repoitems[index].author != "";
                label27.Text = repoitems[index].author;
                flowLayoutPanel21.Visible = repoitems[index].code != null && repoitems[index].code != "";
                label29.Text = repoitems[index].code;
                flowLayoutPanel22.Visible = repoitems[index].idea != null && repoitems[index].idea != "";
                label31.Text = repoitems[index].idea;
                flowLayoutPanel23.Visible = repoitems[index].art != null && repoitems[index].art != "";
                label33.Text = repoitems[index].art;
                flowLayoutPanel24.Visible = repoitems[index].sound != null && repoitems[index].sound !="";
                label35.Text = repoitems[index].sound;
                flowLayoutPanel25.Visible = repoitems[index].publisher != null && repoitems[index].publisher != "";
                label37.Text = repoitems[index].publisher;

                //Contact
                flowLayoutPanel26.Visible = repoitems[index].email != null && repoitems[index].email != "";
                label39.Text = repoitems[index].email;

                //Source
                flowLayoutPanel29.Visible = repoitems[index].sourceurl != null && repoitems[index].sourceurl != "";
                linkLabel3.Text = repoitems[index].sourceurl;

                //Screenshots

                switch (repoitems[index].screenshots.Count())
                {
                    case 0:
                        flowLayoutPanel3.Visible = false;
                        // With no screenshots the info column is 220*3+30 = 690 px wide. With one
                        // to three screenshots it shrinks to 220*3-94 = 566 px to make room for
                        // the screenshot column.
                        flowLayoutPanel5.Width = 220 * 3 + 30;
                        panel4.Visible = false;
                        panel4.BackgroundImage = null;
                        panel5.Visible = false;
                        panel5.BackgroundImage = null;
                        panel6.Visible = false;
                        panel6.BackgroundImage = null;
                        break;
                    case 1:
                        flowLayoutPanel3.Visible = true;
                        flowLayoutPanel5.Width = 220 * 3 - 94;
                        panel4.Visible = true;
                        panel4.BackgroundImage = repoitems[index].screenshots[0];
                        panel5.Visible = false;
                        panel5.BackgroundImage = null;
                        panel6.Visible = false;
                        panel6.BackgroundImage = null;
                        break;
                    case 2:
                        flowLayoutPanel3.Visible = true;
                        flowLayoutPanel5.Width = 220 * 3 - 94;
                        panel4.Visible = true;
                        panel4.BackgroundImage = repoitems[index].screenshots[0];
                        panel5.Visible = true;
                        panel5.BackgroundImage = repoitems[index].screenshots[1];
                        panel6.Visible = false;
                        panel6.BackgroundImage = null;
                        break;
                    case 3:
                        flowLayoutPanel3.Visible = true;
                        flowLayoutPanel5.Width = 220 * 3 - 94;
                        panel4.Visible = true;
                        panel4.BackgroundImage = repoitems[index].screenshots[0];
                        panel5.Visible = true;
                        panel5.BackgroundImage = repoitems[index].screenshots[1];
                        panel6.Visible = true;
                        panel6.BackgroundImage = repoitems[index].screenshots[2];
                        break;
                }
                
                // The header area is 220*3+40 = 700 px wide. Its height is 0 when there is neither
                // a banner nor a screenshot, and 192 otherwise. Without a banner, panel2 is hidden
                // and panel3 shows the first screenshot instead.
                if (repoitems[index].banner == null && repoitems[index].screenshots.Count() == 0)
                {
                    panel2.BackgroundImage = null;
                    panel2.Visible = false;
                    panel2.Size = new Size(220 * 3 + 40, 0);
                }
                else
                {
                    panel2.Visible = true;
                    panel2.Size = new Size(220 * 3 + 40, 192);
                    if (repoitems[index].banner == null)
                    {
                        panel2.BackgroundImage = null;
                        panel3.Visible = true;
                        panel2.Visible = false;
                        panel3.BackgroundImage = repoitems[index].screenshots[0];
                    }
                    else
                    {
                        panel2.BackgroundImage = repoitems[index].banner;
                        panel3.Visible = false;
                    }
                }

                
            }
            ResumeLayout();
            readyui();
        }
        /// <summary>
        /// Rebuilds one card per repoitem. Each card's index is its position in repoitems, which
        /// gameclick uses to index back into the list. Afterwards it highlights and selects the
        /// first card, or clears the details when the list is empty.
        /// </summary>
        public void refreshlist()
        {
            flowLayoutPanel1.Controls.Clear();
            int counter = 0;
            foreach (repoitem i in repoitems)
            {
                DallavelGame ag = new DallavelGame();
                ag.Title = i.title;
                ag.Author = i.authors;
                if (i.screenshots.Count() > 0)
                {
                    ag.Screenshot = i.screenshots[0];
                }
                else
                {
                    ag.Screenshot = null;
                }
                ag.index = counter;
                // The card, its picture box and both labels each get the handler, because a click
                // on a child control is not raised on the card.
                ag.Click += new EventHandler(this.gameclick);
                ag.pictureBox1.Click += new EventHandler(this.gameclick);
                ag.label1.Click += new EventHandler(this.gameclick);
                ag.label2.Click += new EventHandler(this.gameclick);
                ag.Margin = new Padding(0,0,0,0);
                flowLayoutPanel1.Controls.Add(ag);
                counter++;
            }

            if (flowLayoutPanel1.Controls.Count > 0)
            {
                flowLayoutPanel1.Controls[0].BackColor = SystemColors.MenuHighlight;
                showdata(0);
                selectedgame = 0;
            }
            else
            {
                showdata(-1);
                selectedgame = -1;
            }
        }
        #endregion

        #region menu
        /// <summary>
        /// InputBox returns "" when cancelled, which skips everything. A fetched JSON that
        /// downloadrepo accepts replaces the list shown through refreshlist.
        /// </summary>
        private void alternateSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //This allows you to select an alternate repository by a specified json file
            string inputrepo = Microsoft.VisualBasic.Interaction.InputBox("Repository Location", "Dallavel Manager", "", -1, -1);
            if (inputrepo != "")
            {
                string json = getstring(inputrepo);

                if (json == "" || json.Equals(String.Empty))
                {
                    MessageBox.Show("No repository could be found.");
                }
                else
                {
                    if (downloadrepo(json))
                    {
                        refreshlist();

                    }
                    else
                    {
                        MessageBox.Show("The repository could not be downloaded.");
                    }

                }
            }
        }
        private void repoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            downloadrepo(getstring(repolocation));
            refreshlist();
        }
        private void linksToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void installWindowsDriversToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://community.dallavel.com/t/dallavel-driver-installation-windows-os-x/2276");
        }
        private void dallavelWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://www.dallavel.com/");
        }
        private void opensite(string location){
            System.Diagnostics.Process.Start(location);
        }
        private void dallavelHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://community.dallavel.com/c/dallavel/help");
        }
        private void dallavelManagerWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://www.belvivan.example/dallavel/");
        }
        private void myWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://www.belvivan.example/");
        }
        private void followMeOnTwitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opensite("http://www.twitter.com/belvivan");
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Dallavel Manager\nVersion: " + currentversion + "\nBy belvivan" + "\n" + "\nThis program was designed to help you download and transfer games directly to your Dallavel! I hope you enjoy it!" + "\n" + "\nFor more information, please visit http://www.belvivan.example/ or to submit your own applications/games to the online repository, visit http://www.belvivan.example/dallavel/ to access the online form.", "About");
        }
        #endregion
        /// <summary>
        /// Locks the transfer button and the menu during a flash. readyui is the only place that
        /// enables the menu again.
        /// </summary>
        private void transferui()
        {
            button1.Enabled = false;
            menuStrip1.Enabled = false;
            button1.Text = "Transfering...";
            Update();
        }
        /// <summary>
        /// The transfer button is enabled only when a game is selected and a board was found. Games
        /// with more than one binary get a label that reflects transfer's first-match choice. The
        /// device menus follow dallavelfound, and the title bar shows the port in use.
        /// </summary>
        private void readyui()
        {
            if (selectedgame != -1 && dallavelfound)
            {
                //Transfer enabled
                button1.Enabled = true;
                button1.Text = "Transfer";

                //Release Files
                if (repoitems.Count > selectedgame)
                {
                    if (repoitems[selectedgame].binaries.Count > 1)
                    {
                        button1.Text = "Transfer First Binary";
                    }
                    else
                    {
                        button1.Text = "Transfer";
                    }
                }

                
              
            }
            else
            {
                button1.Enabled = false;
                button1.Text = "Transfer";
            }

            //Dallavel Checks
            if (dallavelfound)//Dallavel connection successfull
            {
                Text = "Dallavel Manager - Dallavel Found: " + port;
                screenMirrorToolStripMenuItem.Enabled = true;
                serialMonitorToolStripMenuItem.Enabled = true;
                transferFileToolStripMenuItem.Enabled = true;
            }
            else                    //Dallavel connection problem
            {
                Text = "Dallavel Manager - No Dallavel Found";
                screenMirrorToolStripMenuItem.Enabled = false;
                serialMonitorToolStripMenuItem.Enabled = false;
                transferFileToolStripMenuItem.Enabled = false;
            }
            menuStrip1.Enabled = true;
            flowLayoutPanel2.Visible = true;
            Update();
        }
        /// <summary>
        /// Clears the list and the selection before the data folder is deleted. setup recreates the
        /// folder on the next launch, and deployitem recreates it on the next import.
        /// </summary>
        private void clearSavedDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dialog = MessageBox.Show("This will delete all local Dallavel data saved to your computer. Are you sure?", "Dallavel Manager", MessageBoxButtons.YesNo);
            if (dialog == DialogResult.Yes)
            {
                flowLayoutPanel1.Controls.Clear();
                repoitems.Clear();
                showdata(-1);
                selectedgame = -1;
                if (Directory.Exists(datalocation))
                {
                    Directory.Delete(datalocation, true);
                }
            }
        }
        /// <summary>
        /// Rebuilds repoitems only from what loadlocals reads from disk. Items that were downloaded
        /// and held only in memory drop out of the list.
        /// </summary>
        private void reloadlist()
        {
            repoitems.Clear();
            loadlocals();
            refreshlist();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            checkfordallavel();
            // Stop then Start restarts the interval count from this tick.
            timer1.Stop();
            timer1.Start();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a transfer is flagged as running, so transfer is never entered
            // twice.
            if(!transfering){
                transfer();
            }
        }

        private void dallavelToolStripMenuItem_Click(object sender, EventArgs e){
            OpenFileDialog ofd1 = new OpenFileDialog();
            ofd1.Filter = "Dallavel Package Files|*.dallavel";
            ofd1.Title = "Select an Dallavel game";
            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                clearui();
                importdallavel(ofd1.FileName);
                reloadlist();
            }
        }

        private void hexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd1 = new OpenFileDialog();
            ofd1.Filter = "Arduino Binary Files|*.hex";
            ofd1.Title = "Select an Dallavel game";
            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                importhexfile(ofd1.FileName);
                reloadlist();
            }
        }
        /// <summary>
        /// The import dialog fills importitem. An empty title after it closes means nothing is
        /// saved. Otherwise a folder name is built from the title, the item is written to disk, and
        /// the list is rebuilt.
        /// </summary>
        private void importhexfile(string location){
            importhexwindow giw = new importhexwindow(location);
            giw.ShowDialog();
            if (giw.importitem.title != "")
            {
                giw.importitem.guid = guid(giw.importitem.title);
                deployitem(giw.importitem);

                reloadlist();
                MessageBox.Show(giw.importitem.title + " was successfully imported!");
            }
        }
    }
}
