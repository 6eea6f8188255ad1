/*
 * Lets the user pick a folder, then walks its whole tree on a background thread and deletes .exe
 * files whose size equals filesize (81920 bytes by default). A file qualifies if its name starts
 * with its own folder's name or matches a pattern in killfiles. The click handler sets path and
 * filescleared before the thread starts, and the scan thread reads them and also reads filesize
 * and killfiles. Every change the scan makes to the controls goes through updatecontrols. The log
 * can be saved as plain text or cleared between scans.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Threading;



namespace Kill_Brontok
{
	public class ScanForMalware : Form
	{
		private System.Windows.Forms.Button startButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.RichTextBox logBox;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// File name patterns, checked in every scanned folder besides the folder-name pattern;
		/// entries are strings and are cast back in removeVirus.
		/// </summary>
		ArrayList killfiles ;
		Thread t;
		long filescleared ;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button stopButton;
		String path;
		private System.Windows.Forms.Button clearLogButton;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label statuslabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label AntiVirusName;
		private System.Windows.Forms.Label AntiVirusBrand;
		private System.Windows.Forms.LinkLabel AntiVirusLink;
		private System.Windows.Forms.Panel AntiVirusAD;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Exact byte length a file must have to be deleted; fileattrbutton_Click replaces it with
		/// the length of a chosen file.
		/// </summary>
		private long filesize = 81920;
		public ScanForMalware()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			killfiles = new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A scan still running when the window goes (Cancel or close) is stopped, as it
				// may no longer report to the window.
				if(t != null && t.IsAlive)
					t.Abort();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanForMalware));
			this.startButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.logBox = new System.Windows.Forms.RichTextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.clearLogButton = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.statuslabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.AntiVirusName = new System.Windows.Forms.Label();
			this.AntiVirusBrand = new System.Windows.Forms.Label();
			this.AntiVirusLink = new System.Windows.Forms.LinkLabel();
			this.AntiVirusAD = new System.Windows.Forms.Panel();
			this.AntiVirusAD.SuspendLayout();
			this.SuspendLayout();
			// 
			// startButton
			// 
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Location = new System.Drawing.Point(401, 76);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(164, 31);
			this.startButton.TabIndex = 0;
			this.startButton.Text = "Scan and remove";
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// logBox
			// 
			this.logBox.BackColor = System.Drawing.Color.White;
			this.logBox.Location = new System.Drawing.Point(12, 124);
			this.logBox.Name = "logBox";
			this.logBox.ReadOnly = true;
			this.logBox.Size = new System.Drawing.Size(552, 90);
			this.logBox.TabIndex = 1;
			this.logBox.Text = "";
			// 
			// saveButton
			// 
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(12, 309);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(102, 29);
			this.saveButton.TabIndex = 5;
			this.saveButton.Text = "Save Log";
			this.saveButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// stopButton
			// 
			this.stopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.stopButton.Location = new System.Drawing.Point(472, 309);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(93, 29);
			this.stopButton.TabIndex = 8;
			this.stopButton.Text = "Cancel";
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// clearLogButton
			// 
			this.clearLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.clearLogButton.Location = new System.Drawing.Point(120, 309);
			this.clearLogButton.Name = "clearLogButton";
			this.clearLogButton.Size = new System.Drawing.Size(96, 29);
			this.clearLogButton.TabIndex = 9;
			this.clearLogButton.Text = "Clear Log";
			this.clearLogButton.Click += new System.EventHandler(this.clearLogButton_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 233);
			this.progressBar1.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(552, 23);
			this.progressBar1.TabIndex = 10;
			// 
			// statuslabel
			// 
			this.statuslabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statuslabel.Location = new System.Drawing.Point(12, 269);
			this.statuslabel.Name = "statuslabel";
			this.statuslabel.Size = new System.Drawing.Size(551, 18);
			this.statuslabel.TabIndex = 11;
			this.statuslabel.Text = "Scan not started";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(13, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(341, 20);
			this.label2.TabIndex = 25;
			this.label2.Text = "Scan for and remove malware from this computer.";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(14, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(498, 30);
			this.label4.TabIndex = 27;
			this.label4.Text = "Element Browser scans for malware only, and does not scan for rootkits or viruses" +
    ". Please also\r\ninstall an antivirus solution to insure the maximum protection o" +
    "f your computer.";
			// 
			// AntiVirusName
			// 
			this.AntiVirusName.AutoSize = true;
			this.AntiVirusName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AntiVirusName.Location = new System.Drawing.Point(3, 8);
			this.AntiVirusName.Name = "label1";
			this.AntiVirusName.Size = new System.Drawing.Size(41, 15);
			this.AntiVirusName.TabIndex = 28;
			this.AntiVirusName.Text = "Offer:";
			// 
			// AntiVirusBrand
			// 
			this.AntiVirusBrand.AutoSize = true;
			this.AntiVirusBrand.Location = new System.Drawing.Point(3, 24);
			this.AntiVirusBrand.Name = "AntiVirusBrand";
			this.AntiVirusBrand.Size = new System.Drawing.Size(499, 15);
			this.AntiVirusBrand.TabIndex = 29;
			this.AntiVirusBrand.Text = "We recommend downloading Element TotalProtect to protect your computer against vi" +
    "ruses.";
			// 
			// AntiVirusLink
			// 
			this.AntiVirusLink.AutoSize = true;
			this.AntiVirusLink.Location = new System.Drawing.Point(3, 43);
			this.AntiVirusLink.Name = "AntiVirusLink";
			this.AntiVirusLink.Size = new System.Drawing.Size(82, 15);
			this.AntiVirusLink.TabIndex = 30;
			this.AntiVirusLink.TabStop = true;
			this.AntiVirusLink.Text = "Find out more";
			this.AntiVirusLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AntiVirusLink_LinkClicked);
			// 
			// AntiVirusAD
			// 
			this.AntiVirusAD.Controls.Add(this.AntiVirusName);
			this.AntiVirusAD.Controls.Add(this.AntiVirusLink);
			this.AntiVirusAD.Controls.Add(this.AntiVirusBrand);
			this.AntiVirusAD.Location = new System.Drawing.Point(12, 344);
			this.AntiVirusAD.Name = "AntiVirusAD";
			this.AntiVirusAD.Size = new System.Drawing.Size(551, 68);
			this.AntiVirusAD.TabIndex = 31;
			this.AntiVirusAD.Visible = false;
			// 
			// ScanForMalware
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(579, 415);
			this.Controls.Add(this.AntiVirusAD);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.statuslabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.clearLogButton);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.logBox);
			this.Controls.Add(this.startButton);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanForMalware";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remove malware from computer";
			this.Load += new System.EventHandler(this.KillBrontok_Load);
			this.AntiVirusAD.ResumeLayout(false);
			this.AntiVirusAD.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new ScanForMalware());
		}

		private void startButton_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = folderBrowserDialog1.ShowDialog();
			if(dr==DialogResult.Cancel)
				return;
			filescleared =0;
			// The scan's start is logged as a UTC timestamp, so runs appended to the same log stay
			// apart.
			logBox.Text = logBox.Text + "\n" + DateTime.Now.ToUniversalTime();
			path = folderBrowserDialog1.SelectedPath;
			// Disables Start and Save and enables Cancel until the thread's final Invoke turns
			// them back.
			changestatus(false);
			// The scan runs on its own thread, so the window stays live and Cancel can be clicked;
			// the end is shown on the window's thread once the scan is done.
			t = new Thread(new ThreadStart(delegate {
				startprocess();
				Invoke(new MethodInvoker(delegate {
					progressBar1.Value = 100;
					changestatus(true);
					statuslabel.Text = "Scan complete";
					MessageBox.Show(" " + filescleared + " files cleaned", "Done");
				}));
			}));
			t.Start();
		}
		//this function starts the thread function
		private void startprocess()
		{
			searchfolder(path);
		}
		// Runs a change of the controls on the window's thread, as the scan runs on its own.
		private void updatecontrols(MethodInvoker update)
		{
			if(InvokeRequired)
				Invoke(update);
			else
				update();
		}
		private void changestatus(Boolean b)
		{
			startButton.Enabled = b;

			saveButton.Enabled = b;
			stopButton.Enabled = !b;
			
		}
		
		private void searchfolder(String path)
		{
			updatecontrols(delegate {
			// Each visited folder adds 5, so the bar fills after 20 folders; the next folder
			// restarts it at 0 and then 5, giving a cycling indicator rather than a real
			// percentage.
			if(progressBar1.Value ==100)
				progressBar1.Value=0;
			
			progressBar1.Increment(5);
			});
			// Any failure, such as a folder that can't be listed, ends only this folder's branch;
			// sibling folders are handled by their own calls and their own catch.
			try
			{	
				String[] dirs = Directory.GetDirectories(path);
				updatecontrols(delegate {
				Update();
				statuslabel.Text = "Cleaning " + path;
				});
				for(int i=0; i<dirs.Length; i++)
				{
					searchfolder(dirs[i]);
					
				}
				// Subfolders are cleaned before their parent. A drive root such as C:\ is never
				// cleaned itself, since its Path.GetFileName would be empty.
				if(!Path.GetPathRoot(path).Equals(path))
					removeVirus(path);
					
			}
			catch{}




		}

		private void removeVirus(String path)
		{


			// For D:\Docs this gives "Docs", so the pattern below is "Docs*.exe" and matches
			// Docs.exe or Docs 2.exe in that folder only.
			String foldername = Path.GetFileName(path);

			String[] exefiles = Directory.GetFiles(path , foldername + "*.exe");
			int i = 0;
			FileInfo fi;
			// A failed delete is logged and the loop goes on with the remaining files of this
			// folder.
			for(i=0; i<exefiles.Length; i++)
			{	
				try
				{
					fi = new FileInfo(exefiles[i]);
									
					if(fi.Length == filesize)
					{
						File.Delete(exefiles[i]);
						// Invoke waits for the delegate to run, so exefiles[i] is read before the
						// loop moves i on.
						updatecontrols(delegate { logBox.Text = logBox.Text + "\n" + exefiles[i] + " deleted "; });
						filescleared++;
					}
				}
				catch
				{
							
					updatecontrols(delegate { logBox.Text = logBox.Text + "\n" + "The file " + exefiles[i] + " cannot be deleted"; });

			
				}
			}
			
			String filename;
			foreach(Object file in killfiles)
			{	
				filename = (String)file;
				// Each entry is used as a search pattern, so it may hold wildcards; the same size
				// check applies.
				exefiles = Directory.GetFiles( path,filename);
				for(i=0; i<exefiles.Length; i++)
				{
					try
					{
						fi = new FileInfo(exefiles[i]);
								
						if(fi.Length == filesize)
						{
						File.Delete(exefiles[i]);
						updatecontrols(delegate { logBox.Text = logBox.Text + "\n" + exefiles[i] + " deleted"; });
						filescleared++;
						}

				
					}
					catch
					{
				
						updatecontrols(delegate { logBox.Text = logBox.Text + "\n" + "The file " + exefiles[i] + " cannot be deleted"; });
					}
				}
			}
		}

		private void killfilesoption_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = openFileDialog1.ShowDialog();
			if(dr == DialogResult.Cancel)
				return;

			// Only the name is kept, not its folder, so the scan looks for that name in every
			// folder it visits.
			killfiles.Add(Path.GetFileName(openFileDialog1.FileName));



			
		}

		private void fileattrbutton_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = openFileDialog1.ShowDialog();
			if(dr == DialogResult.Cancel)
				return;

			FileInfo fi = new FileInfo(openFileDialog1.FileName);
			filesize = fi.Length;

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			// Offered only as the default name; the user can change it in the dialog.
			sfd.FileName = "Element Browser malware scan result.log";
			DialogResult dr = sfd.ShowDialog();
			if(dr == DialogResult.Cancel)
				return;
			
			logBox.SaveFile(sfd.FileName, RichTextBoxStreamType.PlainText);



		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void stopButton_Click(object sender, System.EventArgs e)
		{
			// Closing the form leads to Dispose, which stops a running scan.
			this.Close();


		}

		private void clearLogButton_Click(object sender, System.EventArgs e)
		{
		logBox.Text = "";

		}

		private void fileattrbutton_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void KillBrontok_Load(object sender, System.EventArgs e)
		{
			// The panel is shown only when the setting is on, but its text is set either way.
			if (ElementBrowser.Properties.Settings.Default.AntiVirusADEnable)
			AntiVirusAD.Show();
			AntiVirusBrand.Text = "We recommend downloading " + ElementBrowser.Properties.Settings.Default.AntiVirusAD + " to protect your computer against viruses.";
		}

		private void AntiVirusLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(ElementBrowser.Properties.Settings.Default.AntiVirusURL);
		}
	}
}
