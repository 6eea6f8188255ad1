namespace ElementBrowser
{
    using System.Windows.Forms;

    /// <summary>
    /// An advertisement window; nothing opens it.
    /// </summary>
    public class Advertisement : Form
    {
    }
}
