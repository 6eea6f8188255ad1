namespace Veldeno.twittoo
{
    partial class MainForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            
            this.progressToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabsTabControl = new System.Windows.Forms.TabControl();
            this.timelineTabPage = new System.Windows.Forms.TabPage();
            this.mentionsTabPage = new System.Windows.Forms.TabPage();
            this.directsTabPage = new System.Windows.Forms.TabPage();
            this.directsTabControl = new System.Windows.Forms.TabControl();
            this.directsReceivedTabPage = new System.Windows.Forms.TabPage();
            this.directsSentTabPage = new System.Windows.Forms.TabPage();
            this.retweetsTabPage = new System.Windows.Forms.TabPage();
            this.retweetsTabControl = new System.Windows.Forms.TabControl();
            this.retweetsToYouTabPage = new System.Windows.Forms.TabPage();
            this.retweetsByYouTabPage = new System.Windows.Forms.TabPage();
            this.retweetsOfYouTabPage = new System.Windows.Forms.TabPage();
            this.friendsTabPage = new System.Windows.Forms.TabPage();
            this.friendsTabControl = new System.Windows.Forms.TabControl();
            this.friendsFollowersTabPage = new System.Windows.Forms.TabPage();
            this.friendsFollowingTabPage = new System.Windows.Forms.TabPage();
            this.tipToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.updatePictureBox = new System.Windows.Forms.PictureBox();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.statusLengthLabel = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.loginPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonX6 = new DevComponents.DotNetBar.ButtonX();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ClikedURL = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabsTabControl.SuspendLayout();
            this.directsTabPage.SuspendLayout();
            this.directsTabControl.SuspendLayout();
            this.retweetsTabPage.SuspendLayout();
            this.retweetsTabControl.SuspendLayout();
            this.friendsTabPage.SuspendLayout();
            this.friendsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updatePictureBox)).BeginInit();
            this.statusPanel.SuspendLayout();
            this.loginPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(46, 22);
            this.refreshToolStripButton.Text = "refresh";
            this.refreshToolStripButton.ToolTipText = "refresh current settings";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // progressToolStripProgressBar
            // 
            this.progressToolStripProgressBar.Name = "progressToolStripProgressBar";
            this.progressToolStripProgressBar.Size = new System.Drawing.Size(50, 16);
            // 
            // statusToolStripStatusLabel
            // 
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Size = new System.Drawing.Size(38, 17);
            this.statusToolStripStatusLabel.Text = "Ready";
            // 
            // tabsTabControl
            // 
            this.tabsTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabsTabControl.Controls.Add(this.timelineTabPage);
            this.tabsTabControl.Controls.Add(this.mentionsTabPage);
            this.tabsTabControl.Controls.Add(this.directsTabPage);
            this.tabsTabControl.Controls.Add(this.retweetsTabPage);
            this.tabsTabControl.Controls.Add(this.friendsTabPage);
            this.tabsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsTabControl.ItemSize = new System.Drawing.Size(1, 1);
            this.tabsTabControl.Location = new System.Drawing.Point(0, 29);
            this.tabsTabControl.Name = "tabsTabControl";
            this.tabsTabControl.SelectedIndex = 0;
            this.tabsTabControl.ShowToolTips = true;
            this.tabsTabControl.Size = new System.Drawing.Size(230, 218);
            this.tabsTabControl.TabIndex = 3;
            this.tabsTabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // timelineTabPage
            // 
            this.timelineTabPage.AutoScroll = true;
            this.timelineTabPage.BackColor = System.Drawing.Color.White;
            this.timelineTabPage.Location = new System.Drawing.Point(4, 5);
            this.timelineTabPage.Name = "timelineTabPage";
            this.timelineTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.timelineTabPage.Size = new System.Drawing.Size(222, 209);
            this.timelineTabPage.TabIndex = 1;
            this.timelineTabPage.Text = "timeline";
            this.tipToolTip.SetToolTip(this.timelineTabPage, "friend timeline");
            // 
            // mentionsTabPage
            // 
            this.mentionsTabPage.AutoScroll = true;
            this.mentionsTabPage.BackColor = System.Drawing.Color.White;
            this.mentionsTabPage.Location = new System.Drawing.Point(4, 5);
            this.mentionsTabPage.Name = "mentionsTabPage";
            this.mentionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mentionsTabPage.Size = new System.Drawing.Size(222, 238);
            this.mentionsTabPage.TabIndex = 2;
            this.mentionsTabPage.Text = "mentions";
            this.tipToolTip.SetToolTip(this.mentionsTabPage, "tweets mentioned you");
            this.mentionsTabPage.Click += new System.EventHandler(this.mentionsTabPage_Click);
            // 
            // directsTabPage
            // 
            this.directsTabPage.Controls.Add(this.directsTabControl);
            this.directsTabPage.Location = new System.Drawing.Point(4, 5);
            this.directsTabPage.Name = "directsTabPage";
            this.directsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.directsTabPage.Size = new System.Drawing.Size(222, 238);
            this.directsTabPage.TabIndex = 3;
            this.directsTabPage.Text = "directs";
            this.directsTabPage.UseVisualStyleBackColor = true;
            // 
            // directsTabControl
            // 
            this.directsTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.directsTabControl.Controls.Add(this.directsReceivedTabPage);
            this.directsTabControl.Controls.Add(this.directsSentTabPage);
            this.directsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directsTabControl.Location = new System.Drawing.Point(3, 3);
            this.directsTabControl.Multiline = true;
            this.directsTabControl.Name = "directsTabControl";
            this.directsTabControl.SelectedIndex = 0;
            this.directsTabControl.Size = new System.Drawing.Size(216, 232);
            this.directsTabControl.TabIndex = 0;
            this.directsTabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // directsReceivedTabPage
            // 
            this.directsReceivedTabPage.AutoScroll = true;
            this.directsReceivedTabPage.BackColor = System.Drawing.Color.White;
            this.directsReceivedTabPage.Location = new System.Drawing.Point(4, 4);
            this.directsReceivedTabPage.Name = "directsReceivedTabPage";
            this.directsReceivedTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.directsReceivedTabPage.Size = new System.Drawing.Size(208, 206);
            this.directsReceivedTabPage.TabIndex = 0;
            this.directsReceivedTabPage.Text = "received";
            this.tipToolTip.SetToolTip(this.directsReceivedTabPage, "messages received");
            // 
            // directsSentTabPage
            // 
            this.directsSentTabPage.AutoScroll = true;
            this.directsSentTabPage.Location = new System.Drawing.Point(4, 4);
            this.directsSentTabPage.Name = "directsSentTabPage";
            this.directsSentTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.directsSentTabPage.Size = new System.Drawing.Size(208, 206);
            this.directsSentTabPage.TabIndex = 1;
            this.directsSentTabPage.Text = "sent";
            this.tipToolTip.SetToolTip(this.directsSentTabPage, "messages sent");
            this.directsSentTabPage.UseVisualStyleBackColor = true;
            // 
            // retweetsTabPage
            // 
            this.retweetsTabPage.Controls.Add(this.retweetsTabControl);
            this.retweetsTabPage.Location = new System.Drawing.Point(4, 5);
            this.retweetsTabPage.Name = "retweetsTabPage";
            this.retweetsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.retweetsTabPage.Size = new System.Drawing.Size(222, 238);
            this.retweetsTabPage.TabIndex = 4;
            this.retweetsTabPage.Text = "retweets";
            this.tipToolTip.SetToolTip(this.retweetsTabPage, "retweets");
            this.retweetsTabPage.UseVisualStyleBackColor = true;
            // 
            // retweetsTabControl
            // 
            this.retweetsTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.retweetsTabControl.Controls.Add(this.retweetsToYouTabPage);
            this.retweetsTabControl.Controls.Add(this.retweetsByYouTabPage);
            this.retweetsTabControl.Controls.Add(this.retweetsOfYouTabPage);
            this.retweetsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.retweetsTabControl.Location = new System.Drawing.Point(3, 3);
            this.retweetsTabControl.Multiline = true;
            this.retweetsTabControl.Name = "retweetsTabControl";
            this.retweetsTabControl.SelectedIndex = 0;
            this.retweetsTabControl.Size = new System.Drawing.Size(216, 232);
            this.retweetsTabControl.TabIndex = 1;
            this.retweetsTabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // retweetsToYouTabPage
            // 
            this.retweetsToYouTabPage.AutoScroll = true;
            this.retweetsToYouTabPage.BackColor = System.Drawing.Color.White;
            this.retweetsToYouTabPage.Location = new System.Drawing.Point(4, 4);
            this.retweetsToYouTabPage.Name = "retweetsToYouTabPage";
            this.retweetsToYouTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.retweetsToYouTabPage.Size = new System.Drawing.Size(208, 206);
            this.retweetsToYouTabPage.TabIndex = 0;
            this.retweetsToYouTabPage.Text = "by others";
            this.tipToolTip.SetToolTip(this.retweetsToYouTabPage, "retweets by others");
            // 
            // retweetsByYouTabPage
            // 
            this.retweetsByYouTabPage.AutoScroll = true;
            this.retweetsByYouTabPage.Location = new System.Drawing.Point(4, 4);
            this.retweetsByYouTabPage.Name = "retweetsByYouTabPage";
            this.retweetsByYouTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.retweetsByYouTabPage.Size = new System.Drawing.Size(208, 206);
            this.retweetsByYouTabPage.TabIndex = 1;
            this.retweetsByYouTabPage.Text = "by you";
            this.tipToolTip.SetToolTip(this.retweetsByYouTabPage, "retweets by you");
            this.retweetsByYouTabPage.UseVisualStyleBackColor = true;
            // 
            // retweetsOfYouTabPage
            // 
            this.retweetsOfYouTabPage.AutoScroll = true;
            this.retweetsOfYouTabPage.Location = new System.Drawing.Point(4, 4);
            this.retweetsOfYouTabPage.Name = "retweetsOfYouTabPage";
            this.retweetsOfYouTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.retweetsOfYouTabPage.Size = new System.Drawing.Size(208, 206);
            this.retweetsOfYouTabPage.TabIndex = 2;
            this.retweetsOfYouTabPage.Text = "yours retweeted";
            this.tipToolTip.SetToolTip(this.retweetsOfYouTabPage, "your tweets retweeted");
            this.retweetsOfYouTabPage.UseVisualStyleBackColor = true;
            // 
            // friendsTabPage
            // 
            this.friendsTabPage.Controls.Add(this.friendsTabControl);
            this.friendsTabPage.Location = new System.Drawing.Point(4, 5);
            this.friendsTabPage.Name = "friendsTabPage";
            this.friendsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.friendsTabPage.Size = new System.Drawing.Size(222, 238);
            this.friendsTabPage.TabIndex = 6;
            this.friendsTabPage.Text = "friends";
            this.tipToolTip.SetToolTip(this.friendsTabPage, "your friends");
            this.friendsTabPage.UseVisualStyleBackColor = true;
            // 
            // friendsTabControl
            // 
            this.friendsTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.friendsTabControl.Controls.Add(this.friendsFollowersTabPage);
            this.friendsTabControl.Controls.Add(this.friendsFollowingTabPage);
            this.friendsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.friendsTabControl.Location = new System.Drawing.Point(3, 3);
            this.friendsTabControl.Multiline = true;
            this.friendsTabControl.Name = "friendsTabControl";
            this.friendsTabControl.SelectedIndex = 0;
            this.friendsTabControl.ShowToolTips = true;
            this.friendsTabControl.Size = new System.Drawing.Size(216, 232);
            this.friendsTabControl.TabIndex = 0;
            this.friendsTabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // friendsFollowersTabPage
            // 
            this.friendsFollowersTabPage.AutoScroll = true;
            this.friendsFollowersTabPage.BackColor = System.Drawing.Color.White;
            this.friendsFollowersTabPage.Location = new System.Drawing.Point(4, 4);
            this.friendsFollowersTabPage.Name = "friendsFollowersTabPage";
            this.friendsFollowersTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.friendsFollowersTabPage.Size = new System.Drawing.Size(208, 206);
            this.friendsFollowersTabPage.TabIndex = 0;
            this.friendsFollowersTabPage.Text = "followers";
            this.tipToolTip.SetToolTip(this.friendsFollowersTabPage, "people follow you");
            // 
            // friendsFollowingTabPage
            // 
            this.friendsFollowingTabPage.AutoScroll = true;
            this.friendsFollowingTabPage.Location = new System.Drawing.Point(4, 4);
            this.friendsFollowingTabPage.Name = "friendsFollowingTabPage";
            this.friendsFollowingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.friendsFollowingTabPage.Size = new System.Drawing.Size(208, 206);
            this.friendsFollowingTabPage.TabIndex = 1;
            this.friendsFollowingTabPage.Text = "following";
            this.tipToolTip.SetToolTip(this.friendsFollowingTabPage, "people you follow");
            this.friendsFollowingTabPage.UseVisualStyleBackColor = true;
            // 
            // updatePictureBox
            // 
            this.updatePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.updatePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updatePictureBox.Image = global::Veldeno.twittoo.Properties.Resources._1273060034_tick;
            this.updatePictureBox.Location = new System.Drawing.Point(196, 9);
            this.updatePictureBox.Name = "updatePictureBox";
            this.updatePictureBox.Size = new System.Drawing.Size(16, 16);
            this.updatePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.updatePictureBox.TabIndex = 1;
            this.updatePictureBox.TabStop = false;
            this.tipToolTip.SetToolTip(this.updatePictureBox, "send");
            this.updatePictureBox.Click += new System.EventHandler(this.updatePictureBox_Click);
            // 
            // statusPanel
            // 
            this.statusPanel.BackColor = System.Drawing.Color.White;
            this.statusPanel.Controls.Add(this.statusLengthLabel);
            this.statusPanel.Controls.Add(this.updatePictureBox);
            this.statusPanel.Controls.Add(this.statusTextBox);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Location = new System.Drawing.Point(0, 247);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(230, 44);
            this.statusPanel.TabIndex = 4;
            // 
            // statusLengthLabel
            // 
            this.statusLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLengthLabel.AutoSize = true;
            this.statusLengthLabel.Location = new System.Drawing.Point(193, 28);
            this.statusLengthLabel.Name = "statusLengthLabel";
            this.statusLengthLabel.Size = new System.Drawing.Size(25, 13);
            this.statusLengthLabel.TabIndex = 2;
            this.statusLengthLabel.Text = "140";
            // 
            // statusTextBox
            // 
            this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTextBox.Location = new System.Drawing.Point(4, 6);
            this.statusTextBox.Multiline = true;
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.Size = new System.Drawing.Size(183, 35);
            this.statusTextBox.TabIndex = 0;
            this.statusTextBox.TextChanged += new System.EventHandler(this.statusTextBox_TextChanged);
            // 
            // loginPanel
            // 
            this.loginPanel.Controls.Add(this.panel1);
            this.loginPanel.Location = new System.Drawing.Point(-1,-1);
            this.loginPanel.Name = "loginPanel";
            this.loginPanel.Size = new System.Drawing.Size(231, 292);
            this.loginPanel.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::Veldeno.twittoo.Properties.Resources.BookmarksGradWithDock;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.buttonX6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.ClikedURL);
            this.panel1.Controls.Add(this.passwordTextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.usernameTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 292);
            this.panel1.TabIndex = 2;
            // 
            // buttonX6
            // 
            this.buttonX6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX6.Location = new System.Drawing.Point(123, 148);
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.Size = new System.Drawing.Size(75, 23);
            this.buttonX6.TabIndex = 10;
            this.buttonX6.Text = "Login";
            this.buttonX6.Click += new System.EventHandler(this.buttonX6_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(18, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(195, 24);
            this.label5.TabIndex = 9;
            this.label5.Text = "To automatically log in the future, set up your\r\nTwitter account in Element Browse" +
                "r preferences.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(59, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Socialize with Twitter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(57, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 21);
            this.label3.TabIndex = 7;
            this.label3.Text = "Tweet";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Veldeno.twittoo.Properties.Resources.Twitter_32x321;
            this.pictureBox1.Location = new System.Drawing.Point(14, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(37, 34);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // ClikedURL
            // 
            this.ClikedURL.AutoSize = true;
            this.ClikedURL.Location = new System.Drawing.Point(170, 276);
            this.ClikedURL.Name = "ClikedURL";
            this.ClikedURL.Size = new System.Drawing.Size(61, 15);
            this.ClikedURL.TabIndex = 5;
            this.ClikedURL.Text = "ClikedURL";
            this.ClikedURL.Visible = false;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passwordTextBox.Location = new System.Drawing.Point(98, 119);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(100, 23);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(28, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password:";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.usernameTextBox.Location = new System.Drawing.Point(98, 93);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(100, 23);
            this.usernameTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Username:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.buttonX5);
            this.panel2.Controls.Add(this.buttonX4);
            this.panel2.Controls.Add(this.buttonX3);
            this.panel2.Controls.Add(this.buttonX2);
            this.panel2.Controls.Add(this.buttonX1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(230, 29);
            this.panel2.TabIndex = 6;
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX5.Image = global::Veldeno.twittoo.Properties.Resources.friends;
            this.buttonX5.Location = new System.Drawing.Point(111, 6);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(22, 23);
            this.buttonX5.TabIndex = 5;
            this.buttonX5.Tooltip = "Friends";
            this.buttonX5.Click += new System.EventHandler(this.buttonX5_Click);
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX4.Image = global::Veldeno.twittoo.Properties.Resources.tweets;
            this.buttonX4.Location = new System.Drawing.Point(83, 6);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(22, 23);
            this.buttonX4.TabIndex = 4;
            this.buttonX4.Tooltip = "Re-Tweets";
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX3.Image = global::Veldeno.twittoo.Properties.Resources.directmessage;
            this.buttonX3.Location = new System.Drawing.Point(55, 6);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(22, 23);
            this.buttonX3.TabIndex = 3;
            this.buttonX3.Tooltip = "Direct messages";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX2.Image = global::Veldeno.twittoo.Properties.Resources.mentions;
            this.buttonX2.Location = new System.Drawing.Point(27, 6);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(22, 23);
            this.buttonX2.TabIndex = 2;
            this.buttonX2.Tooltip = "Mentions";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX1.Image = global::Veldeno.twittoo.Properties.Resources._1273133027_timeline_marker;
            this.buttonX1.Location = new System.Drawing.Point(5, 6);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(22, 23);
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Tooltip = "Timeline";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(-1, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(234, 10);
            this.panel3.TabIndex = 7;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loginPanel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tabsTabControl);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.panel2);
            this.Name = "MainForm";
            this.Size = new System.Drawing.Size(230, 291);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.tabsTabControl.ResumeLayout(false);
            this.directsTabPage.ResumeLayout(false);
            this.directsTabControl.ResumeLayout(false);
            this.retweetsTabPage.ResumeLayout(false);
            this.retweetsTabControl.ResumeLayout(false);
            this.friendsTabPage.ResumeLayout(false);
            this.friendsTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updatePictureBox)).EndInit();
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.loginPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
       
        #endregion
        public System.Windows.Forms.TabControl tabsTabControl;
        public System.Windows.Forms.TabPage timelineTabPage;
        public System.Windows.Forms.TabPage mentionsTabPage;
        public System.Windows.Forms.TabPage directsTabPage;
        public System.Windows.Forms.TabPage retweetsTabPage;
        public System.Windows.Forms.ToolStripProgressBar progressToolStripProgressBar;
        public System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
        public System.Windows.Forms.ToolTip tipToolTip;
        public System.Windows.Forms.Panel statusPanel;
        public System.Windows.Forms.PictureBox updatePictureBox;
        public System.Windows.Forms.TextBox statusTextBox;
        public System.Windows.Forms.Label statusLengthLabel;
        public System.Windows.Forms.TabPage friendsTabPage;
        public System.Windows.Forms.TabControl friendsTabControl;
        public System.Windows.Forms.TabPage friendsFollowersTabPage;
        public System.Windows.Forms.TabPage friendsFollowingTabPage;
        public System.Windows.Forms.TabControl directsTabControl;
        public System.Windows.Forms.TabPage directsReceivedTabPage;
        public System.Windows.Forms.TabPage directsSentTabPage;
        public System.Windows.Forms.TabControl retweetsTabControl;
        public System.Windows.Forms.TabPage retweetsToYouTabPage;
        public System.Windows.Forms.TabPage retweetsByYouTabPage;
        public System.Windows.Forms.TabPage retweetsOfYouTabPage;
        public System.Windows.Forms.ToolStripButton refreshToolStripButton;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.Panel loginPanel;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox passwordTextBox;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox usernameTextBox;
        public System.Windows.Forms.Label ClikedURL;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ButtonX buttonX6;
        private System.Windows.Forms.Panel panel3;
    }
}
