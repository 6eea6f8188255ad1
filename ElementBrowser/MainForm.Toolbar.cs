namespace ElementBrowser
{
	using System;
	using System.Drawing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;

	public partial class MainForm : Form
	{
		private void MainForm_Load(object sender, EventArgs e)
		{
			userNameItem.Text = System.Environment.UserName;
			if (Properties.Settings.Default.AccountName == "")
			{
				webKitBrowser1.Show();
			}
			else
			{
				this.userNameItem.Text = Properties.Settings.Default.AccountName;
			}
			if (System.IO.File.Exists("Widgets/BouncyClock.widget"))
			{
				this.widgetsList.Items.Add("Bouncy Clock");
			}
			if (System.IO.File.Exists("Widgets/Calculator.widget"))
			{
				this.widgetsList.Items.Add("Calculator");
			}
			if (System.IO.File.Exists("Widgets/FacebookMini.widget"))
			{
				this.widgetsList.Items.Add("FacebookMini");
			}
			if (System.IO.File.Exists("Widgets/GoogleTranslate.widget"))
			{
				this.widgetsList.Items.Add("GoogleTranslate");
			}
			if (System.IO.File.Exists("Widgets/Mahjong.widget"))
			{
				this.widgetsList.Items.Add("Mahjong");
			}
			if (System.IO.File.Exists("Widgets/Phong.widget"))
			{
				this.widgetsList.Items.Add("Phong");
			}
			if (System.IO.File.Exists("Widgets/SnakeDX.widget"))
			{
				this.widgetsList.Items.Add("SnakeDX");
			}
			if (System.IO.File.Exists("Widgets/VideoDownloader.widget"))
			{
				this.widgetsList.Items.Add("VideoDownloader");
			}
			if (System.IO.File.Exists("Widgets/VirtualiPod.widget"))
			{
				this.widgetsList.Items.Add("VirtualiPod");
			}
			if (System.IO.File.Exists("Widgets/WeatherReader.widget"))
			{
				this.widgetsList.Items.Add("WeatherReader");
			}
			var AutoUpdate1 = new AutoUpdate();
			try
			{
				systemMenu = SystemMenu.FromForm(this);
				systemMenu.AppendSeparator();
				systemMenu.AppendMenu(0x100, "New window");
				systemMenu.AppendMenu(0x101, "New private browsing window");
				systemMenu.AppendMenu(tweetMenuId, "Tweet");
			}
			catch (NoSystemMenuException ex)
			{
			}
			if (Properties.Settings.Default.ClassicTabs)
			{
				this.CreateWebKitClassicTabs();
			}
			this.classicTabsCheckBox.Checked = Properties.Settings.Default.ClassicTabs;
			if (!Properties.Settings.Default.Animations)
			{
				this.Pearl.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton1.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton2.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.btnReload.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton3.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton4.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton5.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolbarButton6.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton1.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton2.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton3.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton4.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton5.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton6.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton7.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton8.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton9.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton10.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton11.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton12.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton13.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.menuButton14.FadeEffect = false;
			}
			if (!Properties.Settings.Default.Animations)
			{
				this.panelButton1.FadeEffect = false;
			}
			if (!Properties.Settings.Default.Animations)
			{
				this.panelButton2.FadeEffect = false;
			}
			if (!Properties.Settings.Default.Animations)
			{
				this.panelButton3.FadeEffect = false;
			}
			EBApp.mainForm1.usernameTextBox.Text = Properties.Settings.Default.TwitterAccount;
			EBApp.mainForm1.passwordTextBox.Text = Preferences.Unprotect(Properties.Settings.Default.TwitterPW);
			EBApp.clientForm1.accountTextBox.Text = Properties.Settings.Default.MSNAccount;
			EBApp.clientForm1.passwordTextBox.Text = Preferences.Unprotect(Properties.Settings.Default.MSNPassword);
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			if (System.IO.File.Exists("extension_cooliris.esb") == true)
			{
				this.coolIrisItem.Visible = true;
			}
			if (Properties.Settings.Default.ThemingEnabled == true)
			{
				LoadTheme();
			}
			userPicture.Image = Image.FromFile("VirtualStore/UserPics/" + Properties.Settings.Default.UserPic);
			StartStoredParts();
		}

		private void Pearl_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				var old = Pearl.Image;
				Pearl.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/PearlHover2.png");
				// The theme's hover image is the button's own and is shown again on the next hover.
				if (old != Pearl.HoverImage)
				{
					old?.Dispose();
				}
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void Pearl_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				var old = Pearl.Image;
				Pearl.Image = Image.FromFile("VirtualStore/Themes/" + Properties.Settings.Default.Theme + "/PearlHover1.png");
				// The theme's hover image is the button's own and is shown again on the next hover.
				if (old != Pearl.HoverImage)
				{
					old?.Dispose();
				}
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void Pearl_Click(object sender, EventArgs e)
		{
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			try
			{
				MainForm Window = new MainForm();
				Window.Show();
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				var save = new DoYouAlwaysWantToSave();
				if (Properties.Settings.Default.NeverRemindMeAgainAboutRestore == "No")
				{
					save.ShowDialog();
				}
				Close();
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void aboutElementBrowserToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				var Window = new AboutBox();
				Window.ShowDialog();
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void btnBack_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnBack_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				WebKitToWinFormsInteropLib.browser.GoBack();
			}
			try
			{
				var source6 = webKitBrowser1.Visible;
				if (source6)
				{
					webKitBrowser1.GoBack();
				}
				else
				{
					var inst1 = webKitBrowser2.Visible;
					if (inst1)
					{
						webKitBrowser2.GoBack();
					}
					else
					{
						var inst2 = webKitBrowser3.Visible;
						if (inst2)
						{
							webKitBrowser3.GoBack();
						}
						else
						{
							var inst3 = webKitBrowser4.Visible;
							if (inst3)
							{
								webKitBrowser4.GoBack();
							}
							else
							{
								var inst5 = webKitBrowser5.Visible;
								if (inst5)
								{
									webKitBrowser5.GoBack();
								}
								else
								{
									var inst6 = webKitBrowser6.Visible;
									if (inst6)
									{
										webKitBrowser6.GoBack();
									}
									else
									{
										var inst7 = webKitBrowser7.Visible;
										if (inst7)
										{
											webKitBrowser7.GoBack();
										}
										else
										{
											var inst8 = webKitBrowser8.Visible;
											if (inst8)
											{
												webKitBrowser8.GoBack();
											}
											else
											{
												var inst9 = webKitBrowser9.Visible;
												if (inst9)
												{
													webKitBrowser9.GoBack();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (ieBrowser.Visible)
				{
					ieBrowser.GoBack();
				}
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void btnForward_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnForward_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnForward_Click(object sender, EventArgs e)
		{
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				WebKitToWinFormsInteropLib.browser.GoForward();
			}
			try
			{
				var source1 = webKitBrowser1.Visible;
				if (source1)
				{
					webKitBrowser1.GoForward();
				}
				else
				{
					var source2 = webKitBrowser2.Visible;
					if (source2)
					{
						webKitBrowser2.GoForward();
					}
					else
					{
						var source3 = webKitBrowser3.Visible;
						if (source3)
						{
							webKitBrowser3.GoForward();
						}
						else
						{
							var source4 = webKitBrowser4.Visible;
							if (source4)
							{
								webKitBrowser4.GoForward();
							}
							else
							{
								var source5 = webKitBrowser5.Visible;
								if (source5)
								{
									webKitBrowser5.GoForward();
								}
								else
								{
									var inst6 = webKitBrowser6.Visible;
									if (inst6)
									{
										webKitBrowser6.GoForward();
									}
									else
									{
										var inst7 = webKitBrowser7.Visible;
										if (inst7)
										{
											webKitBrowser7.GoForward();
										}
										else
										{
											var inst8 = webKitBrowser8.Visible;
											if (inst8)
											{
												webKitBrowser8.GoForward();
											}
											else
											{
												var inst9 = webKitBrowser9.Visible;
												if (inst9)
												{
													webKitBrowser9.GoForward();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (ieBrowser.Visible)
				{
					ieBrowser.GoForward();
				}
				hiddentrident.DocumentCompleted -= hiddentrident_NavigateComplete;
				hiddentrident.DocumentCompleted += hiddentrident_NavigateComplete;
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void btnReload_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnReload_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnReload_Click(object sender, EventArgs e)
		{
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				WebKitToWinFormsInteropLib.browser.Reload();
			}
			try
			{
				var source3 = webKitBrowser1.Visible;
				if (source3)
				{
					webKitBrowser1.Reload();
				}
				else
				{
					var inst1 = webKitBrowser2.Visible;
					if (inst1)
					{
						webKitBrowser2.Reload();
					}
					else
					{
						var inst2 = webKitBrowser3.Visible;
						if (inst2)
						{
							webKitBrowser3.Reload();
						}
						else
						{
							var inst3 = webKitBrowser4.Visible;
							if (inst3)
							{
								webKitBrowser4.Reload();
							}
							else
							{
								var inst4 = webKitBrowser5.Visible;
								if (inst4)
								{
									webKitBrowser5.Reload();
								}
								else
								{
									var inst5 = webKitBrowser6.Visible;
									if (inst5)
									{
										webKitBrowser6.Reload();
									}
									else
									{
										var inst6 = webKitBrowser7.Visible;
										if (inst6)
										{
											webKitBrowser7.Reload();
										}
										else
										{
											var inst7 = webKitBrowser8.Visible;
											if (inst7)
											{
												webKitBrowser8.Reload();
											}
											else
											{
												var inst8 = webKitBrowser9.Visible;
												if (inst8)
												{
													webKitBrowser9.Reload();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (ieBrowser.Visible)
				{
					ieBrowser.Refresh();
				}
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void cboURL2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (startPagePanel.Visible)
				{
					webKitBrowser1.Navigate(cboURL2.Text);
				}
				if (startPagePanel.Visible)
				{
					webKitBrowser1.Show();
				}
				if (startPagePanel.Visible)
				{
					startPagePanel.Hide();
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
				urlSuggestions.Hide();
				if (cboURL2.Text == "")
				{
					MessageBox.Show("Element Browser was unable to display the webpage. Please insure that the address you have entered is correct.", "Element Browser", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					cboURL2.Text = "about:blank";
				}
				var source3 = webKitBrowser1.Visible;
				if (source3)
				{
					webKitBrowser1.Navigate(cboURL2.Text);
				}
				else
				{
					var source4 = webKitBrowser2.Visible;
					if (source4)
					{
						webKitBrowser2.Navigate(cboURL2.Text);
					}
					else
					{
						var source5 = webKitBrowser3.Visible;
						if (source5)
						{
							webKitBrowser3.Navigate(cboURL2.Text);
						}
						else
						{
							var source6 = webKitBrowser4.Visible;
							if (source6)
							{
								webKitBrowser4.Navigate(cboURL2.Text);
							}
							else
							{
								var inst5 = webKitBrowser5.Visible;
								if (inst5)
								{
									webKitBrowser5.Navigate(cboURL2.Text);
								}
								else
								{
									var inst6 = webKitBrowser6.Visible;
									if (inst6)
									{
										webKitBrowser6.Navigate(cboURL2.Text);
									}
									else
									{
										var inst7 = webKitBrowser7.Visible;
										if (inst7)
										{
											webKitBrowser7.Navigate(cboURL2.Text);
										}
										else
										{
											var inst8 = webKitBrowser8.Visible;
											if (inst8)
											{
												webKitBrowser8.Navigate(cboURL2.Text);
											}
											else
											{
												var inst9 = webKitBrowser9.Visible;
												if (inst9)
												{
													webKitBrowser9.Navigate(cboURL2.Text);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				loadingIndicator.Show();
				btnReload.Image = Properties.Resources.stopEB5;
				btnReload.Tooltip = "Stop";
				if (this.ieBrowser.Visible)
				{
					this.ieBrowser.Navigate(cboURL2.Text);
				}
				this.navigationOverlay.Hide();
				if (Properties.Settings.Default.ClassicTabs)
				{
					WebKitToWinFormsInteropLib.browser.Navigate(cboURL2.Text);
				}
				if (cboURL2.Text == "ui://hub")
				{
					DoRecentVisist();
				}
				if (cboURL2.Text == "about:")
				{
					var AboutVersion1 = new ElementBrowserSpecialPages.AboutVersion();
					specialPagePanel.Controls.Add(AboutVersion1);
					AboutVersion1.Dock = DockStyle.Fill;
					AboutVersion1.BringToFront();
					AboutVersion1.Show();
					AboutVersion1.lblVersion.Text = AssemblyVersion;
					AboutVersion1.lblBuild.Text = Properties.Settings.Default.BetaBuildNumber;
					AboutVersion1.lblMilestone.Text = Properties.Settings.Default.BetaMilestone;
					AboutVersion1.UserAgent.Text = webKitBrowser1.UserAgent;
				}
				if (cboURL2.Text == "about:version")
				{
					var AboutVersion1 = new ElementBrowserSpecialPages.AboutVersion();
					specialPagePanel.Controls.Add(AboutVersion1);
					AboutVersion1.Dock = DockStyle.Fill;
					AboutVersion1.BringToFront();
					AboutVersion1.Show();
					AboutVersion1.lblVersion.Text = AssemblyVersion;
					AboutVersion1.lblBuild.Text = Properties.Settings.Default.BetaBuildNumber;
					AboutVersion1.lblMilestone.Text = Properties.Settings.Default.BetaMilestone;
					AboutVersion1.UserAgent.Text = webKitBrowser1.UserAgent;
				}
			}
		}

		public String AssemblyVersion
		{
			get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
		}

		private void navigateComplete2(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			startPagePanel.Hide();
			startPagePanel.SendToBack();
			visitedUrls.Items.Add(webKitBrowser1.Url.ToString());
			HideMainMenu();
			cboURL2.Text = webKitBrowser1.Url.ToString();
			Text = webKitBrowser1.DocumentTitle + " - Element Browser";
			if (webKitBrowser1.DocumentTitle == "ElementBrowser?Type?Script?UploadFile")
			{
				UploadAFileToElementOne();
			}
			if (webKitBrowser1.Visible)
			{
				cboURL2.Text = webKitBrowser1.Url.ToString();
			}
			else
			{
				if (webKitBrowser2.Visible)
				{
					cboURL2.Text = webKitBrowser2.Url.ToString();
				}
				else
				{
					if (webKitBrowser3.Visible)
					{
						cboURL2.Text = webKitBrowser3.Url.ToString();
					}
					else
					{
						if (webKitBrowser4.Visible)
						{
							cboURL2.Text = webKitBrowser4.Url.ToString();
						}
						else
						{
							if (webKitBrowser5.Visible)
							{
								cboURL2.Text = webKitBrowser5.Url.ToString();
							}
							else
							{
								if (webKitBrowser6.Visible)
								{
									cboURL2.Text = webKitBrowser6.Url.ToString();
								}
								else
								{
									if (webKitBrowser7.Visible)
									{
										cboURL2.Text = webKitBrowser7.Url.ToString();
									}
									else
									{
										if (webKitBrowser8.Visible)
										{
											cboURL2.Text = webKitBrowser8.Url.ToString();
										}
										else
										{
											if (webKitBrowser9.Visible)
											{
												cboURL2.Text = webKitBrowser9.Url.ToString();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			loadingOverlay.Hide();
			startPagePanel.Hide();
			if (Properties.Settings.Default.HighQualityTabs)
			{
				HighQualityScreenshots();
			}
			else
			{
				NormalScreenshots();
			}
			HideStatusBar();
			loadingIndicator.Hide();
			btnReload.Image = Properties.Resources.reload;
			btnReload.Tooltip = "Reload";
			if (cboURL2.Text.Contains("http://sdfs.uhfy99jd.mobi/ws/eBayISAPI.dll/"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.akkerwinde-hm.nl/online/Update/Secure/US/webscr.html?cmd=_login-run"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://singin.e3bay.com.wsdll.nm.ru/e3BayISAPI.dllSignIn_ru.html"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://89.213.64.121/ws/eBayISAPI.dll/"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://jempi.blackapplehost.com/login.php"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.freelakotabank.com/"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://home-pc.example/paypal.com"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.bis-onlineng.org/optus/index.htm"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://creator.zoho.com/tigerlion/rapidshare-premi"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://facebook.shared.logon.personalid-1ea4b7rnz"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.service-verfication-fr.com/paypal.fr/on"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://202.44.139.36/icons/up1.gif/signin.ebay.com"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://222.37.134.38/icons/small/ps1.gif/signin.eb"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://xred.awardspace.co.uk/_X5l28"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://newsletter.moneybookers.com/go/4UJ3WVQ-1UHIB4R-1UHE39P-OL2KA5.h"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://newsletter.moneybookers.com/go/4UJ6ZDS-1UHHK0D-1UH05F0-YYCRIR.h"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.pagetrucking.com/izbim/PaypalGotoLogin.srf=23/cgi-bin/websc"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://p-aypal.110mb.com/index.htm/"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://msuper28.blackapplehost.com/facebook for youtube/facebook.html"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://mexicosupra.com/test/1/index.html"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.thca.org.tw/tempimgs/_notes/compass.htm"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://adgdeco.com/components/com_jce/IBlogin.html"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://conceptresurseumane.ro/business/index.php?customerid=jane.doe"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://online.lloydstsb.co.uk.thinkvn.com/customer.php?ibc=customer.ib"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.register.com"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://www.mybank.alliance-leicester.co.uk.ff1ji.com/customerforms/ser"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://217.113.28.28/manual/ssl/.cgi-bin/webscr.php?cmd=_login-run"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://ontheoffensejobsearch.com/import/index.php"))
			{
				phishingWarning.Show();
			}
			if (cboURL2.Text.Contains("http://vendor.example/browser/start/cloak/"))
			{
				Text = "Element Browser (Encrypted Surfing)- " + webKitBrowser1.DocumentTitle;
			}
			var oldLock = lockIcon.Image;
			if (cboURL2.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				lockIcon.Image = Image.FromFile("VirtualStore/Secure/locked.png");
			}
			else
			{
				lockIcon.Image = Image.FromFile("VirtualStore/Secure/unlocked.png");
			}
			oldLock?.Dispose();
			if (cboURL2.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityIcon.Image = Properties.Resources.SecureConnection;
			}
			else
			{
				securityIcon.Image = Properties.Resources.UnSecureConnection;
			}
			if (cboURL2.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityDescription.Text = "This is a secure connection.";
			}
			else
			{
				securityDescription.Text = "This is a unsecure connection.";
			}
			if (cboURL2.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityLabel.Text = "Secure";
			}
			else
			{
				securityLabel.Text = "Unsecure";
			}
			if (cboURL2.Text.Contains("rss"))
			{
				rssButton.Visible = true;
			}
			else
			{
				rssButton.Visible = false;
			}
			if (Properties.Settings.Default.HistoryItem1 == "")
			{
				Properties.Settings.Default.HistoryItem1 = cboURL2.Text;
			}
			else
			{
				if (Properties.Settings.Default.HistoryItem2 == "")
				{
					Properties.Settings.Default.HistoryItem2 = cboURL2.Text;
				}
				else
				{
					if (Properties.Settings.Default.HistoryItem3 == "")
					{
						Properties.Settings.Default.HistoryItem3 = cboURL2.Text;
					}
					else
					{
						if (Properties.Settings.Default.HistoryItem4 == "")
						{
							Properties.Settings.Default.HistoryItem4 = cboURL2.Text;
						}
						else
						{
							if (Properties.Settings.Default.HistoryItem5 == "")
							{
								Properties.Settings.Default.HistoryItem5 = cboURL2.Text;
							}
							else
							{
								if (Properties.Settings.Default.HistoryItem6 == "")
								{
									Properties.Settings.Default.HistoryItem6 = cboURL2.Text;
								}
								else
								{
									if (Properties.Settings.Default.HistoryItem7 == "")
									{
										Properties.Settings.Default.HistoryItem7 = cboURL2.Text;
									}
									else
									{
										if (Properties.Settings.Default.HistoryItem8 == "")
										{
											Properties.Settings.Default.HistoryItem8 = cboURL2.Text;
										}
										else
										{
											if (Properties.Settings.Default.HistoryItem9 == "")
											{
												Properties.Settings.Default.HistoryItem9 = cboURL2.Text;
											}
											else
											{
												if (Properties.Settings.Default.HistoryItem10 == "")
												{
													Properties.Settings.Default.HistoryItem10 = cboURL2.Text;
												}
												else
												{
													if (Properties.Settings.Default.HistoryItem11 == "")
													{
														Properties.Settings.Default.HistoryItem11 = cboURL2.Text;
													}
													else
													{
														if (Properties.Settings.Default.HistoryItem12 == "")
														{
															Properties.Settings.Default.HistoryItem12 = cboURL2.Text;
														}
														else
														{
															if (Properties.Settings.Default.HistoryItem13 == "")
															{
																Properties.Settings.Default.HistoryItem13 = cboURL2.Text;
															}
															else
															{
																if (Properties.Settings.Default.HistoryItem14 == "")
																{
																	Properties.Settings.Default.HistoryItem14 = cboURL2.Text;
																}
																else
																{
																	if (Properties.Settings.Default.HistoryItem15 == "")
																	{
																		Properties.Settings.Default.HistoryItem15 = cboURL2.Text;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			Properties.Settings.Default.Save();
			historyList.Items.Add(cboURL2.Text);
			if (cboURL2.Text == "ui://hub")
			{
				DoRecentVisist();
			}
			if (webKitBrowser1.DocumentTitle == "CID54895304895808289380948967896879768968089182398217398271847875974875687687584745887574686")
			{
				OpenElementOne();
			}
			GetFavIco();
			if (cboURL2.Text == "file://loadfail.htm/")
			{
				cboURL2.Text = "ui://error";
			}
			urlSuggestions.Hide();
		}

		#region url parsers

		/// <summary>
		/// Extracts domain name with "www", "http", and ".com" cut off
		/// </summary>
		public static String ExtractDomain(string url)
		{
			if (isValidUrl(url))
			{
				string pattern = @"(?<ProtocolType>\w+):\/\/(?<DomainName>[\w.\-]+\/?)(?<RestOfUrl>.*)";
				System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern, (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant)));
				System.Text.RegularExpressions.Match m = re.Match(url);
				if ((m.Groups.Count > 1))
				{
					if (m.Groups[2].Value.StartsWith("www."))
					{
						var startIndex = m.Groups[2].Value.IndexOf(".", 0);
						String domain = m.Groups[2].Value.Substring(startIndex + 1);
						domain = domain.Substring(0, domain.IndexOf("."));
						return domain;
					}
					else
					{
						return m.Groups[2].Value.Substring(0, m.Groups[2].Value.IndexOf("."));
					}
				}
				else return url;
			}
			else
			{
				return "Invalid URL format";
			}

		}

		/// <summary>
		/// Determines if a string is a valid url
		/// </summary>
		public static bool isValidUrl(string url)
		{
			string Pattern = @"^(http|https|ftp)\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$";
			Regex Expression = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
			return Expression.IsMatch(url);
		}
		#endregion
		private void cboURL2_MouseEnter(object sender, EventArgs e)
		{

		}

		private void cboURL2_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnBookmark_MouseEnter(object sender, EventArgs e)
		{

		}

		private void btnBookmark_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnBookmark_Click(object sender, EventArgs e)
		{
			HideMainMenu();
			try
			{
				if (bookmarksPanel.Visible)
				{
					HideBookmarks();
				}
				else
				{
					ShowBookmarks();
				}
				sidebarTabs.SelectedTab = bookmarksTab;
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void webKitBrowser1_Enter(object sender, EventArgs e)
		{
		}

		private void btnGo_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnGo_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnGo_Click(object sender, EventArgs e)
		{
			try
			{
				if (startPagePanel.Visible)
				{
					webKitBrowser1.Navigate(cboURL2.Text);
				}
				if (startPagePanel.Visible)
				{
					webKitBrowser1.Show();
				}
				if (startPagePanel.Visible)
				{
					startPagePanel.Hide();
				}
				if (Properties.Settings.Default.ClassicTabs)
				{
					WebKitToWinFormsInteropLib.browser.Navigate(cboURL2.Text);
				}
				urlSuggestions.Hide();
				if (cboURL2.Text == "")
				{
					MessageBox.Show("Element Browser was unable to display the webpage. Please insure that the address you have entered is correct.", "Element Browser");
					cboURL2.Text = "about:blank";
				}
				var source0 = webKitBrowser1.Visible;
				if (source0)
				{
					webKitBrowser1.Navigate(cboURL2.Text);
				}
				else
				{
					var source1 = webKitBrowser2.Visible;
					if (source1)
					{
						webKitBrowser2.Navigate(cboURL2.Text);
					}
					else
					{
						var source2 = webKitBrowser3.Visible;
						if (source2)
						{
							webKitBrowser3.Navigate(cboURL2.Text);
						}
						else
						{
							var source3 = webKitBrowser4.Visible;
							if (source3)
							{
								webKitBrowser4.Navigate(cboURL2.Text);
							}
							else
							{
								var source4 = webKitBrowser5.Visible;
								if (source4)
								{
									webKitBrowser5.Navigate(cboURL2.Text);
								}
								else
								{
									var source5 = webKitBrowser6.Visible;
									if (source5)
									{
										webKitBrowser6.Navigate(cboURL2.Text);
									}
									else
									{
										var source6 = webKitBrowser7.Visible;
										if (source6)
										{
											webKitBrowser7.Navigate(cboURL2.Text);
										}
										else if (webKitBrowser8.Visible)
										{
											webKitBrowser8.Navigate(cboURL2.Text);
										}
										else if (webKitBrowser9.Visible)
										{
											webKitBrowser9.Navigate(cboURL2.Text);
										}
									}
								}
							}
						}
					}
				}
				btnReload.Image = Properties.Resources.stopEB5;
				btnReload.Tooltip = "Stop";
				if (this.ieBrowser.Visible)
				{
					this.ieBrowser.Navigate(cboURL2.Text);
				}
				this.navigationOverlay.Hide();
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		private void cacheManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				cboURL2.Text = "about:cache";
				webKitBrowser1.Navigate(cboURL2.Text);
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}
	}
}
