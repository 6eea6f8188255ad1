/*
 * Pairs a FormView value with the Windows Forms TabPage that shows it.
 */
using System.Windows.Forms;

namespace Veldeno.twittoo
{
    class CurrentView
    {
        public FormView View;
        public TabPage Page;
    }
}
