/*
 * Builds a fixed 244 by 56 tile with a zoomed picture on the left and two ellipsis-trimmed labels
 * to its right. Title, Author and Screenshot read and write those child controls directly, so the
 * tile keeps no copy of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelneTo
{
    /// <summary>
    /// One game's tile in the game list: its first screenshot, title and credits.
    /// </summary>
    public class DallavelGame : UserControl
    {
        public PictureBox pictureBox1;
        public Label label1;
        public Label label2;
        public int index;

        public DallavelGame()
        {
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(4, 4);
            // The box is 96 by 48, a 2:1 shape. Zoom keeps the screenshot's aspect ratio, so an
            // image of another shape is letterboxed inside it.
            this.pictureBox1.Size = new Size(96, 48);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            // The bold font is copied from this control's font at construction, so later font
            // changes on the tile do not reach the title.
            this.label1.Font = new Font(this.Font, FontStyle.Bold);
            this.label1.Location = new Point(104, 6);
            this.label1.Size = new Size(136, 20);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            // The author label starts at y 28, just below the title's bottom edge at 6 + 20 = 26.
            // Its 24 px height ends at 52, inside the 56 px tile.
            this.label2.Location = new Point(104, 28);
            this.label2.Size = new Size(136, 24);
            // 
            // DallavelGame
            // 
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Size = new Size(244, 56);
        }

        public string Title
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public string Author
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }

        public Image Screenshot
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }
    }
}
