/*
 * Parses a repository JSON document and merges its items into the form's repoitems list, handing
 * each new or updated entry to deployitem. For each incoming item, existing entries are scanned by
 * title. A matching title and version skips the item. A matching title with a different version
 * removes the old entry so a fresh one replaces it. The two panels are hidden and layout suspended
 * before any item is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Windows.Forms.VisualStyles;
using System.Media;
using System.IO.Ports;
using System.IO.Compression;
using Newtonsoft.Json;

namespace VelneTo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns false only for null or empty input, otherwise true after the loop. A JSON value
        /// without the expected fields can throw instead of returning false.
        /// </summary>
        public bool downloadrepo(string json)
        {
            if (json == null || json.Equals(string.Empty) || json == "") return false;
            flowLayoutPanel2.Visible = false;
            panel7.Visible = false;
            SuspendLayout();
            Update();
            // The panel's background image is dropped so it does not stay up while entries are
            // rebuilt.
            panel7.BackgroundImage = null;
            dynamic jsDeSer = JsonConvert.DeserializeObject(json);
            foreach (dynamic i in jsDeSer.items.Children())
            {
                bool newgame = true;
                int foundgame = -1;
                int ind = 0;
                // Example: if "Tetris" 1.0 is stored, an incoming "Tetris" 1.0 is skipped, and an
                // incoming "Tetris" 1.1 sets foundgame to that index and stops the scan.
                foreach (repoitem r in repoitems)
                {
                    if (r.title == i.title.Value)
                    {
                        if (r.version == i.version.Value)
                        {
                            newgame = false;
                        }
                        else
                        {
                            newgame = true;
                            foundgame = ind;
                            break;
                        }
                    }
                    ind++;
                }
                if (newgame == false) continue;
                if (foundgame > -1)
                {
                    // The outdated entry is removed before the new one is appended, so an updated
                    // item ends up at the end of the list.
                    repoitems.RemoveAt(foundgame);
                }
                repoitem ri = new repoitem();
                ri.guid = guid(i["title"].ToString());
                ri.title = i["title"].ToString();
                ri.url = i["url"].ToString();
                ri.code = i["code"].ToString();
                ri.idea = i["idea"].ToString();
                ri.art = i["art"].ToString();
                ri.sound = i["sound"].ToString();
                ri.publisher = i["publisher"].ToString();
                ri.email = i["email"].ToString();
                ri.description = i["description"].ToString();
                ri.genre = i["genre"].ToString();
                ri.date = i["date"].ToString();
                ri.sourceurl = i["sourceUrl"];
                ri.version = i["version"].ToString();
                ri.author = i["author"].ToString();
                // Credits are added only if their text is not already a substring of the list.
                // Example: author "Ann" with publisher "Ann Games" gives "Ann, Ann Games", after
                // which a code credit of "Ann" is skipped.
                ri.authors = ri.author;
                if (!ri.authors.Contains(ri.publisher)) ri.authors = ri.authors + ", " + ri.publisher;
                if (!ri.authors.Contains(ri.code)) ri.authors = ri.authors + ", " + ri.code;
                if (!ri.authors.Contains(ri.idea)) ri.authors = ri.authors + ", " + ri.idea;
                if (!ri.authors.Contains(ri.art)) ri.authors = ri.authors + ", " + ri.art;
                if (!ri.authors.Contains(ri.sound)) ri.authors = ri.authors + ", " + ri.sound;
                if (i["buttons"] != null && i["buttons"].ToString() != "")
                {
                    foreach (dynamic di in i.buttons.Children())
                    {
                        // An action and its control are added together only when both are present,
                        // so the two lists stay paired by index.
                        if (di["action"] != "" && di["action"] != null && di["control"] != "" && di["control"] != null)
                        {
                            ri.actions.Add(di["action"].ToString());
                            ri.controls.Add(di["control"].ToString());
                        }
                    }
                }
                if (i["binaries"] != null && i["binaries"].ToString() != "")
                {
                    foreach (dynamic di in i.binaries.Children())
                    {
                        // Title, device and binary are appended in step, so one index describes
                        // one binary. The filename is first passed through getstring.
                        if (di["filename"] != "" && di["filename"] != null && di["title"] != "" && di["title"] != null && di["device"] != "" && di["device"] != null)
                        {
                            ri.titles.Add(di["title"].ToString());
                            ri.devices.Add(di["device"].ToString());
                            ri.binaries.Add(getstring(di["filename"].ToString()));
                        }
                    }
                }

                // The banner is read through .Value with no presence check, unlike the optional
                // arrays around it.
                ri.banner = getimage(i.banner.Value);
                if (i["screenshots"] != null && i["screenshots"].ToString() != "")
                {
                    foreach (dynamic di in i.screenshots.Children())
                    {
                        string title = "";
                        string file = "";
                        if (di["title"] != null && di["title"].ToString() != "")
                        {
                            title = di["title"];
                        }
                        if (di["filename"] != null && di["filename"].ToString() != "")
                        {
                            file = di["filename"];
                        }
                        // Screenshots without a filename are dropped. A missing title becomes an
                        // empty string, which keeps screentitles aligned with screenshots.
                        if (file != "")
                        {
                            ri.screentitles.Add(title);
                            ri.screenshots.Add(getimage(file));
                        }
                    }
                }
                repoitems.Add(ri);
                deployitem(ri);
            }
            return true;
        }
    }
}
