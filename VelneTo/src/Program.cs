using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace VelneTo
{
    public partial class Form1
    {
        [STAThread]
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : "";
            // updateprompt starts the downloaded update with !"<path of the installed program>":
            // the update copies itself over that file and starts it.
            if (file.StartsWith("!"))
            {
                string installed = file.Substring(1).Trim('"');
                File.Copy(System.Reflection.Assembly.GetEntryAssembly().Location, installed, true);
                Process.Start(installed);
                return;
            }
            savelocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dallavel");
            Application.EnableVisualStyles();
            Application.Run(new Form1(file));
        }
    }
}
