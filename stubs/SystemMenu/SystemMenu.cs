// Stand-in for the SystemMenu helper (items appended to a window's system menu). Under Mono windows have no
// system menu, so FromForm says so with NoSystemMenuException, as the helper does for such a window.
using System;
using System.Windows.Forms;

public class NoSystemMenuException : Exception { }

public class SystemMenu
{
    public static SystemMenu FromForm(Form form)
    {
        throw new NoSystemMenuException();
    }

    public void AppendSeparator()
    {
    }

    public void AppendMenu(int id, string text)
    {
    }
}
