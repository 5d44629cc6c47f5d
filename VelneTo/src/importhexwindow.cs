/*
 * Collects details for one hex file in a fixed-size dialog and, on OK, packs them with the file's
 * text into a repoitem that the caller reads afterward. The constructor builds a two-column table
 * of label and text box rows, with the two buttons on the last row. Only the OK handler fills
 * importitem. The caller must check importitem.title, because the dialog also returns OK when the
 * title is blank.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelneTo
{
    /// <summary>
    /// Asks for the title, author, version and description of a .hex file being imported. On OK
    /// with a title, importitem holds them and the hex text as its one Dallavel binary; otherwise
    /// its title is "" and nothing is imported.
    /// </summary>
    public class importhexwindow : Form
    {
        public repoitem importitem = new repoitem();
        private string location;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private Button button1;
        private Button button2;

        public importhexwindow(string location)
        {
            this.location = location;
            // Set before the dialog is shown, so every way out except OK with a title leaves the
            // caller this empty marker.
            importitem.title = "";
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            // Each addrow call fills one table row, label then box, through auto-placement in the
            // two columns. These four calls therefore take rows 0 to 3, and the buttons are placed
            // on row 4.
            addrow("Title:", this.textBox1);
            addrow("Author:", this.textBox2);
            addrow("Version:", this.textBox3);
            addrow("Description:", this.textBox4);
            this.tableLayoutPanel1.Controls.Add(this.button1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.button2, 1, 4);
            // 
            // textBox4
            // 
            this.textBox4.Multiline = true;
            this.textBox4.Height = 80;
            // 
            // button1
            // 
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Text = "Cancel";
            this.button2.DialogResult = DialogResult.Cancel;
            // 
            // importhexwindow
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(420, 230);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Hex File - " + Path.GetFileName(location);
        }

        private void addrow(string caption, TextBox box)
        {
            box.Width = 300;
            this.tableLayoutPanel1.Controls.Add(new Label() { Text = caption, AutoSize = true });
            this.tableLayoutPanel1.Controls.Add(box);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A title made only of spaces counts as blank. Only the title is trimmed; the other
            // fields keep any surrounding whitespace.
            if (textBox1.Text.Trim() != "")
            {
                importitem.title = textBox1.Text.Trim();
                importitem.author = textBox2.Text;
                importitem.version = textBox3.Text;
                importitem.description = textBox4.Text;
                // The file is read only at this point, so DialogResult is not set if this read
                // throws.
                importitem.binaries.Add(File.ReadAllText(location));
                // titles and devices each get one entry next to binaries, so the three collections
                // line up by index for this single binary.
                importitem.titles.Add(importitem.title);
                importitem.devices.Add("Dallavel");
            }
            // Set on both branches, so a blank title still closes the dialog with OK; only the
            // title tells an import from none.
            DialogResult = DialogResult.OK;
        }
    }
}
