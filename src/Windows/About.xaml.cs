/*
 * Code-behind for the About window. The constructor fills the version, build and environment
 * fields from AppInfo, collapses the four detail group boxes and logs the opening. Each group box
 * has a Hide method and a click handler that switches between its hidden and shown states,
 * swapping the header and tooltip resources. A scroll handler shrinks the large header icon as the
 * content scrolls, then swaps in a small top icon. The description starts as resource text; in the
 * Ru localization it can be replaced by a randomly built Russian sentence, and ResetDiscription
 * brings the resource text back.
 */
namespace GalviVik.Windows {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Input;

    using GalviVik.Appearance.InterfaceAdditions;


	public partial class About : Window {
		public About(){
			this.InitializeComponent();
			// Must run after InitializeComponent, because it writes to AboutText and looks up a
			// window resource; the flag starts false, so this always loads the resource text.
			this.ResetDiscription();

			this.FullVersionTB.Text = AppInfo.CurrentInfo.FullVersion;
			this.ShortVersionTB.Value = AppInfo.CurrentInfo.ShortVersion;
            this.VersionTypeTB.Value = AppInfo.CurrentInfo.VersionTypeDescription;
			this.BuildNumberTB.Value = AppInfo.CurrentInfo.BuildNumberDescription;
			this.DatePublishedTB.Value = AppInfo.CurrentInfo.DatePublished;

			this.FullBuildTB.Text = AppInfo.CurrentInfo.FullBuild;
			// These fields use +=, so the value is appended to whatever the control already holds.
			// The OS and DebugType lines build "code (name)" in two steps; for example, "R"
			// becomes "R (Release)".
			this.BitnessTB.Value += AppInfo.Bitness;
            this.OSTB.Value += AppInfo.OS + " (";
            this.OSTB.Value += AppInfo.OS switch{
                "WinNT" => "Windows NT)",
                "Win" => "Windows)",
                _ => "Unknown)"
            };
			this.OSVersionsTB.Value += AppInfo.OSVersions + "(NT Vs: 6-10+)";
            this.DebugTypeTB.Value += AppInfo.DebugType + " (";
            this.DebugTypeTB.Value += AppInfo.DebugType switch{
                "R" => "Release)",
                "D" => "Debug)",
                _ => "Unknown)"
            };
            this.LanguageVerisonTB.Value += AppInfo.LanguageVerison;
            this.PlatformTB.Value += AppInfo.Platform;

            // Start all four detail groups collapsed, which also sets their "see details"
            // tooltips, so the first click on each toggle shows its group.
            this.HideVersionInfoGB();
            this.HideBuildInfoGB();
            this.HideDevInfoGB();
            this.HideLinksContactsGB();

            this.DevYears_Author.Text += $"{AppInfo.Current.Published_Year} | dalretix";

            Log.TryAddMessage(WindowMenager.Name.About, Lang__LogMessageType.Opening);
		}


		private void Window_Closed(object sender, EventArgs e) {
			// Drops the reference WindowMenager holds to this window once it has closed.
			WindowMenager.About = null;
			
			Log.TryAddMessage(WindowMenager.Name.About, Lang__LogMessageType.Closing);
		}
		
		/// <summary>
		/// Static, so every About instance shares the state saved by Window_Minimize and restored
		/// in Window_Activated.
		/// </summary>
		private static WindowState BeforeMinimized;
		/// <summary>
		/// DragMove blocks until the mouse button is released, so the lowered opacity lasts only
		/// for the drag; the reset to 1 also runs when the left button was not pressed.
		/// </summary>
		private void Drag(object sender, MouseButtonEventArgs e) {
			if(Mouse.LeftButton == MouseButtonState.Pressed){
				if(Configuration.Appearance.TransparencyOnDrag){
					this.Opacity = 0.75d;
				}
				this.DragMove();
			}
			if(Configuration.Appearance.TransparencyOnDrag){
				this.Opacity = 1;
			}
		}
		private void Window_Minimize(object sender, RoutedEventArgs e){
			BeforeMinimized = this.WindowState;
			this.WindowState = WindowState.Minimized;
		}
		/// <summary>
		/// Restores the state saved before minimizing, so a window that was maximized comes back
		/// maximized.
		/// </summary>
		private void Window_Activated(object sender, EventArgs e){
			if (this.WindowState == WindowState.Minimized)
				this.WindowState = BeforeMinimized;
		}

