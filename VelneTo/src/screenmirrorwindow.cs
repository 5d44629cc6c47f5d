using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace VelneTo
{
    /// <summary>
    /// Screen mirror: a game built to mirror its screen writes its 128x64 display buffer to the
    /// port after each frame, 1024 bytes in eight pages of 128 columns, page 0 at the top, bit 0
    /// of each byte the top pixel of its column. Each whole frame is shown enlarged, lit pixels
    /// white on black, until the window is closed. The port is read on a timer, since Mono never
    /// raises SerialPort.DataReceived.
    /// </summary>
    public class screenmirrorwindow : Form
    {
        private const int scale = 5;
        private SerialPort serialPort1;
        private PictureBox pictureBox1;
        private Label label1;
        private Timer timer1;
        private byte[] frame = new byte[1024];
        private int filled = 0;

        public screenmirrorwindow(string port)
        {
            this.serialPort1 = new SerialPort(port, 9600);
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.timer1 = new Timer();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Black;
            this.pictureBox1.Dock = DockStyle.Fill;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Bottom;
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // screenmirrorwindow
            // 
            this.ClientSize = new Size(128 * scale, 64 * scale + 23);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Text = "Screen Mirror - " + port;
            this.FormClosed += new FormClosedEventHandler(this.screenmirrorwindow_FormClosed);
            try
            {
                serialPort1.Open();
                timer1.Start();
            }
            catch (Exception ex)
            {
                label1.Text = "The port " + port + " could not be opened: " + ex.Message;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            while (serialPort1.BytesToRead > 0)
            {
                filled += serialPort1.Read(frame, filled, frame.Length - filled);
                if (filled == frame.Length)
                {
                    showframe();
                    filled = 0;
                }
            }
        }

        private void showframe()
        {
            Bitmap screen = new Bitmap(128 * scale, 64 * scale);
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.Clear(Color.Black);
                for (int i = 0; i < frame.Length; i++)
                {
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((frame[i] & (1 << bit)) != 0)
                        {
                            g.FillRectangle(Brushes.White, (i % 128) * scale, ((i / 128) * 8 + bit) * scale, scale, scale);
                        }
                    }
                }
            }
            Image old = pictureBox1.Image;
            pictureBox1.Image = screen;
            if (old != null)
            {
                old.Dispose();
            }
        }

        private void screenmirrorwindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            serialPort1.Close();
        }
    }
}
