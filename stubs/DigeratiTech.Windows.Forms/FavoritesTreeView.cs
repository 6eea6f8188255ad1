// Stand-in for DigeratiTech's favorites tree: a TreeView over the folders and Internet shortcut (.url) files of
// the user's Favorites folder (Favorites in the user's home, where Windows keeps it and the browser copies its
// bookmarks; Mono names no Favorites folder).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DigeratiTech.Windows.Forms
{
    public class UrlClickEventArgs : EventArgs { }

    public class FavoritesTreeView : TreeView
    {
        public event EventHandler<UrlClickEventArgs> UrlClick;

        private static string Folder
        {
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Favorites")).FullName; }
        }

        // The address in the selected shortcut file; null when no shortcut is selected.
        public string SelectedUrl
        {
            get
            {
                string path = SelectedNode?.Name ?? "";
                return File.Exists(path) ? File.ReadLines(path).Where(line => line.StartsWith("URL=")).Select(line => line.Substring(4)).FirstOrDefault() : null;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            LoadFavorites();
        }

        public void LoadFavorites()
        {
            Nodes.Clear();
            AddFolder(Nodes, Folder);
        }

        private static void AddFolder(TreeNodeCollection nodes, string folder)
        {
            foreach (string sub in Directory.GetDirectories(folder))
            {
                AddFolder(nodes.Add(sub, Path.GetFileName(sub)).Nodes, sub);
            }
            foreach (string file in Directory.GetFiles(folder, "*.url"))
            {
                nodes.Add(file, Path.GetFileNameWithoutExtension(file));
            }
        }

        public void AddToFavorites(string title, string url)
        {
            File.WriteAllText(Path.Combine(Folder, title + ".url"), "[InternetShortcut]\r\nURL=" + url + "\r\n");
        }

        public void DeleteFromFavorites()
        {
            string path = SelectedNode.Name;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            else
            {
                Directory.Delete(path, true);
            }
            SelectedNode.Remove();
        }

        public void StartRename()
        {
            LabelEdit = true;
            SelectedNode.BeginEdit();
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.Label != null)
            {
                string path = e.Node.Name;
                bool shortcut = File.Exists(path);
                string renamed = Path.Combine(Path.GetDirectoryName(path), e.Label + (shortcut ? ".url" : ""));
                if (string.IsNullOrWhiteSpace(e.Label) || File.Exists(renamed) || Directory.Exists(renamed))
                {
                    // An empty name, or one another bookmark already has, is refused: the label goes back.
                    e.CancelEdit = true;
                    renamed = path;
                }
                else if (shortcut)
                {
                    File.Move(path, renamed);
                }
                else
                {
                    Directory.Move(path, renamed);
                }
                e.Node.Name = renamed;
            }
            LabelEdit = false;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            SelectedNode = e.Node;
            if (File.Exists(e.Node.Name))
            {
                UrlClick?.Invoke(this, new UrlClickEventArgs());
            }
        }
    }
}