		private void Window_ToggleMode(object sender, RoutedEventArgs e){
			if(this.WindowState == WindowState.Maximized){
				this.WindowState = WindowState.Normal;
				return;
			}
			this.WindowState = WindowState.Maximized;
		}
		private void Window_Close(object sender, RoutedEventArgs e){
			// With no caching mode the window is only hidden and keeps its instance; otherwise it
			// is closed, which raises Window_Closed and its logging.
			if(Configuration.Appearance.Performance.ContentCaching.Mode == null){
				this.Hide();
				Log.TryAddMessage(WindowMenager.Name.About, 12);
			}
			else{
				this.Close();
			}
		}



        private void MainContent_SV_ScrollChanged(object sender, ScrollChangedEventArgs e) {
			// Below 384 units the header icon shrinks by the scroll offset while the top spacer
			// grows by it, so their heights add up to 384; an offset of 100 gives an icon of 284
			// and a spacer of 100. The viewer height is reset to the grid height plus 384 on each
			// such step.
			if(this.MainContent_SV.VerticalOffset < 384){
				this.MainContent_Icon.Height = 384 - this.MainContent_SV.VerticalOffset;
				this.StrangeScroll_Top.Height = this.MainContent_SV.VerticalOffset;
				this.MainContent_SV.Height = this.MainContent_Grid.Height + 384;
			}
            // From 370 on, the shrinking icon is hidden and TopIcon is shown in its place; Hidden
            // keeps the icon's layout slot, unlike Collapsed.
            if(this.MainContent_SV.VerticalOffset < 370){
                this.MainContent_Icon.Visibility = Visibility.Visible;
                this.TopIcon.Visibility = Visibility.Collapsed;
            }
            if(this.MainContent_SV.VerticalOffset >= 370){
                this.MainContent_Icon.Visibility = Visibility.Hidden;
                this.TopIcon.Visibility = Visibility.Visible;
            }
        }

        private void HideVersionInfoGB(){
            this.VersionCodesGroupBox.Visibility = Visibility.Collapsed;
            this.VersionCodeInfo.Content = (string)this.FindResource("Version");
            this.VersionCodeInfo.ToolTip = (string)this.FindResource("PressToSeeDetails");
        }

        /// <summary>
        /// Showing the version codes also makes the BuildInfo and DevInfo buttons visible; hiding
        /// the group collapses only the group and leaves those buttons visible.
        /// </summary>
        private void Version_Click(object sender, RoutedEventArgs e) {
			if(this.VersionCodesGroupBox.Visibility == Visibility.Visible){
                this.HideVersionInfoGB();
                return;
            }
			this.VersionCodesGroupBox.Visibility = Visibility.Visible;
			this.BuildInfo.Visibility = Visibility.Visible;
			this.DevInfo.Visibility = Visibility.Visible;
            this.VersionCodeInfo.Content = (string)this.FindResource("VersionCode");
            this.VersionCodeInfo.ToolTip = (string)this.FindResource("PressToHideDetails");
        }

        private void HideBuildInfoGB(){
            this.BuildCodesGB.Visibility = Visibility.Collapsed;
            this.BuildCodeInfo.Content = (string)this.FindResource("Build");
            this.BuildCodeInfo.ToolTip = (string)this.FindResource("PressToSeeDetails");
        }

        private void BuildInfo_Click(object sender, RoutedEventArgs e) {
			if(this.BuildCodesGB.Visibility == Visibility.Visible){
                this.HideBuildInfoGB();
                return;
            }
			this.BuildCodesGB.Visibility = Visibility.Visible;
            this.BuildCodeInfo.Content = (string)this.FindResource("BuildCode");
            this.BuildCodeInfo.ToolTip = (string)this.FindResource("PressToHideDetails");
        }

        /// <summary>
        /// Unlike the version and build toggles, the dev and links toggles change only the tooltip
        /// and keep the button content.
        /// </summary>
        private void HideDevInfoGB(){
            this.DevInfoGB.Visibility = Visibility.Collapsed;
            this.DevInfo.ToolTip = (string)this.FindResource("PressToSeeDetails");
        }

		private void DevInfo_Click(object sender, RoutedEventArgs e) {
			if(this.DevInfoGB.Visibility == Visibility.Visible){
                this.HideDevInfoGB();
                return;
            }
			this.DevInfoGB.Visibility = Visibility.Visible;
            this.DevInfo.ToolTip = (string)this.FindResource("PressToHideDetails");
		}

        private void HideLinksContactsGB(){
            this.LinksContactsGB.Visibility = Visibility.Collapsed;
            this.LinksContacts.ToolTip = (string)this.FindResource("PressToSeeDetails");
        }

        private void LinksContacts_Click(object sender, RoutedEventArgs e) {
            if(this.LinksContactsGB.Visibility == Visibility.Visible){
                this.HideLinksContactsGB();
                return;
            }
			this.LinksContactsGB.Visibility = Visibility.Visible;
            this.LinksContacts.ToolTip = (string)this.FindResource("PressToHideDetails");
		}

