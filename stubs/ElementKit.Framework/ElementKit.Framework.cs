// Stand-in for the script console host ElementKit.Framework.exe, which Tools > JavaScript console starts with
// ElementBrowser.JavaScript.Debugger.dll: a window showing what it was asked to load.
using System.Windows.Forms;

namespace ElementKit.Framework
{
    static class Program
    {
        static void Main(string[] args)
        {
            var window = new Form { Text = "ElementKit Framework" };
            window.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Loading: " + string.Join(" ", args) });
            Application.Run(window);
        }
    }
}
