/*
 * Handles form load and the toolbar. Load fills the widget list from the files present, adds items
 * to the window's system menu, applies the animation and theme settings, fills in the stored
 * sign-in fields and finally calls StartStoredParts. Back, forward, reload and address entry act
 * on the selected classic tab when classic tabs are on, and also on the first visible of
 * Tab1Browser to Tab9Browser, then on CompatibilityBrowser if it is shown. navigateComplete2 runs
 * after a page finishes loading: it syncs the address bar and title, tests the address against a
 * fixed list of fragments, updates the security display, records history and fetches the favicon.
 * Most handlers catch any exception and show an ErrorReport dialog.
 */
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
			// The Windows user name is the default label, and a stored AccountName replaces it.
			// The first tab browser is shown here only when no account name is stored.
			userNameItem.Text = System.Environment.UserName;
			if (Properties.Settings.Default.AccountName == "")
			{
				Tab1Browser.Show();
			}
			else
			{
				this.userNameItem.Text = Properties.Settings.Default.AccountName;
			}
			// Each widget is listed only when its file exists under Widgets relative to the
			// working directory, so these checks fix the order of the list, not the folder.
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
				// Appends a separator and three items with ids 0x100, 0x101 and tweetMenuId. A
				// form without a system menu throws NoSystemMenuException, which is swallowed so
				// that load goes on.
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
			// The checkbox mirrors the setting after any classic tabs have been created.
			this.classicTabsCheckBox.Checked = Properties.Settings.Default.ClassicTabs;
			// With Animations off, every toolbar, menu and panel button below loses its fade
			// effect; with it on, each button keeps its designer value.
			if (!Properties.Settings.Default.Animations)
			{
				this.Pearl.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.backButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.forwardButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.StopRefreshButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.bookmarksButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.homeButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.newTabButton.FadeEffect = false;
			}
			
			if (!Properties.Settings.Default.Animations)
			{
				this.toolsButton.FadeEffect = false;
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
			// Stored credentials are copied into the shared EBApp.mainForm1 and EBApp.clientForm1
			// forms. Passwords go through Preferences.Unprotect first, while account names are
			// used as stored.
			EBApp.mainForm1.usernameTextBox.Text = Properties.Settings.Default.TwitterAccount;
			EBApp.mainForm1.passwordTextBox.Text = Preferences.Unprotect(Properties.Settings.Default.TwitterPW);
			EBApp.clientForm1.accountTextBox.Text = Properties.Settings.Default.MSNAccount;
			EBApp.clientForm1.passwordTextBox.Text = Preferences.Unprotect(Properties.Settings.Default.MSNPassword);
			// Blocks until a full collection and all pending finalizers have run, so this time
			// counts toward load.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			// The extension menu item appears only when its file is present in the working
			// directory.
			if (System.IO.File.Exists("extension_cooliris.esb") == true)
			{
				this.coolIrisItem.Visible = true;
			}
			// LoadTheme runs before the user picture is loaded and before the home page is opened
			// by StartStoredParts.
			if (Properties.Settings.Default.ThemingEnabled == true)
			{
				LoadTheme();
			}
			// UserPic names a file under VirtualStore/UserPics. A missing or unreadable file
			// throws out of the load handler, and StartStoredParts then does not run.
			userPicture.Image = Image.FromFile("VirtualStore/UserPics/" + Properties.Settings.Default.UserPic);
			// Runs last, after all the settings above have been applied.
			StartStoredParts();
		}

		/// <summary>
		/// Swaps in the theme's second Pearl image from VirtualStore/Themes/&lt;Theme&gt;. A
		/// missing theme file ends in the catch and shows an ErrorReport.
		/// </summary>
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

		/// <summary>
		/// Puts back the theme's first Pearl image when the pointer leaves; this is the counterpart
		/// of Pearl_MouseEnter.
		/// </summary>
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
				// Opens a separate MainForm that runs its own load handler, so it reads the same
				// stored settings and home page as this one.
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
				// The save prompt is shown only when the setting is exactly "No". Close runs
				// either way once the dialog returns.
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
			// Classic tabs and the nine WebKit browsers are handled separately. The selected
			// classic tab goes back first, outside the try, and then the first visible of
			// Tab1Browser to Tab9Browser goes back too.
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				selectedClassicTab.browser.GoBack();
			}
			try
			{
				// The nested checks stop at the first visible browser, in order 1 to 9. If none is
				// visible, none of them goes back.
				var source6 = Tab1Browser.Visible;
				if (source6)
				{
					Tab1Browser.GoBack();
				}
				else
				{
					var inst1 = Tab2Browser.Visible;
					if (inst1)
					{
						Tab2Browser.GoBack();
					}
					else
					{
						var inst2 = Tab3Browser.Visible;
						if (inst2)
						{
							Tab3Browser.GoBack();
						}
						else
						{
							var inst3 = Tab4Browser.Visible;
							if (inst3)
							{
								Tab4Browser.GoBack();
							}
							else
							{
								var inst5 = Tab5Browser.Visible;
								if (inst5)
								{
									Tab5Browser.GoBack();
								}
								else
								{
									var inst6 = Tab6Browser.Visible;
									if (inst6)
									{
										Tab6Browser.GoBack();
									}
									else
									{
										var inst7 = Tab7Browser.Visible;
										if (inst7)
										{
											Tab7Browser.GoBack();
										}
										else
										{
											var inst8 = Tab8Browser.Visible;
											if (inst8)
											{
												Tab8Browser.GoBack();
											}
											else
											{
												var inst9 = Tab9Browser.Visible;
												if (inst9)
												{
													Tab9Browser.GoBack();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Checked apart from the nine tabs, so the compatibility browser goes back
				// whenever it is visible.
				if (CompatibilityBrowser.Visible)
				{
					CompatibilityBrowser.GoBack();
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
			// Uses the same choice as btnBack_Click: the selected classic tab, the first visible
			// of the nine browsers, then CompatibilityBrowser if visible, each go forward.
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				selectedClassicTab.browser.GoForward();
			}
			try
			{
				var source1 = Tab1Browser.Visible;
				if (source1)
				{
					Tab1Browser.GoForward();
				}
				else
				{
					var source2 = Tab2Browser.Visible;
					if (source2)
					{
						Tab2Browser.GoForward();
					}
					else
					{
						var source3 = Tab3Browser.Visible;
						if (source3)
						{
							Tab3Browser.GoForward();
						}
						else
						{
							var source4 = Tab4Browser.Visible;
							if (source4)
							{
								Tab4Browser.GoForward();
							}
							else
							{
								var source5 = Tab5Browser.Visible;
								if (source5)
								{
									Tab5Browser.GoForward();
								}
								else
								{
									var inst6 = Tab6Browser.Visible;
									if (inst6)
									{
										Tab6Browser.GoForward();
									}
									else
									{
										var inst7 = Tab7Browser.Visible;
										if (inst7)
										{
											Tab7Browser.GoForward();
										}
										else
										{
											var inst8 = Tab8Browser.Visible;
											if (inst8)
											{
												Tab8Browser.GoForward();
											}
											else
											{
												var inst9 = Tab9Browser.Visible;
												if (inst9)
												{
													Tab9Browser.GoForward();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (CompatibilityBrowser.Visible)
				{
					CompatibilityBrowser.GoForward();
				}
				// Removing before adding leaves exactly one subscription of
				// hiddentrident_NavigateComplete however often this runs, because removing a
				// handler that is not attached does nothing.
				hiddentrident.DocumentCompleted -= hiddentrident_NavigateComplete;
				hiddentrident.DocumentCompleted += hiddentrident_NavigateComplete;
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void StopRefreshButton_MouseEnter(object sender, EventArgs e)
		{
		}

		private void StopRefreshButton_MouseLeave(object sender, EventArgs e)
		{
		}

		private void StopRefreshButton_Click(object sender, EventArgs e)
		{
			// Always reloads; the Stop image and tooltip set while a page loads do not change what
			// a click does here.
			HideMainMenu();
			if (Properties.Settings.Default.ClassicTabs)
			{
				selectedClassicTab.browser.Reload();
			}
			try
			{
				var source3 = Tab1Browser.Visible;
				if (source3)
				{
					Tab1Browser.Reload();
				}
				else
				{
					var inst1 = Tab2Browser.Visible;
					if (inst1)
					{
						Tab2Browser.Reload();
					}
					else
					{
						var inst2 = Tab3Browser.Visible;
						if (inst2)
						{
							Tab3Browser.Reload();
						}
						else
						{
							var inst3 = Tab4Browser.Visible;
							if (inst3)
							{
								Tab4Browser.Reload();
							}
							else
							{
								var inst4 = Tab5Browser.Visible;
								if (inst4)
								{
									Tab5Browser.Reload();
								}
								else
								{
									var inst5 = Tab6Browser.Visible;
									if (inst5)
									{
										Tab6Browser.Reload();
									}
									else
									{
										var inst6 = Tab7Browser.Visible;
										if (inst6)
										{
											Tab7Browser.Reload();
										}
										else
										{
											var inst7 = Tab8Browser.Visible;
											if (inst7)
											{
												Tab8Browser.Reload();
											}
											else
											{
												var inst8 = Tab9Browser.Visible;
												if (inst8)
												{
													Tab9Browser.Reload();
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (CompatibilityBrowser.Visible)
				{
					CompatibilityBrowser.Refresh();
				}
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}

		private void AddressBar_KeyDown(object sender, KeyEventArgs e)
		{
			// Only Return acts here; all other keys reach the text box unchanged.
			if (e.KeyCode == Keys.Return)
			{
				// Each check reads Visible again. The third check hides the start page, so all
				// three run in one press, and Tab1Browser is then visible for the choice below.
				if (startPagePanel.Visible)
				{
					Tab1Browser.Navigate(AddressBar.Text);
				}
				if (startPagePanel.Visible)
				{
					Tab1Browser.Show();
				}
				if (startPagePanel.Visible)
				{
					startPagePanel.Hide();
				}
				// Marking the key handled and suppressing it stops the text box from also
				// processing Return.
				e.Handled = true;
				e.SuppressKeyPress = true;
				urlSuggestions.Hide();
				// An empty address shows an error box and becomes about:blank, which is then
				// loaded like any other address.
				if (AddressBar.Text == "")
				{
					MessageBox.Show("Element Browser was unable to display the webpage. Please insure that the address you have entered is correct.", "Element Browser", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					AddressBar.Text = "about:blank";
				}
				// The first visible of Tab1Browser to Tab9Browser loads the address. When the
				// start page was open, Tab1Browser has just been shown and so receives it here.
				var source3 = Tab1Browser.Visible;
				if (source3)
				{
					Tab1Browser.Navigate(AddressBar.Text);
				}
				else
				{
					var source4 = Tab2Browser.Visible;
					if (source4)
					{
						Tab2Browser.Navigate(AddressBar.Text);
					}
					else
					{
						var source5 = Tab3Browser.Visible;
						if (source5)
						{
							Tab3Browser.Navigate(AddressBar.Text);
						}
						else
						{
							var source6 = Tab4Browser.Visible;
							if (source6)
							{
								Tab4Browser.Navigate(AddressBar.Text);
							}
							else
							{
								var inst5 = Tab5Browser.Visible;
								if (inst5)
								{
									Tab5Browser.Navigate(AddressBar.Text);
								}
								else
								{
									var inst6 = Tab6Browser.Visible;
									if (inst6)
									{
										Tab6Browser.Navigate(AddressBar.Text);
									}
									else
									{
										var inst7 = Tab7Browser.Visible;
										if (inst7)
										{
											Tab7Browser.Navigate(AddressBar.Text);
										}
										else
										{
											var inst8 = Tab8Browser.Visible;
											if (inst8)
											{
												Tab8Browser.Navigate(AddressBar.Text);
											}
											else
											{
												var inst9 = Tab9Browser.Visible;
												if (inst9)
												{
													Tab9Browser.Navigate(AddressBar.Text);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// The toolbar switches to its loading look, and navigateComplete2 turns it back to
				// Reload once the page is done.
				LoadingIndicator.Show();
				StopRefreshButton.Image = Properties.Resources.stopEB5;
				StopRefreshButton.Tooltip = "Stop";
				if (this.CompatibilityBrowser.Visible)
				{
					this.CompatibilityBrowser.Navigate(AddressBar.Text);
				}
				this.navigationOverlay.Hide();
				// The classic tab loads the address as well, whichever WebKit browser was chosen
				// above.
				if (Properties.Settings.Default.ClassicTabs)
				{
					selectedClassicTab.browser.Navigate(AddressBar.Text);
				}
				if (AddressBar.Text == "ui://hub")
				{
					DoRecentVisist();
				}
				// Both about: and about:version add a new AboutVersion control that fills
				// browserArea on every press. It shows the assembly version, the stored build and
				// milestone settings and the first tab's user agent.
				if (AddressBar.Text == "about:")
				{
					var AboutVersion1 = new ElementBrowserSpecialPages.AboutVersion();
					browserArea.Controls.Add(AboutVersion1);
					AboutVersion1.Dock = DockStyle.Fill;
					AboutVersion1.BringToFront();
					AboutVersion1.Show();
					AboutVersion1.lblVersion.Text = AssemblyVersion;
					AboutVersion1.lblBuild.Text = Properties.Settings.Default.BetaBuildNumber;
					AboutVersion1.lblMilestone.Text = Properties.Settings.Default.BetaMilestone;
					AboutVersion1.UserAgent.Text = Tab1Browser.UserAgent;
				}
				if (AddressBar.Text == "about:version")
				{
					var AboutVersion1 = new ElementBrowserSpecialPages.AboutVersion();
					browserArea.Controls.Add(AboutVersion1);
					AboutVersion1.Dock = DockStyle.Fill;
					AboutVersion1.BringToFront();
					AboutVersion1.Show();
					AboutVersion1.lblVersion.Text = AssemblyVersion;
					AboutVersion1.lblBuild.Text = Properties.Settings.Default.BetaBuildNumber;
					AboutVersion1.lblMilestone.Text = Properties.Settings.Default.BetaMilestone;
					AboutVersion1.UserAgent.Text = Tab1Browser.UserAgent;
				}
			}
		}

		public String AssemblyVersion
		{
			// Read from the running assembly and formatted as major.minor.build.revision.
			get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
		}

		/// <summary>
		/// Runs when a document finishes loading. It records the first tab's URL and title
		/// whichever tab is visible, and then points the address bar at the visible tab.
		/// </summary>
		private void navigateComplete2(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			startPagePanel.Hide();
			startPagePanel.SendToBack();
			// visitedUrls gets the first tab's address on every completed load, duplicates
			// included.
			visitedUrls.Items.Add(Tab1Browser.Url.ToString());
			HideMainMenu();
			AddressBar.Text = Tab1Browser.Url.ToString();
			Text = Tab1Browser.DocumentTitle + " - Element Browser";
			// A page titled with this exact marker makes the app ask for a file and upload it to
			// the first tab's own address.
			if (Tab1Browser.DocumentTitle == "ElementBrowser?Type?Script?UploadFile")
			{
				UploadAFileToElementOne();
			}
			// Overwrites the address set from Tab1Browser above with the URL of the first visible
			// tab, so the bar follows the tab on screen.
			if (Tab1Browser.Visible)
			{
				AddressBar.Text = Tab1Browser.Url.ToString();
			}
			else
			{
				if (Tab2Browser.Visible)
				{
					AddressBar.Text = Tab2Browser.Url.ToString();
				}
				else
				{
					if (Tab3Browser.Visible)
					{
						AddressBar.Text = Tab3Browser.Url.ToString();
					}
					else
					{
						if (Tab4Browser.Visible)
						{
							AddressBar.Text = Tab4Browser.Url.ToString();
						}
						else
						{
							if (Tab5Browser.Visible)
							{
								AddressBar.Text = Tab5Browser.Url.ToString();
							}
							else
							{
								if (Tab6Browser.Visible)
								{
									AddressBar.Text = Tab6Browser.Url.ToString();
								}
								else
								{
									if (Tab7Browser.Visible)
									{
										AddressBar.Text = Tab7Browser.Url.ToString();
									}
									else
									{
										if (Tab8Browser.Visible)
										{
											AddressBar.Text = Tab8Browser.Url.ToString();
										}
										else
										{
											if (Tab9Browser.Visible)
											{
												AddressBar.Text = Tab9Browser.Url.ToString();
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
			// Exactly one of the two screenshot routines runs for each completed load, chosen by
			// HighQualityTabs.
			if (Properties.Settings.Default.HighQualityTabs)
			{
				HighQualityScreenshots();
			}
			else
			{
				NormalScreenshots();
			}
			HideStatusBar();
			LoadingIndicator.Hide();
			// Returns to the idle look that AddressBar_KeyDown and btnGo_Click had replaced with
			// Stop.
			StopRefreshButton.Image = Properties.Resources.reload;
			StopRefreshButton.Tooltip = "Reload";
			// Each entry is a case-sensitive substring test against the whole address. Any match
			// shows phishingWarning, and nothing in this method hides it again, so it stays shown
			// after a later page loads.
			if (AddressBar.Text.Contains("http://sdfs.uhfy99jd.mobi/ws/eBayISAPI.dll/"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.akkerwinde-hm.nl/online/Update/Secure/US/webscr.html?cmd=_login-run"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://singin.e3bay.com.wsdll.nm.ru/e3BayISAPI.dllSignIn_ru.html"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://89.213.64.121/ws/eBayISAPI.dll/"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://jempi.blackapplehost.com/login.php"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.freelakotabank.com/"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://home-pc.example/paypal.com"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.bis-onlineng.org/optus/index.htm"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://creator.zoho.com/tigerlion/rapidshare-premi"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://facebook.shared.logon.personalid-1ea4b7rnz"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.service-verfication-fr.com/paypal.fr/on"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://202.44.139.36/icons/up1.gif/signin.ebay.com"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://222.37.134.38/icons/small/ps1.gif/signin.eb"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://xred.awardspace.co.uk/_X5l28"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://newsletter.moneybookers.com/go/4UJ3WVQ-1UHIB4R-1UHE39P-OL2KA5.h"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://newsletter.moneybookers.com/go/4UJ6ZDS-1UHHK0D-1UH05F0-YYCRIR.h"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.pagetrucking.com/izbim/PaypalGotoLogin.srf=23/cgi-bin/websc"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://p-aypal.110mb.com/index.htm/"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://msuper28.blackapplehost.com/facebook for youtube/facebook.html"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://mexicosupra.com/test/1/index.html"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.thca.org.tw/tempimgs/_notes/compass.htm"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://adgdeco.com/components/com_jce/IBlogin.html"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://conceptresurseumane.ro/business/index.php?customerid=jane.doe"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://online.lloydstsb.co.uk.thinkvn.com/customer.php?ibc=customer.ib"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.register.com"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://www.mybank.alliance-leicester.co.uk.ff1ji.com/customerforms/ser"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://217.113.28.28/manual/ssl/.cgi-bin/webscr.php?cmd=_login-run"))
			{
				phishingWarning.Show();
			}
			if (AddressBar.Text.Contains("http://ontheoffensejobsearch.com/import/index.php"))
			{
				phishingWarning.Show();
			}
			// An address containing this fragment replaces the window title set earlier with the
			// encrypted-surfing form.
			if (AddressBar.Text.Contains("http://vendor.example/browser/start/cloak/"))
			{
				Text = "Element Browser (Encrypted Surfing)- " + Tab1Browser.DocumentTitle;
			}
			// The old lock image is disposed only after the new one is assigned, so the control
			// never shows a disposed image. Image.FromFile keeps its file open until the image is
			// disposed.
			var oldLock = lockIcon.Image;
			if (AddressBar.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				lockIcon.Image = Image.FromFile("VirtualStore/Secure/locked.png");
			}
			else
			{
				lockIcon.Image = Image.FromFile("VirtualStore/Secure/unlocked.png");
			}
			oldLock?.Dispose();
			if (AddressBar.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityIcon.Image = Properties.Resources.SecureConnection;
			}
			else
			{
				securityIcon.Image = Properties.Resources.UnSecureConnection;
			}
			if (AddressBar.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityDescription.Text = "This is a secure connection.";
			}
			else
			{
				securityDescription.Text = "This is a unsecure connection.";
			}
			if (AddressBar.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				securityLabel.Text = "Secure";
			}
			else
			{
				securityLabel.Text = "Unsecure";
			}
			// The RSS button shows when "rss" appears anywhere in the address, compared
			// case-sensitively.
			if (AddressBar.Text.Contains("rss"))
			{
				rssButton.Visible = true;
			}
			else
			{
				rssButton.Visible = false;
			}
			// The address goes into the first empty slot among HistoryItem1 to HistoryItem15. For
			// example, with slots 1 to 3 filled it lands in HistoryItem4, and once all fifteen are
			// filled it is not stored.
			if (Properties.Settings.Default.HistoryItem1 == "")
			{
				Properties.Settings.Default.HistoryItem1 = AddressBar.Text;
			}
			else
			{
				if (Properties.Settings.Default.HistoryItem2 == "")
				{
					Properties.Settings.Default.HistoryItem2 = AddressBar.Text;
				}
				else
				{
					if (Properties.Settings.Default.HistoryItem3 == "")
					{
						Properties.Settings.Default.HistoryItem3 = AddressBar.Text;
					}
					else
					{
						if (Properties.Settings.Default.HistoryItem4 == "")
						{
							Properties.Settings.Default.HistoryItem4 = AddressBar.Text;
						}
						else
						{
							if (Properties.Settings.Default.HistoryItem5 == "")
							{
								Properties.Settings.Default.HistoryItem5 = AddressBar.Text;
							}
							else
							{
								if (Properties.Settings.Default.HistoryItem6 == "")
								{
									Properties.Settings.Default.HistoryItem6 = AddressBar.Text;
								}
								else
								{
									if (Properties.Settings.Default.HistoryItem7 == "")
									{
										Properties.Settings.Default.HistoryItem7 = AddressBar.Text;
									}
									else
									{
										if (Properties.Settings.Default.HistoryItem8 == "")
										{
											Properties.Settings.Default.HistoryItem8 = AddressBar.Text;
										}
										else
										{
											if (Properties.Settings.Default.HistoryItem9 == "")
											{
												Properties.Settings.Default.HistoryItem9 = AddressBar.Text;
											}
											else
											{
												if (Properties.Settings.Default.HistoryItem10 == "")
												{
													Properties.Settings.Default.HistoryItem10 = AddressBar.Text;
												}
												else
												{
													if (Properties.Settings.Default.HistoryItem11 == "")
													{
														Properties.Settings.Default.HistoryItem11 = AddressBar.Text;
													}
													else
													{
														if (Properties.Settings.Default.HistoryItem12 == "")
														{
															Properties.Settings.Default.HistoryItem12 = AddressBar.Text;
														}
														else
														{
															if (Properties.Settings.Default.HistoryItem13 == "")
															{
																Properties.Settings.Default.HistoryItem13 = AddressBar.Text;
															}
															else
															{
																if (Properties.Settings.Default.HistoryItem14 == "")
																{
																	Properties.Settings.Default.HistoryItem14 = AddressBar.Text;
																}
																else
																{
																	if (Properties.Settings.Default.HistoryItem15 == "")
																	{
																		Properties.Settings.Default.HistoryItem15 = AddressBar.Text;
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
			// Saves the history slot together with any other settings changed since the last save.
			Properties.Settings.Default.Save();
			// historyList gets every completed address, duplicates included, even when all fifteen
			// slots are full.
			historyList.Items.Add(AddressBar.Text);
			if (AddressBar.Text == "ui://hub")
			{
				DoRecentVisist();
			}
			// A document with this fixed title calls OpenElementOne; any other title skips it.
			if (Tab1Browser.DocumentTitle == "CID54895304895808289380948967896879768968089182398217398271847875974875687687584745887574686")
			{
				OpenElementOne();
			}
			// The favicon request starts after the address bar holds the visible tab's URL, so the
			// icon comes from that tab's host.
			GetFavIco();
			if (AddressBar.Text == "file://loadfail.htm/")
			{
				AddressBar.Text = "ui://error";
			}
			urlSuggestions.Hide();
		}

		#region url parsers

		/// <summary>
		/// Extracts domain name with "www", "http", and ".com" cut off
		/// </summary>
		public static String ExtractDomain(string url)
		{
			// Input that fails isValidUrl returns the text "Invalid URL format" instead of
			// throwing, so a caller has to compare against it.
			if (isValidUrl(url))
			{
				// DomainName takes the host plus an optional slash, and RestOfUrl takes everything
				// after it.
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
		private void AddressBar_MouseEnter(object sender, EventArgs e)
		{

		}

		private void AddressBar_MouseLeave(object sender, EventArgs e)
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
				// The button toggles the bookmarks panel and, in both cases, selects the sidebar's
				// bookmarks tab.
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

		private void Tab1Browser_Enter(object sender, EventArgs e)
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
				// Handles the start page as AddressBar_KeyDown does: the third check hides the
				// panel, so Tab1Browser is visible for the choice below.
				if (startPagePanel.Visible)
				{
					Tab1Browser.Navigate(AddressBar.Text);
				}
				if (startPagePanel.Visible)
				{
					Tab1Browser.Show();
				}
				if (startPagePanel.Visible)
				{
					startPagePanel.Hide();
				}
				// Unlike AddressBar_KeyDown, the classic tab gets the address before the
				// empty-address check, and the loading indicator is not shown here.
				if (Properties.Settings.Default.ClassicTabs)
				{
					selectedClassicTab.browser.Navigate(AddressBar.Text);
				}
				urlSuggestions.Hide();
				if (AddressBar.Text == "")
				{
					MessageBox.Show("Element Browser was unable to display the webpage. Please insure that the address you have entered is correct.", "Element Browser");
					AddressBar.Text = "about:blank";
				}
				var source0 = Tab1Browser.Visible;
				if (source0)
				{
					Tab1Browser.Navigate(AddressBar.Text);
				}
				else
				{
					var source1 = Tab2Browser.Visible;
					if (source1)
					{
						Tab2Browser.Navigate(AddressBar.Text);
					}
					else
					{
						var source2 = Tab3Browser.Visible;
						if (source2)
						{
							Tab3Browser.Navigate(AddressBar.Text);
						}
						else
						{
							var source3 = Tab4Browser.Visible;
							if (source3)
							{
								Tab4Browser.Navigate(AddressBar.Text);
							}
							else
							{
								var source4 = Tab5Browser.Visible;
								if (source4)
								{
									Tab5Browser.Navigate(AddressBar.Text);
								}
								else
								{
									var source5 = Tab6Browser.Visible;
									if (source5)
									{
										Tab6Browser.Navigate(AddressBar.Text);
									}
									else
									{
										var source6 = Tab7Browser.Visible;
										if (source6)
										{
											Tab7Browser.Navigate(AddressBar.Text);
										}
										else if (Tab8Browser.Visible)
										{
											Tab8Browser.Navigate(AddressBar.Text);
										}
										else if (Tab9Browser.Visible)
										{
											Tab9Browser.Navigate(AddressBar.Text);
										}
									}
								}
							}
						}
					}
				}
				StopRefreshButton.Image = Properties.Resources.stopEB5;
				StopRefreshButton.Tooltip = "Stop";
				if (this.CompatibilityBrowser.Visible)
				{
					this.CompatibilityBrowser.Navigate(AddressBar.Text);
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
				// The cache page always loads in the first tab, whichever tab is visible.
				AddressBar.Text = "about:cache";
				Tab1Browser.Navigate(AddressBar.Text);
			}
			catch
			{
				var f = new ErrorReport();
				f.ShowDialog();
			}
		}
	}
}
