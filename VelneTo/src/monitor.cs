/*
 * Opens the named port once in the constructor and polls it every 100 ms, appending each batch of
 * received text to a read-only box. Closing the window stops the timer and then releases the port.
 * If opening fails, the error is shown in the box and the timer never starts, so no reads are
 * attempted.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace VelneTo
{
    /// <summary>
    /// Serial monitor: shows the text the Dallavel writes to its port (9600 baud) as it arrives,
    /// until the window is closed. The port is read on a timer, since Mono never raises
    /// SerialPort.DataReceived.
    /// </summary>
    public class monitor : Form
    {
        private SerialPort serialPort1;
        private TextBox textBox1;
        private Timer timer1;

        public monitor(string port)
        {
            this.serialPort1 = new SerialPort(port, 9600);
            this.textBox1 = new TextBox();
            this.timer1 = new Timer();
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // monitor
            // 
            this.ClientSize = new Size(520, 360);
            this.Controls.Add(this.textBox1);
            this.Text = "Serial Monitor - " + port;
            this.FormClosed += new FormClosedEventHandler(this.monitor_FormClosed);
            try
            {
                serialPort1.Open();
                timer1.Start();
            }
            catch (Exception ex)
            {
                textBox1.Text = "The port " + port + " could not be opened: " + ex.Message;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // ReadExisting returns what is already buffered without waiting, so a tick with no new
            // data gets an empty string and is skipped.
            string text = serialPort1.ReadExisting();
            if (text != "")
            {
                // CRLF first becomes LF so it is not doubled, then every LF becomes the platform
                // newline the TextBox needs; for example "a\r\nb" becomes "a", NewLine, "b".
                textBox1.AppendText(text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
            }
        }

        private void monitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
            serialPort1.Close();
        }
    }
}
