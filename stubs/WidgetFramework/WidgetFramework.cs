// Stand-in for the widget runtime WidgetFramework.exe, which the browser's widget list starts with Widgets\<name>.widget:
// a window naming the widget it was asked to run (under Mono the argument arrives as e.g. WidgetsCalculator.widget).
using System.Windows.Forms;

namespace WidgetFramework
{
    static class Program
    {
        static void Main(string[] args)
        {
            var window = new Form { Text = "Widget Framework" };
            window.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Running widget: " + string.Join(" ", args) });
            Application.Run(window);
        }
    }
}