        private void OpenLicense(object sender, RoutedEventArgs e) {
			WindowMenager.Open.LegalInformation();
		}

		private void OpenBrowserLink_Click(object sender, RoutedEventArgs e) {
            HyperLinkWork.OpenBrowserHyperLink(sender, e);
        }

		/// <summary>
		/// Static, so all instances draw their description choices from one shared sequence.
		/// </summary>
		private static Random Random = new();

		/// <summary>
		/// True while AboutText holds the resource description; RandomizeDescription clears it so
		/// the next ResetDiscription reloads the resource, and further resets do nothing.
		/// </summary>
		private bool DiscriptionRestted = false;
        /// <summary>
        /// The optional parameters let it be called both from the constructor and as a routed event
        /// handler.
        /// </summary>
        private void ResetDiscription(object sender = null, RoutedEventArgs e = null){
			if(!this.DiscriptionRestted){
                this.AboutText.Text = (string)this.FindResource("GalviVik_Description");
				this.DiscriptionRestted = true;
			}
		}
		/// <summary>
		/// Acts only in the Ru localization; elsewhere the click changes nothing. Builds one
		/// sentence by appending fragments to AboutText.Text, with each fragment included or varied
		/// by its own random draws.
		/// </summary>
		private void RandomizeDescription(object sender, RoutedEventArgs e) {
            if(Configuration.LoadedLocalization == "Ru"){
                this.AboutText.Text = "GalviVik – ";
                // Type picks the head noun and its gender: 1 is feminine, 4 masculine and the rest
                // neuter, and the adjective, participle and pronoun switches below follow it. Each
                // of the five values has a 1/5 chance: 4 gets 1/5 directly, and each of 0–3 gets
                // 4/5 × 1/4.
                var Type = Random.Next(4);
				if(Random.Next(5) == 0){
					Type = 4;
				}

                if(Random.Next(2) == 1){
                    this.AboutText.Text += "это ";
                }

                if(Random.Next(2) == 1){
                    this.AboutText.Text += Type switch{
                        1 => "бесплатная ",
						4 => "бесплатный ",
                        _ => "бесплатное "
                    };
                }

                // Half the time an adjective group is added, holding none, one or both adjectives,
                // joined by "и" when both appear; the trailing space is appended whenever the
                // group is entered.
                if(Random.Next(2) == 0){
					bool Applyed1 = false;
					if(Random.Next(2) == 0){
						this.AboutText.Text += Type switch{
							1 => "многофункциональная",
							4 => "многофункциональный",
							_ => "многофункциональное"
						};
						Applyed1 = true;
					}
					if(Random.Next(2) == 0){
						if(Applyed1){
							this.AboutText.Text += " и ";
						}
						this.AboutText.Text += Type switch{
							1 => "многоцелевая",
							4 => "многоцелевой",
							_ => "многоцелевое"
						};
					}
					this.AboutText.Text += " ";
				}

				// The open-source phrase has a 1/4 chance, and two thirds of those carry the
				// prefix, so about 1/6 of all sentences get the prefixed form.
				if(Random.Next(4) == 1){
					if(Random.Next(3) != 0){
						this.AboutText.Text += "частично-";
					}
					this.AboutText.Text += "Open Source ";
				}

				switch(Type){
					case 0:
						this.AboutText.Text += "приложение";
						break;
					case 1:
						this.AboutText.Text += "программа";
						break;
					case 2:
						this.AboutText.Text += "прикладное ПО";
						break;
					case 3:
						this.AboutText.Text += "прикладное программное обеспечение";
						break;
					case 4:
						// Only for Type 4: a 1/15 chance of the prefix before the noun.
						if(Random.Next(15) == 0){
							this.AboutText.Text += "аппаратно-";
						}
						this.AboutText.Text += "программный комплекс";
						break;
				}

				// Participles: a comma goes before the first, and "и" goes before the second only
				// if the first was added; the closing phrase is offered only when at least one
				// participle went in.
				if(Random.Next(2) == 0){
					bool ParticipleAdded = false;

					if(Random.Next(2) == 0){
						this.AboutText.Text += ", ";
						this.AboutText.Text += Type switch{
							1 => "созданная",
							4 => "созданный",
							_ => "созданное"
						};
						ParticipleAdded = true;
					}
					if(Random.Next(2) == 0){
						if(ParticipleAdded){ this.AboutText.Text += " и "; }
						else{ this.AboutText.Text += ", "; }
						this.AboutText.Text += Type switch{
							1 => "предназначенная",
							4 => "предназначенный",
							_ => "предназначенное"
						};
						ParticipleAdded = true;
					}

					if(ParticipleAdded && Random.Next(2) == 0){
						this.AboutText.Text += " в большей степени";
					}
				}

				this.AboutText.Text += " для";

				switch(Random.Next(3)){
					case 0:
						// Leading noun: none half the time, the else-branch noun a quarter of the
						// time, and otherwise the first form, with a 1/100 chance of its
						// alternative.
						if(Random.Next(2) == 0){
							if(Random.Next(2) == 0){
								if(Random.Next(100) != 0){
									this.AboutText.Text += " упрощения";
								}
								else{
									this.AboutText.Text += " усложнения";
								}
							}
							else{
								this.AboutText.Text += " обеспечения";
							}
						}

						// TopicVariant 0 chooses communication and 1 information transfer.
						// SecurityWordingVariant is drawn only for topic 1 when the security word
						// is added; a value of 1 picks the "сти" ending and the "при передаче"
						// wording, so the two fragments agree.
						var TopicVariant = Random.Next(2);
						var SecurityWordingVariant = 0;
						if(Random.Next(2) == 0){
							this.AboutText.Text += " безопасно";
							if(TopicVariant == 0){
								this.AboutText.Text += "го";
							}
							else{
								SecurityWordingVariant = Random.Next(2);
								if(SecurityWordingVariant == 0){
									this.AboutText.Text += "й";
								}
								else{
									this.AboutText.Text += "сти";
								}
							}
						}

						if(TopicVariant == 0){
							this.AboutText.Text += " общения ";
						}
						else{ 
							if(SecurityWordingVariant == 1){
								this.AboutText.Text += " при передаче";
							}
							else{
								this.AboutText.Text += " передачи";
							}
							this.AboutText.Text += " информации ";
						}
						// Short-circuit evaluation skips the draw for topic 0, which always gets
						// "между"; topic 1 gets it half the time.
						if(TopicVariant == 0 || Random.Next(2) == 0){
							this.AboutText.Text += "между ";
						}

						if(Random.Next(2) == 0){
							this.AboutText.Text += "людьми";
						}
						else{
							// The pronoun agrees with Type: "её" for the feminine noun, "его"
							// otherwise.
							if(Random.Next(2) == 0){
								if(Type == 1){
									this.AboutText.Text += "её ";
								}
								else{
									this.AboutText.Text += "его ";
								}
							}
							this.AboutText.Text += "пользователями";
							// A 1/8 chance of a bracketed aside, inside which the extra words come
							// with a further 1/8 chance.
							if(Random.Next(8) == 0){
								this.AboutText.Text += " (";
								if(Random.Next(8) == 0){
									this.AboutText.Text += "тоже ";
									if(Random.Next(3) == 0){
										this.AboutText.Text += "вообще-то ";
									}
									if(Random.Next(3) == 0){
										this.AboutText.Text += "как бы ";
									}
								}
								this.AboutText.Text += "людьми)";
							}
						}

                        // Optional location phrase, added half the time. NetworkWordingVariant 0
                        // puts the internet word before the network word, 1 puts it after, and 2
                        // leaves it out; letter case varies by separate coin flips.
                        if(Random.Next(2) == 0){
							this.AboutText.Text += " в ";

							if(Random.Next(2) == 0){
								var NetworkWordingVariant = Random.Next(3);
								if(NetworkWordingVariant == 0){
									if(Random.Next(2) == 0){
										this.AboutText.Text += "И";
									}
									else{
										this.AboutText.Text += "и";
									}
									this.AboutText.Text += "нтернет";
									if(Random.Next(2) == 0){
										this.AboutText.Text += "-";
									}
								}

								if(Random.Next(2) == 0){
									this.AboutText.Text += "С";
								}
								else{
									this.AboutText.Text += "c";
								}
								this.AboutText.Text += "ети";
								if(NetworkWordingVariant == 1){
									this.AboutText.Text += " Интернет";
								}
							}
							else{
								this.AboutText.Text += "интернете";
							}
                        }
						break;
					case 1:
						this.AboutText.Text += " работы";
						if(Random.Next(5) != 0){
							this.AboutText.Text += " с ";
							if(Random.Next(2) == 0){
								this.AboutText.Text += "криптографией";
							}
							else{
								this.AboutText.Text += "шифрованием";
							}
						}
						break;
					case 2:
						this.AboutText.Text += " криптографии";
						break;
					case 3:
						this.AboutText.Text += " шифрования";
						break;
				}

				this.AboutText.Text += ".";

                // Cleared so the next ResetDiscription call restores the resource text.
                this.DiscriptionRestted = false;
            }
		}
    }
}
