using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VelneTo.Tests
{
    /// <summary>
    /// Answers the modal windows that a job opens, in turn: each answer is handed the open window
    /// and says whether it is done with it. A window with no answer left gets OK, or is closed.
    /// What each window said (a message box's text, else its title) is kept in Said.
    /// </summary>
    sealed class Modal : IDisposable
    {
        /// <summary>
        /// Each window adds one entry, in the order it is first seen, so tests can compare Said
        /// with an exact list.
        /// </summary>
        public readonly List<string> Said = new List<string>();
        private readonly Queue<Func<Form, bool>> answers;
        /// <summary>
        /// seen keeps Said to one entry per window even when an answer returns false and the window
        /// is polled again; done stops a finished window that is still visible while it closes from
        /// being answered a second time.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly HashSet<Form> done = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Modal(params Func<Form, bool>[] answers)
        {
            this.answers = new Queue<Func<Form, bool>>(answers);
            timer.Tick += (sender, e) =>
            {
                // Each 100 ms tick handles every visible modal form not yet done; ToList copies
                // the list first because answering can close forms and change OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !done.Contains(f)).ToList())
                {
                    if (seen.Add(form))
                    {
                        // A private msgbox_text field, where the form's type has one, holds a
                        // message box's text; other windows give their title.
                        Said.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
                    }
                    // The front answer is only peeked and is dequeued once it returns true, so an
                    // answer returning false is called again on the next tick for the same window.
                    // With the queue empty, Press("OK") is used, which closes a window that has no
                    // OK button.
                    Func<Form, bool> answer = this.answers.Count > 0 ? this.answers.Peek() : Press("OK");
                    if (answer(form))
                    {
                        if (this.answers.Count > 0) this.answers.Dequeue();
                        done.Add(form);
                    }
                }
            };
            timer.Start();
        }

        public static Func<Form, bool> Press(string button)
        {
            return form =>
            {
                // Button text is compared with & removed, so "&Yes" matches "Yes". A missing
                // button falls back to closing the form, and this answer always reports done.
                Button found = All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (found != null) found.PerformClick(); else form.Close();
                return true;
            };
        }

        public static Func<Form, bool> Type(string text, string button = "OK")
        {
            return form =>
            {
                // Fills the first text box found depth-first, and throws if the window has none,
                // then presses the button.
                All(form).OfType<TextBox>().First().Text = text;
                return Press(button)(form);
            };
        }

        public static IEnumerable<Control> All(Control parent)
        {
            // Every descendant control, each listed before its own children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// The board stand-in, made by stubs/board.sh: the program's side of a pseudo-terminal pair
    /// in the ports folder as Arduino_Leonardo, and the board's side, whose reads are kept.
    /// </summary>
    sealed class Board : IDisposable
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Board).Assembly.Location);
        /// <summary>
        /// Five folders above the test assembly's folder, where stubs/ is looked for.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "../../../../.."));
        private readonly Process socat;
        private readonly FileStream side;
        private readonly MemoryStream received = new MemoryStream();

        public Board(string dir)
        {
            socat = Process.Start(new ProcessStartInfo("bash", Root + "/stubs/board.sh " + dir + "/ports " + dir + "/board") { UseShellExecute = false });
            // Waits up to 50 × 100 ms, five seconds, for the script to make both the board side
            // and the port link; if they never appear, the FileStream below throws.
            for (int i = 0; i < 50 && !(File.Exists(dir + "/board") && File.Exists(dir + "/ports/Arduino_Leonardo")); i++) Thread.Sleep(100);
            side = new FileStream(dir + "/board", FileMode.Open, FileAccess.ReadWrite);
            // Reads until end of stream or an IOException, as when the pair goes away; the lock
            // pairs with the one in Received.
            new Thread(() =>
            {
                var buffer = new byte[4096];
                int n;
                try
                {
                    while ((n = side.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (received) received.Write(buffer, 0, n);
                    }
                }
                catch (IOException) { }
            }) { IsBackground = true }.Start();
        }

        public byte[] Received
        {
            // A copy taken under the lock, so callers get a snapshot while reading goes on.
            get { lock (received) return received.ToArray(); }
        }

        public void Write(byte[] data)
        {
            side.Write(data, 0, data.Length);
            // Flushed at once so the bytes reach the port before the test waits for them.
            side.Flush();
        }

        public void Dispose()
        {
            // Kills the bash process the constructor started and waits for it to end.
            socat.Kill();
            socat.WaitForExit();
        }
    }
}
