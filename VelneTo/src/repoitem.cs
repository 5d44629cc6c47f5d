using System.Collections.Generic;
using System.Drawing;

namespace VelneTo
{
    /// <summary>
    /// One game, from the repository, a saved folder or an import. binaries, titles and devices
    /// stay index-aligned, as do actions and controls, and screenshots and screentitles.
    /// </summary>
    public class repoitem
    {
        public string guid;
        public string title;
        public string author;
        public string authors;
        public string url;
        public string code;
        public string idea;
        public string art;
        public string sound;
        public string publisher;
        public string email;
        public string description;
        public string genre;
        public string companion;
        public string date;
        public string sourceurl;
        public string version;
        public Image banner;
        public List<Image> screenshots = new List<Image>();
        public List<string> screentitles = new List<string>();
        public List<string> actions = new List<string>();
        public List<string> controls = new List<string>();
        public List<string> binaries = new List<string>();
        public List<string> titles = new List<string>();
        public List<string> devices = new List<string>();
    }
}
