/*
 * Hosts two embedded child views on the pages of a white-framed tab control and gives their login
 * areas a shared background image. The constructor builds the layout first and then sets public
 * panels inside both child views, so those members must exist and stay public. A click handler
 * starts an external executable and reports any failure in a message box.
 */
namespace VelreLin 
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sidebar host: a TabControl with 1x1 flat tab buttons, so its pages act as hidden views,
    /// framed by four white strips laid over its edges.
    /// </summary>
    public class SocialDashboardControl 
        : UserControl
    {
        private IContainer components;
        public Panel panel1;
        public Panel panel2;
        
        public Panel panel3;
        public Panel panel4;
        public TabControl tabControl1;
        public TabPage tabPage1;
        public Veldeno.twittoo.MainForm mainForm1;
        public TabPage tabPage2;
        public MSNPSharpClient.ClientForm clientForm1;
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The border panels are added to Controls before tabControl1, so they sit
        /// above it in z-order and cover its edges.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SocialDashboardControl));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.mainForm1 = new Veldeno.twittoo.MainForm();
            this.tabPage2 = new TabPage();
            this.clientForm1 = new MSNPSharpClient.ClientForm();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            base.SuspendLayout();
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.ItemSize = new Size(1, 1);
            this.tabControl1.Location = new Point(6, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0xe8, 0x12a);
            this.tabControl1.TabIndex = 0;
            this.tabPage1.Controls.Add(this.mainForm1);
            this.tabPage1.Location = new Point(4, 5);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0xe0, 0x121);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Twitter";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.mainForm1.Dock = DockStyle.Fill;
            this.mainForm1.Location = new Point(3, 3);
            this.mainForm1.MaximumSize = new Size(0, 0x32c);
            this.mainForm1.Name = "mainForm1";
            this.mainForm1.Size = new Size(218, 0x11b);
            this.mainForm1.TabIndex = 0;
            this.mainForm1.Load += new EventHandler(this.mainForm1_Load);
            this.tabPage2.BackgroundImage = global::VelreLin.Properties.Resources.BookmarksGradWithDock;
            this.tabPage2.BackgroundImageLayout = ImageLayout.Stretch;
            this.tabPage2.Controls.Add(this.clientForm1);
            this.tabPage2.Location = new Point(4, 5);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0xe0, 0x121);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "MSN";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.clientForm1.BackColor = Color.White;
            this.clientForm1.BackgroundImage = (Image) resources.GetObject("clientForm1.BackgroundImage");
            this.clientForm1.BackgroundImageLayout = ImageLayout.Stretch;
            this.clientForm1.Dock = DockStyle.Fill;
            this.clientForm1.Location = new Point(3, 3);
            this.clientForm1.Name = "clientForm1";
            this.clientForm1.Size = new Size(0xda, 0x11b);
            this.clientForm1.TabIndex = 0;
            this.panel1.BackColor = Color.White;
            this.panel1.Location = new Point(-6, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x13, 0x135);
            this.panel1.TabIndex = 1;
            this.panel2.BackColor = Color.White;
            this.panel2.Location = new Point(10, 300);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0xed, 0x13);
            this.panel2.TabIndex = 2;
            this.panel3.BackColor = Color.White;
            this.panel3.Location = new Point(0xe7, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x15, 0x135);
            this.panel3.TabIndex = 3;
            this.panel4.BackColor = Color.White;
            this.panel4.Location = new Point(4, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(0xed, 0x13);
            this.panel4.TabIndex = 4;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.panel4);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            base.Name = "SocialDashboardControl";
            base.Size = new Size(0xf1, 320);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public SocialDashboardControl()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, since the child forms and their panels only
            // exist once it has run.
            this.mainForm1.panel1.BackgroundImage = global::VelreLin.Properties.Resources.famouswhite;
            this.mainForm1.loginPanel.BackgroundImage = global::VelreLin.Properties.Resources.famouswhite;
            this.clientForm1.LoginPanel.BackgroundImage = global::VelreLin.Properties.Resources.famouswhite;
        }

        /// <summary>
        /// Left empty but subscribed to mainForm1.Load in InitializeComponent, so deleting it means
        /// removing that subscription too.
        /// </summary>
        private void mainForm1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any failure to launch the process is caught and reported by message box, never rethrown.
        /// </summary>
        private void buttonX20_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is relative, so whether it is found depends on the process's working
                // directory and search path.
                Process.Start("LansaVo.Social.MSNClient.exe");
            }
            catch
            {
                MessageBox.Show("Failed to open stub.");
            }
        }
    }
}
