// Stand-in for the MSN client's ClientForm: MSN sign-in no longer exists, so this is only its login panel
// with the account and password boxes the browser fills from its settings.
using System.Windows.Forms;

namespace MSNPSharpClient
{
    public class ClientForm : UserControl
    {
        public Panel LoginPanel = new Panel { Dock = DockStyle.Fill };
        public TextBox accountTextBox = new TextBox { Dock = DockStyle.Top };
        public TextBox passwordTextBox = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };

        public ClientForm()
        {
            LoginPanel.Controls.Add(passwordTextBox);
            LoginPanel.Controls.Add(accountTextBox);
            Controls.Add(LoginPanel);
        }
    }
}
