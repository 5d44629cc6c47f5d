using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelneTo
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.importFileToolStripMenuItem = new ToolStripMenuItem();
            this.dallavelToolStripMenuItem = new ToolStripMenuItem();
            this.hexToolStripMenuItem = new ToolStripMenuItem();
            this.transferFileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.repoToolStripMenuItem = new ToolStripMenuItem();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.alternateSourceToolStripMenuItem = new ToolStripMenuItem();
            this.tolsToolStripMenuItem = new ToolStripMenuItem();
            this.serialMonitorToolStripMenuItem = new ToolStripMenuItem();
            this.screenMirrorToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.associateFiletypesToolStripMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.clearSavedDataToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.installWindowsDriversToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.dallavelWebsiteToolStripMenuItem = new ToolStripMenuItem();
            this.dallavelHelpToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.dallavelManagerWebsiteToolStripMenuItem = new ToolStripMenuItem();
            this.myWebsiteToolStripMenuItem = new ToolStripMenuItem();
            this.followMeOnTwitterToolStripMenuItem = new ToolStripMenuItem();
            this.belvivanToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.imageList1 = new ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.panel1 = new Panel();
            this.panel7 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.flowLayoutPanel9 = new FlowLayoutPanel();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.flowLayoutPanel6 = new FlowLayoutPanel();
            this.linkLabel1 = new LinkLabel();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.flowLayoutPanel5 = new FlowLayoutPanel();
            this.flowLayoutPanel7 = new FlowLayoutPanel();
            this.label5 = new Label();
            this.label7 = new Label();
            this.flowLayoutPanel8 = new FlowLayoutPanel();
            this.label6 = new Label();
            this.linkLabel2 = new LinkLabel();
            this.flowLayoutPanel30 = new FlowLayoutPanel();
            this.label41 = new Label();
            this.label42 = new Label();
            this.flowLayoutPanel27 = new FlowLayoutPanel();
            this.label10 = new Label();
            this.flowLayoutPanel28 = new FlowLayoutPanel();
            this.flowLayoutPanel11 = new FlowLayoutPanel();
            this.flowLayoutPanel19 = new FlowLayoutPanel();
            this.label25 = new Label();
            this.flowLayoutPanel20 = new FlowLayoutPanel();
            this.label26 = new Label();
            this.label27 = new Label();
            this.flowLayoutPanel21 = new FlowLayoutPanel();
            this.label28 = new Label();
            this.label29 = new Label();
            this.flowLayoutPanel22 = new FlowLayoutPanel();
            this.label30 = new Label();
            this.label31 = new Label();
            this.flowLayoutPanel23 = new FlowLayoutPanel();
            this.label32 = new Label();
            this.label33 = new Label();
            this.flowLayoutPanel24 = new FlowLayoutPanel();
            this.label34 = new Label();
            this.label35 = new Label();
            this.flowLayoutPanel25 = new FlowLayoutPanel();
            this.label36 = new Label();
            this.label37 = new Label();
            this.flowLayoutPanel10 = new FlowLayoutPanel();
            this.flowLayoutPanel26 = new FlowLayoutPanel();
            this.label38 = new Label();
            this.label39 = new Label();
            this.flowLayoutPanel29 = new FlowLayoutPanel();
            this.label40 = new Label();
            this.linkLabel3 = new LinkLabel();
            this.panel8 = new Panel();
            this.button1 = new Button();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel27.SuspendLayout();
            this.flowLayoutPanel28.SuspendLayout();
            this.flowLayoutPanel19.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.repoToolStripMenuItem,
            this.tolsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.importFileToolStripMenuItem,
            this.transferFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "File";
            // 
            // importFileToolStripMenuItem
            // 
            this.importFileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.dallavelToolStripMenuItem,
            this.hexToolStripMenuItem});
            this.importFileToolStripMenuItem.Text = "Import File";
            // 
            // dallavelToolStripMenuItem
            // 
            this.dallavelToolStripMenuItem.Text = "Dallavel";
            this.dallavelToolStripMenuItem.Click += this.dallavelToolStripMenuItem_Click;
            // 
            // hexToolStripMenuItem
            // 
            this.hexToolStripMenuItem.Text = "Hex";
            this.hexToolStripMenuItem.Click += this.hexToolStripMenuItem_Click;
            // 
            // transferFileToolStripMenuItem
            // 
            this.transferFileToolStripMenuItem.Text = "Transfer File";
            this.transferFileToolStripMenuItem.Click += this.transferFileToolStripMenuItem_Click;
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += this.exitToolStripMenuItem_Click;
            // 
            // repoToolStripMenuItem
            // 
            this.repoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.alternateSourceToolStripMenuItem});
            this.repoToolStripMenuItem.Text = "Repo";
            this.repoToolStripMenuItem.Click += this.repoToolStripMenuItem_Click;
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += this.refreshToolStripMenuItem_Click;
            // 
            // alternateSourceToolStripMenuItem
            // 
            this.alternateSourceToolStripMenuItem.Text = "Alternate Source";
            this.alternateSourceToolStripMenuItem.Click += this.alternateSourceToolStripMenuItem_Click;
            // 
            // tolsToolStripMenuItem
            // 
            this.tolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.serialMonitorToolStripMenuItem,
            this.screenMirrorToolStripMenuItem});
            this.tolsToolStripMenuItem.Text = "Tools";
            // 
            // serialMonitorToolStripMenuItem
            // 
            this.serialMonitorToolStripMenuItem.Text = "Serial Monitor";
            this.serialMonitorToolStripMenuItem.Click += this.serialMonitorToolStripMenuItem_Click;
            // 
            // screenMirrorToolStripMenuItem
            // 
            this.screenMirrorToolStripMenuItem.Text = "Screen Mirror";
            this.screenMirrorToolStripMenuItem.Click += this.screenMirrorToolStripMenuItem_Click;
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.associateFiletypesToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.clearSavedDataToolStripMenuItem});
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // associateFiletypesToolStripMenuItem
            // 
            this.associateFiletypesToolStripMenuItem.Text = "Associate Filetypes";
            this.associateFiletypesToolStripMenuItem.Click += this.associateFiletypesToolStripMenuItem_Click;
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates";
            this.checkForUpdatesToolStripMenuItem.Click += this.checkForUpdatesToolStripMenuItem_Click;
            // 
            // clearSavedDataToolStripMenuItem
            // 
            this.clearSavedDataToolStripMenuItem.Text = "Clear Saved Data";
            this.clearSavedDataToolStripMenuItem.Click += this.clearSavedDataToolStripMenuItem_Click;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.installWindowsDriversToolStripMenuItem,
            this.toolStripSeparator5,
            this.dallavelWebsiteToolStripMenuItem,
            this.dallavelHelpToolStripMenuItem,
            this.toolStripSeparator3,
            this.dallavelManagerWebsiteToolStripMenuItem,
            this.myWebsiteToolStripMenuItem,
            this.followMeOnTwitterToolStripMenuItem,
            this.belvivanToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // installWindowsDriversToolStripMenuItem
            // 
            this.installWindowsDriversToolStripMenuItem.Text = "Install Windows Drivers";
            this.installWindowsDriversToolStripMenuItem.Click += this.installWindowsDriversToolStripMenuItem_Click;
            // 
            // dallavelWebsiteToolStripMenuItem
            // 
            this.dallavelWebsiteToolStripMenuItem.Text = "Dallavel Website";
            this.dallavelWebsiteToolStripMenuItem.Click += this.dallavelWebsiteToolStripMenuItem_Click;
            // 
            // dallavelHelpToolStripMenuItem
            // 
            this.dallavelHelpToolStripMenuItem.Text = "Dallavel Help";
            this.dallavelHelpToolStripMenuItem.Click += this.dallavelHelpToolStripMenuItem_Click;
            // 
            // dallavelManagerWebsiteToolStripMenuItem
            // 
            this.dallavelManagerWebsiteToolStripMenuItem.Text = "Dallavel Manager Website";
            this.dallavelManagerWebsiteToolStripMenuItem.Click += this.dallavelManagerWebsiteToolStripMenuItem_Click;
            // 
            // myWebsiteToolStripMenuItem
            // 
            this.myWebsiteToolStripMenuItem.Text = "My Website";
            this.myWebsiteToolStripMenuItem.Click += this.myWebsiteToolStripMenuItem_Click;
            // 
            // followMeOnTwitterToolStripMenuItem
            // 
            this.followMeOnTwitterToolStripMenuItem.Text = "Follow Me on Twitter";
            this.followMeOnTwitterToolStripMenuItem.Click += this.followMeOnTwitterToolStripMenuItem_Click;
            // 
            // belvivanToolStripMenuItem
            // 
            this.belvivanToolStripMenuItem.Text = "belvivan";
            this.belvivanToolStripMenuItem.Click += this.belvivanToolStripMenuItem_Click;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += this.aboutToolStripMenuItem_Click;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += this.timer1_Tick;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = DockStyle.Left;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Size = new Size(260, 626);
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.flowLayoutPanel2);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Dock = DockStyle.Fill;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pictureBox1);
            this.panel7.Dock = DockStyle.Fill;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Controls.Add(this.panel2);
            this.flowLayoutPanel2.Controls.Add(this.panel3);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel9);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel6);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel5);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Size = new Size(700, 192);
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel3.Size = new Size(700, 192);
            this.panel3.Visible = false;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.AutoSize = true;
            this.flowLayoutPanel9.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanel9.Controls.Add(this.label4);
            this.flowLayoutPanel9.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel9.WrapContents = false;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel4.Controls.Add(this.label1);
            this.flowLayoutPanel4.Controls.Add(this.label2);
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Margin = new Padding(3, 12, 3, 0);
            this.label2.Click += this.label2_Click;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.MaximumSize = new Size(680, 0);
            this.label3.Margin = new Padding(3, 6, 3, 6);
            this.label3.Click += this.label3_Click;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.AutoSize = true;
            this.flowLayoutPanel6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel6.Controls.Add(this.linkLabel1);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkClicked += this.linkLabel1_LinkClicked;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.panel4);
            this.flowLayoutPanel3.Controls.Add(this.panel5);
            this.flowLayoutPanel3.Controls.Add(this.panel6);
            // 
            // panel4
            // 
            this.panel4.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel4.Size = new Size(210, 140);
            // 
            // panel5
            // 
            this.panel5.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel5.Size = new Size(210, 140);
            // 
            // panel6
            // 
            this.panel6.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel6.Size = new Size(210, 140);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.AutoSize = true;
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel8);
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel30);
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel27);
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel19);
            this.flowLayoutPanel5.Controls.Add(this.flowLayoutPanel10);
            this.flowLayoutPanel5.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel5.Size = new Size(690, 10);
            this.flowLayoutPanel5.WrapContents = false;
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.AutoSize = true;
            this.flowLayoutPanel7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel7.Controls.Add(this.label5);
            this.flowLayoutPanel7.Controls.Add(this.label7);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Text = "Genre:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.AutoSize = true;
            this.flowLayoutPanel8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel8.Controls.Add(this.label6);
            this.flowLayoutPanel8.Controls.Add(this.linkLabel2);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Text = "Companion App:";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.LinkClicked += this.linkLabel2_LinkClicked;
            // 
            // flowLayoutPanel30
            // 
            this.flowLayoutPanel30.AutoSize = true;
            this.flowLayoutPanel30.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel30.Controls.Add(this.label41);
            this.flowLayoutPanel30.Controls.Add(this.label42);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Text = "Binaries:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            // 
            // flowLayoutPanel27
            // 
            this.flowLayoutPanel27.AutoSize = true;
            this.flowLayoutPanel27.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel27.Controls.Add(this.label10);
            this.flowLayoutPanel27.Controls.Add(this.flowLayoutPanel28);
            this.flowLayoutPanel27.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel27.WrapContents = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.label10.Text = "Controls";
            // 
            // flowLayoutPanel28
            // 
            this.flowLayoutPanel28.AutoSize = true;
            this.flowLayoutPanel28.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel28.Controls.Add(this.flowLayoutPanel11);
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.AutoSize = true;
            this.flowLayoutPanel11.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel11.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel11.WrapContents = false;
            // 
            // flowLayoutPanel19
            // 
            this.flowLayoutPanel19.AutoSize = true;
            this.flowLayoutPanel19.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel19.Controls.Add(this.label25);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel20);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel21);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel22);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel23);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel24);
            this.flowLayoutPanel19.Controls.Add(this.flowLayoutPanel25);
            this.flowLayoutPanel19.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel19.WrapContents = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.label25.Text = "Credits";
            // 
            // flowLayoutPanel20
            // 
            this.flowLayoutPanel20.AutoSize = true;
            this.flowLayoutPanel20.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel20.Controls.Add(this.label26);
            this.flowLayoutPanel20.Controls.Add(this.label27);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Text = "Author:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            // 
            // flowLayoutPanel21
            // 
            this.flowLayoutPanel21.AutoSize = true;
            this.flowLayoutPanel21.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel21.Controls.Add(this.label28);
            this.flowLayoutPanel21.Controls.Add(this.label29);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Text = "Code:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            // 
            // flowLayoutPanel22
            // 
            this.flowLayoutPanel22.AutoSize = true;
            this.flowLayoutPanel22.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel22.Controls.Add(this.label30);
            this.flowLayoutPanel22.Controls.Add(this.label31);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Text = "Idea:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            // 
            // flowLayoutPanel23
            // 
            this.flowLayoutPanel23.AutoSize = true;
            this.flowLayoutPanel23.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel23.Controls.Add(this.label32);
            this.flowLayoutPanel23.Controls.Add(this.label33);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Text = "Art:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            // 
            // flowLayoutPanel24
            // 
            this.flowLayoutPanel24.AutoSize = true;
            this.flowLayoutPanel24.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel24.Controls.Add(this.label34);
            this.flowLayoutPanel24.Controls.Add(this.label35);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Text = "Sound:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            // 
            // flowLayoutPanel25
            // 
            this.flowLayoutPanel25.AutoSize = true;
            this.flowLayoutPanel25.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel25.Controls.Add(this.label36);
            this.flowLayoutPanel25.Controls.Add(this.label37);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Text = "Publisher:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.AutoSize = true;
            this.flowLayoutPanel10.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel10.Controls.Add(this.flowLayoutPanel26);
            this.flowLayoutPanel10.Controls.Add(this.flowLayoutPanel29);
            this.flowLayoutPanel10.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel10.WrapContents = false;
            // 
            // flowLayoutPanel26
            // 
            this.flowLayoutPanel26.AutoSize = true;
            this.flowLayoutPanel26.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel26.Controls.Add(this.label38);
            this.flowLayoutPanel26.Controls.Add(this.label39);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Text = "Contact:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            // 
            // flowLayoutPanel29
            // 
            this.flowLayoutPanel29.AutoSize = true;
            this.flowLayoutPanel29.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel29.Controls.Add(this.label40);
            this.flowLayoutPanel29.Controls.Add(this.linkLabel3);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Text = "Source:";
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.LinkClicked += this.linkLabel3_LinkClicked;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.button1);
            this.panel8.Dock = DockStyle.Bottom;
            this.panel8.Padding = new Padding(8);
            this.panel8.Size = new Size(740, 40);
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Right;
            this.button1.Enabled = false;
            this.button1.Size = new Size(140, 24);
            this.button1.Text = "Transfer";
            this.button1.Click += this.button1_Click;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 650);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Text = "Dallavel Manager";
            this.Load += this.Form1_Load;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel19.ResumeLayout(false);
            this.flowLayoutPanel19.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel10.PerformLayout();
            this.flowLayoutPanel28.ResumeLayout(false);
            this.flowLayoutPanel28.PerformLayout();
            this.flowLayoutPanel27.ResumeLayout(false);
            this.flowLayoutPanel27.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            opensite(linkLabel1.Text);
        }
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            opensite(linkLabel2.Text);
        }
    }
}
