/*
 * Keeps every application setting in static fields of nested classes, loads them at startup from
 * two plain-text files and turns them into WPF application resources. Initialization drives the
 * sequence: it resets defaults, reads the debug-flags file, then the main configuration, validates
 * it, loads localization strings, builds color, border, shadow, font and tooltip resources, saves
 * the configuration back and opens the main window. Both configuration files and the color and
 * localization texts are parsed by hand-written scanners that walk an index from one marker
 * character to the next. The Reload_ methods rebuild individual resource keys from the static
 * fields, and several of them look up keys added by earlier ones, so colors have to be loaded
 * before borders and shadows. ChangeTheme, ChangeLocalization and Change_ToolTips update the
 * fields at run time and reload the affected resources; the latter two also save the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalviVik.Foundation;

namespace GalviVik
{
	/// <summary>
	/// Every member is static, so all callers share one configuration per process and a change made
	/// anywhere is seen everywhere at once.
	/// </summary>
	internal class Configuration
	{
		/// <summary>
		/// Default file for Read and Save; Save hands this bare name to System.IO unchanged, so it
		/// resolves against the current directory.
		/// </summary>
		public const string MainConfiguration = "GalviVik_Main.cfg";
		/// <summary>
		/// Read with MainFlags false during Initialization; the Save calls in this class write only
		/// the main configuration, never this file.
		/// </summary>
		public const string DebugFlags = "GalviVik_DebugFlags.cfg";
		/// <summary>
		/// Drop shadow effect rebuilt on each Reload_Shadows call and published under the key
		/// ShadowsEffectEnable; it is a separate member from the Appearance.Shadows settings class
		/// despite the shared name.
		/// </summary>
		static System.Windows.Media.Effects.DropShadowEffect Shadows;
		/// <summary>
		/// Icon bitmap for the loaded theme, recreated by Reload_Icon and
		/// Reload_Icon_LetsGetStarted before being placed in application resources.
		/// </summary>
		public static System.Windows.Media.Imaging.BitmapImage IconForAbout;
		/// <summary>
		/// Name of the localization whose strings sit in resources; ChangeLocalization updates it
		/// only when Flags.RewriteLoadedLocalizationOnLocalizationChanging is set, so it can differ
		/// from Appearance.InternalLocalizationName until the next start, and Change_ToolTips
		/// reloads from this name.
		/// </summary>
		public static string LoadedLocalization;
		/// <summary>
		/// True selects the dark palette and false the light one in the color reloads, the Normal
		/// antialiasing mode and the icon file name; ChangeTheme sets it, resolving "System"
		/// through Windows10.CheckForWindows10Theme.
		/// </summary>
		public static bool LoadedTheme;
		/// <summary>
		/// Current is parsed from AppInfo.Current.BuildNumber in Initialization and Previous from
		/// the Misc.LastApplicationBuild key; BuildChange becomes true when the build went up, null
		/// when it went down and false when equal.
		/// </summary>
		public static class BuildNotification
		{
			public static ushort Current;
			public static ushort Previous;
			public static bool? BuildChange = false;
		}
		/// <summary>
		/// Switches filled from the debug-flags file through ProcessFlagCommandValue; neither
		/// ResetToDefaults nor GenerateMainConfiguration touches them, so resetting or saving the
		/// main configuration leaves them as they are.
		/// </summary>
		public static class Flags
		{
			public static bool DoNotShutdownWhenMainWindowClosed = false;
			public static bool DefaultLoggingValue = false;
			public static bool LogProcessingDebugFlags = false;
			public static bool LogProcessingMainConfiguration = false;
			public static bool NotifyAboutEvetyLogMessage = false;
			public static bool HideInformationAboutUnreleasedTestingVersion = false;
			public static bool HideInformationAboutChangelogLocalizationUnavailability = false;
			public static bool RewriteLoadedLocalizationOnLocalizationChanging = false;
			/// <summary>
			/// Initialization sets ConfigWritingMode to 0 when the main file exists but cannot be
			/// read.
			/// </summary>
			public static byte ConfigReadingMode = 0;
			public static byte ConfigWritingMode = 1;
		}
		/// <summary>
		/// Each field here has a key in ProcessConfigurationCommandValue and
		/// GenerateMainConfiguration and a default in ResetToDefaults; several string fields also
		/// have an allowed set enforced by CheckConfiguration.
		/// </summary>
		public static class Appearance
		{
			public static string InternalLocalizationName;
			public static bool UseExternalLocalization;
			public static string ExternalLocalizationName;
			/// <summary>
			/// "Dark", "Light" or "System"; CheckConfiguration accepts "System" only when
			/// Windows10.LastWindows10 is true.
			/// </summary>
			public static string Theme;
			/// <summary>
			/// Used while LoadedTheme is true; the external names are file names, and an unreadable
			/// one falls back to the embedded GMD1 gray set or DeepPurple accent.
			/// </summary>
			public static class Dark
			{
				public static string InternalThemeName;
				public static bool UseExternalTheme;
				public static string ExternalThemeName;
				public static string InternalAccentName;
				public static bool UseExternalAccent;
				public static string ExternalAccentName;
			}
			/// <summary>
			/// Used while LoadedTheme is false; CheckConfiguration allows only GMD1 and Contrast as
			/// internal theme names here, fewer than for Dark.
			/// </summary>
			public static class Light
			{
				public static string InternalThemeName;
				public static bool UseExternalTheme;
				public static string ExternalThemeName;
				public static string InternalAccentName;
				public static bool UseExternalAccent;
				public static string ExternalAccentName;
			}
			public static class Borders
			{
				public static bool Enable;
				/// <summary>
				/// One of "Thinest", "Thin", "Average", "Wide", "Widest", mapped by
				/// Reload_Borders_Width to thicknesses 0.5, 1, 3.5, 10 and 20.
				/// </summary>
				public static string Width;
				/// <summary>
				/// True takes the border color from the accent set, so Reload_Colors_Accent
				/// refreshes it; false takes it from the gray set, refreshed by Reload_Colors_Gray.
				/// </summary>
				public static bool AccentColor;
			}
			public static class Shadows
			{
				public static bool Enable;
				/// <summary>
				/// Becomes the shadow BlurRadius directly; an unparsable value in the file becomes
				/// 0 through ushort.TryParse.
				/// </summary>
				public static ushort Strength;
				public static bool AccentColor;
			}
			/// <summary>
			/// "0" hides tooltips and makes Load_Localization drop tooltip texts, "System" shows
			/// them for 5000 ms and "Long" for 12960000 ms.
			/// </summary>
			public static string ToolTips;
			public static bool TransparencyOnDrag;
			public static class Fonts
			{
				/// <summary>
				/// Multiplier for the base sizes 16, 20, 24 and 36 in Reload_Fonts_Size;
				/// CheckConfiguration keeps it between 0.5 and 1.5.
				/// </summary>
				public static double Size;
				/// <summary>
				/// "Off", "Normal" or "On", choosing TextFormattingMode values in
				/// Reload_Fonts_AntialiasingMode.
				/// </summary>
				public static string AntialiasingMode;
			}
			public static class Performance
			{
				public static class ContentCaching
				{
					public static bool? Mode;//false - in sequence; null - in backgroud sequence; true - in backgroud async
					/// <summary>
					/// When true, Initialization calls WindowMenager.CacheAllowed before opening
					/// the main window.
					/// </summary>
					public static bool Autoload;
				}
				public static bool Animations;
				/// <summary>
				/// True renders shadows with RenderingBias.Quality, false with
				/// RenderingBias.Performance.
				/// </summary>
				public static bool ShadowsQuality;
				public static bool AutoupdateSystemTheme;
			}
			/// <summary>
			/// The HideCopy fields and DebugSuite become Visibility resources in the
			/// Reload_Controlls_ methods; a true HideCopy value collapses its button, while a true
			/// DebugSuite shows the suite.
			/// </summary>
			public static class Controlls
			{
				public static bool ShowHistory;
				public static bool ShowSets;
				public static bool HideCopyEncryptedB;
				public static bool HideCopyDecryptedB;
				public static bool DebugSuite;
			}
		}
		/// <summary>
		/// Logging is forced on during Initialization until the main file is read; ResetToDefaults
		/// turns AllowUnstableFunctional on for builds that are not stable.
		/// </summary>
		public static class Debug
		{
			public static bool AllowUnstableFunctional;
			public static bool Logging;
			public static bool AdvancedLogging;
			public static bool LogAutoupdate;
			public static bool ToggleSuiteLayouts;
			public static bool SaveLogOnCrash;
			public static bool OpenSavedCrashInfo;
		}
		/// <summary>
		/// ResetToDefaults sets both UserPerformed flags to true, and ChangeLocalization sets
		/// ChangelogUnavailableInYourLanguage back to true on every call.
		/// </summary>
		public static class Functional
		{
			public static bool KeepEncryptionHistory;
			public static class Encryption
			{
				public static bool AutoCopyEncrypted;
				public static bool AutoCopyDecrypted;
			}
			public static class UserPerformed
			{
				public static bool ChangelogUnavailableInYourLanguage;
				public static bool SCMIntroduction;
			}
		}
		/// <summary>
		/// The order of steps matters because later steps read fields that earlier ones set, and
		/// the resource-building steps need Application.Current to exist.
		/// </summary>
		public static void Initialization()
		{
			// Logging is switched on first so that the launch messages below are recorded even
			// when the saved setting would turn it off.
			Debug.Logging = true;
			Log.TryAddMessage("[First Log message]", LogMessage.MessageTypes.RESERVED1);
			Log.TryAddMessage("Logging forcibly enabled for initializing until the selected value isn't readed.", LogMessage.MessageTypes.DMI_LAUNCH);
			Log.TryAddMessage("The application launch process is in progress.", LogMessage.MessageTypes.DMI_LAUNCH);
			// ResetToDefaults sets Debug.Logging from Flags.DefaultLoggingValue, which the flags
			// file has not yet been able to change at this point, so logging is forced on again
			// right after.
			ResetToDefaults();
			Debug.Logging = true;
			//---
			ushort.TryParse(AppInfo.Current.BuildNumber, out BuildNotification.Current);
			AppInfo.GenerateInfo();
			Updater.Initialize();
			// When the updater reports an update process, a new instance of the same executable is
			// started and this one shuts down before any configuration is read.
			if (Updater.CheckForUpdateProcess())
			{
				System.Diagnostics.Process.Start(Environment.ProcessPath);
				StartStop.Shutdown();
				return;
			}
			Windows10.CheckForWindows10();
			// Lets Windows10.SystemThemeChanged react to system preference changes while the
			// application runs.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += Windows10.SystemThemeChanged;
			(bool? Readed, bool ForceSafe, bool Checked) = Read(false, DebugFlags);
			// Covers both false and null results of reading the flags file.
			if (Readed != true)
			{
				Log.TryAddMessage("No DebugFlags found to load.", LogMessage.MessageTypes.DMI_LAUNCH);
			}
			else
			{
				Log.TryAddMessage("Some DebugFlags has been loaded ('" + ForceSafe + "').");
				// A flags file that was read switches the application into unsafe mode, on top of
				// the per-command calls in ProcessFlagCommandValue.
				UnsafeMode.TurnModeOn();
			}
			if (!AppInfo.IsReleaseVersion && !Flags.HideInformationAboutUnreleasedTestingVersion)
			{
				MessageBox.Show("Предварительная нерелизная версия!");
			}
			(Readed, ForceSafe, Checked) = Read(true, MainConfiguration);
			// With no readable file the first-run window is opened with that result; this branch
			// does not set StartStop.Continue itself.
			if (Readed == false)
			{
				#region init.show_confirmation_window
				StartStop.OpenLGS(Readed);
				#endregion
				// Reload false makes ChangeTheme run even when the theme string is unchanged,
				// setting LoadedTheme and selector state while leaving resource loading to
				// InitializeResources.
				ChangeTheme(Appearance.Theme, false);
			}
			else
			{
				// Null is treated as a file that exists but cannot be accessed: the session runs
				// on defaults and ConfigWritingMode is set to 0.
				if (Readed == null)
				{
					MessageBox.Show("Some System.IO exception happend.\nThe configuration file exists, but application can't access it.\nTo fix this issue, try to check file's access properticles.\nDefault configuration will used in this session.", "GalviVik can't read configuration file");
					Flags.ConfigWritingMode = 0;
					// Resetting again mainly re-derives Debug.Logging, now from the
					// DefaultLoggingValue the flags file may have set, replacing the forced true.
					ResetToDefaults();
				}
				ChangeTheme(Appearance.Theme, false);
				// Both the readable and the unreadable case continue startup without the first-run
				// window.
				StartStop.Continue = true;
			}
			if (StartStop.Continue)
			{
				Log.TryAddMessage("Initialization allowed.", LogMessage.MessageTypes.GMI_COMPLETE);
				// Fixed from the validated setting, which CheckConfiguration limits to "Ru" or
				// "En"; "En" gives the embedded resource "Appearance.Localizations.En.txt".
				LoadedLocalization = Appearance.InternalLocalizationName;
				// Loaded after the main file because Load_Localization consults
				// Appearance.ToolTips to decide whether tooltip texts are kept.
				Load_Localization(InteractFS.ReadTextFromEmbededResource("Appearance.Localizations." + LoadedLocalization + ".txt"));
				InitializeResources();
				AppInfo.CurrentInfo.DatePublished = AppInfo.GenerateDatePublished(AppInfo.Current.Published_Year, AppInfo.Current.Published_Mounth, AppInfo.Current.Published_Day);
				// Saving now writes the validated values and the running build number, which the
				// next launch compares against.
				Save(MainConfiguration);
				Log.TryAddMessage("All GalviVik Foundation modules initialized. Reciving control to UserInterfaces.", LogMessage.MessageTypes.DMI_LAUNCH);
				if (Configuration.Appearance.Performance.ContentCaching.Autoload)
				{
					WindowMenager.CacheAllowed();
				}
				WindowMenager.Open.MainWindow();
			}
			else
			{
				// Startup ends here without opening any window.
				Log.TryAddMessage("Initialization forbided.", LogMessage.MessageTypes.DI_WARNING);
				StartStop.EndOfCodeExecutionMessage();
			}
		}
		/// <summary>
		/// Gray and accent colors are loaded first because Reload_Borders_Accent and Reload_Shadows
		/// look up keys those color files add; Reload_Borders_Enable runs after them so that
		/// disabled borders overwrite the border color set during the color reloads.
		/// </summary>
		public static void InitializeResources()
		{
			Log.TryAddMessage("Reloading Current Application MergedDictionaries Resources...", LogMessage.MessageTypes.DMI_LAUNCH);
			Reload_Colors_Gray();
			Reload_Colors_Accent();
			Reload_Borders_Enable();
			Reload_Shadows();
			Reload_Fonts_Size();
			Reload_Fonts_AntialiasingMode();
			Reload_ToolTips();
			Reload_Controlls_Encrypted();
			Reload_Controlls_Decrypted();
			Reload_Controlls_DebugSuite();
			Application.Current.Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(new Uri("Appearance/Themes/Elements.xaml", UriKind.Relative)));
			Reload_Icon();
		}
		/// <summary>
		/// Returns Readed from InteractFS.TryReadTextFromFile, ForceSafe true when any entry's key
		/// was rejected by the chosen processor, and Checked from CheckConfiguration for the main
		/// file or true for flags.
		/// </summary>
		public static (bool? Readed, bool ForceSafe, bool Checked) Read(bool MainFlags, string FileName = MainConfiguration)
		{
			if (MainFlags)
			{
				Log.TryAddMessage("Loading MainConfiguration from '" + FileName + "'.", LogMessage.MessageTypes.DMI_RESERVED);
			}
			else
			{
				Log.TryAddMessage("Loading DebugFlags from '" + FileName + "'.", LogMessage.MessageTypes.DMI_RESERVED);
			}
			// Starts false and can only turn true; once any entry is rejected it stays true.
			bool ForceSafe = false;
			bool Checked = true;
			// Only a true result leads to parsing; false and null both go straight to the check
			// below.
			bool? Readed = InteractFS.TryReadTextFromFile(FileName, out string Text);
			if (Readed == true)
			{
				try
				{
					// Each pass of the outer loop consumes one entry and leaves i just past its
					// closing bracket.
					ushort i = 0;
					// The i + 1 bound stops the loop when at most one character is left, such as a
					// final newline.
					while (i + 1 < Text.Length)
					{
						string Command = "";
						string Value = "";
						// Everything before the next '[' is skipped, so free text such as the
						// header line from GenerateMainConfiguration is ignored; if no '['
						// remains, the index runs past the end and the exception ends parsing in
						// the catch below.
						while (Text[i] != '[') { i++; }
						i++;
						// The key is taken verbatim up to '=', whitespace included: "[
						// Appearance.Theme=Dark]" yields the key " Appearance.Theme", which no
						// case matches.
						while (Text[i] != '=')
						{
							Command += Text[i];
							i++;
						}
						i++;
						// The value runs to the first ']', so it cannot contain one;
						// "[Appearance.Fonts.Size=1.25]" gives Command "Appearance.Fonts.Size" and
						// Value "1.25".
						while (Text[i] != ']')
						{
							Value += Text[i];
							i++;
						}
						i++;
						if (MainFlags)
						{
							// ORing keeps an earlier rejection: a known, an unknown and a known
							// key give ForceSafe false, true, true.
							ForceSafe = !ProcessConfigurationCommandValue(Command, Value) || ForceSafe;
						}
						else
						{
							ForceSafe = !ProcessFlagCommandValue(Command, Value) || ForceSafe;
						}
					}
					Log.TryAddMessage("Loaded successfully.");
				}
				catch
				{
					// Entries applied before the exception stay applied, and Readed is still
					// returned as true.
					Log.TryAddMessage("Unknown error while loading.", LogMessage.MessageTypes.DI_WARNING);
				}
			}
			else
			{
				Log.TryAddMessage("No information to load.", LogMessage.MessageTypes.DI_WARNING);
			}
			// Runs even when nothing was read, so the defaults are validated as well.
			if (MainFlags) { Checked = CheckConfiguration(); }
			Log.TryAddMessage("Loading finished ('" + Readed + "', '" + ForceSafe + "', '" + Checked + "').", LogMessage.MessageTypes.DMI_RESERVED);
			return (Readed, ForceSafe, Checked);
		}
		/// <summary>
		/// Returns whether the key was recognized: DefaultValue keeps the caller's value (true when
		/// omitted) and is cleared for an unknown key. When it ends true, unsafe mode is switched
		/// on, so with the default argument each recognized flag does that; passing false makes
		/// even a recognized key return false and skip unsafe mode.
		/// </summary>
		public static bool ProcessFlagCommandValue(string Command, string Value, bool DefaultValue = true)
		{
			if (Debug.AdvancedLogging)
			{
				Log.TryAddMessage("Changing '" + Command + "' in DebugFlags to '" + Value + "'...", LogMessage.MessageTypes.GMI_FUNCTION);
			}
			switch (Command)
			{
				case "DoNotShutdownWhenMainWindowClosed":
					Flags.DoNotShutdownWhenMainWindowClosed = Converters.StringToBool(Value);
					break;
				case "DefaultLoggingValue":
					Flags.DefaultLoggingValue = Converters.StringToBool(Value);
					break;
				case "LogProcessingDebugFlags":
					Flags.LogProcessingDebugFlags = Converters.StringToBool(Value);
					break;
				case "LogProcessingMainConfiguration":
					Flags.LogProcessingMainConfiguration = Converters.StringToBool(Value);
					break;
				case "NotifyAboutEvetyLogMessage":
					Flags.NotifyAboutEvetyLogMessage = Converters.StringToBool(Value);
					break;
				case "HideInformationAboutUnreleasedTestingVersion":
					Flags.HideInformationAboutUnreleasedTestingVersion = Converters.StringToBool(Value);
					break;
				case "RewriteLoadedLocalizationOnLocalizationChanging":
					Flags.RewriteLoadedLocalizationOnLocalizationChanging = Converters.StringToBool(Value);
					break;
				case "HideInformationAboutChangelogLocalizationUnavailability":
					Flags.HideInformationAboutChangelogLocalizationUnavailability = Converters.StringToBool(Value);
					break;
				// A true value calls StartStop.Shutdown while the flags file is still being
				// parsed.
				case "Shutdown":
					if (Converters.StringToBool(Value))
					{
						StartStop.Shutdown();
					}
					break;
				default:
					DefaultValue = false;
					break;
			}
			if (DefaultValue)
			{
				UnsafeMode.TurnModeOn();
			}
			return DefaultValue;
		}
		/// <summary>
		/// Applies one entry to its static field and returns false only for an unrecognized key;
		/// values that fail to convert are left to the converters and still count as recognized.
		/// Keys that GenerateMainConfiguration writes but that have no case here, such as
		/// Misc.LastAcceptedLegalInformationVersion, fall to the default case.
		/// </summary>
		public static bool ProcessConfigurationCommandValue(string Command, string Value)
		{
			if (Debug.AdvancedLogging)
			{
				Log.TryAddMessage("Changing '" + Command + "' in MainConfiguration to '" + Value + "'...", LogMessage.MessageTypes.GMI_FUNCTION);
			}
			switch (Command)
			{
				#region Misc

				#region Misc.LastApplicationBuild
				case "Misc.LastApplicationBuild":
					try
					{
						// With Current 120, a stored 118 sets BuildChange true, 125 sets null and
						// 120 sets false; a non-numeric value sets Previous to 0 and leaves
						// BuildChange as it was.
						if (ushort.TryParse(Value, out BuildNotification.Previous))
						{
							if (BuildNotification.Current > BuildNotification.Previous)
							{
								BuildNotification.BuildChange = true;
							}
							else
							{
								if (BuildNotification.Current < BuildNotification.Previous)
								{
									BuildNotification.BuildChange = null;
								}
								else
								{
									BuildNotification.BuildChange = false;
								}
							}
						}
					}
					catch
					{ }
					break;
					#endregion
				#endregion
				#region Appearance
				#region Appearance.InternalLocalizationName
				case "Appearance.InternalLocalizationName":
					Appearance.InternalLocalizationName = Value;
					break;
				#endregion
				#region Appearance.UseExternalLocalization
				case "Appearance.UseExternalLocalization":
					Appearance.UseExternalLocalization = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.ExternalLocalizationName
				case "Appearance.ExternalLocalizationName":
					Appearance.ExternalLocalizationName = Value;
					break;
				#endregion
				#region Appearance.Theme
				case "Appearance.Theme":
					Appearance.Theme = Value;
					break;
				#endregion
				#region Appearance.Dark.InternalThemeName
				case "Appearance.Dark.InternalThemeName":
					Appearance.Dark.InternalThemeName = Value;
					break;
				#endregion
				#region Appearance.Dark.UseExternalTheme
				case "Appearance.Dark.UseExternalTheme":
					Appearance.Dark.UseExternalTheme = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Dark.ExternalThemeName
				case "Appearance.Dark.ExternalThemeName":
					Appearance.Dark.ExternalThemeName = Value;
					break;
				#endregion
				#region Appearance.Dark.InternalAccentName
				case "Appearance.Dark.InternalAccentName":
					Appearance.Dark.InternalAccentName = Value;
					break;
				#endregion
				#region Appearance.Dark.UseExternalAccent
				case "Appearance.Dark.UseExternalAccent":
					Appearance.Dark.UseExternalAccent = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Dark.ExternalAccentName
				case "Appearance.Dark.ExternalAccentName":
					Appearance.Dark.ExternalAccentName = Value;
					break;
				#endregion
				#region Appearance.Light.InternalThemeName
				case "Appearance.Light.InternalThemeName":
					Appearance.Light.InternalThemeName = Value;
					break;
				#endregion
				#region Appearance.Light.UseExternalTheme
				case "Appearance.Light.UseExternalTheme":
					Appearance.Light.UseExternalTheme = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Light.ExternalThemeName
				case "Appearance.Light.ExternalThemeName":
					Appearance.Light.ExternalThemeName = Value;
					break;
				#endregion
				#region Appearance.Light.UseExternalAccent
				case "Appearance.Light.UseExternalAccent":
					Appearance.Light.UseExternalAccent = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Light.InternalAccentName
				case "Appearance.Light.InternalAccentName":
					Appearance.Light.InternalAccentName = Value;
					break;
				#endregion
				#region Appearance.Light.ExternalAccentName
				case "Appearance.Light.ExternalAccentName":
					Appearance.Light.ExternalAccentName = Value;
					break;
				#endregion
				#region Appearance.Borders.Enable
				case "Appearance.Borders.Enable":
					Appearance.Borders.Enable = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Borders.Width
				case "Appearance.Borders.Width":
					Appearance.Borders.Width = Value;
					break;
				#endregion
				#region Appearance.Borders.AccentColor
				case "Appearance.Borders.AccentColor":
					Appearance.Borders.AccentColor = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Shadows.Enable
				case "Appearance.Shadows.Enable":
					Appearance.Shadows.Enable = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Shadows.Strength
				case "Appearance.Shadows.Strength":
					// ushort.TryParse writes 0 on failure, so "-5" or "abc" gives Strength 0,
					// meaning no blur.
					ushort.TryParse(Value, out Appearance.Shadows.Strength);
					break;
				#endregion
				#region Appearance.Shadows.AccentColor
				case "Appearance.Shadows.AccentColor":
					Appearance.Shadows.AccentColor = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.ToolTips
				case "Appearance.ToolTips":
					Appearance.ToolTips = Value;
					break;
				#endregion
				#region Appearance.TransparencyOnDrag
				case "Appearance.TransparencyOnDrag":
					Appearance.TransparencyOnDrag = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Fonts.Size
				case "Appearance.Fonts.Size":
					Appearance.Fonts.Size = Converters.StringToDouble(Value, 1);
					break;
				#endregion
				#region Appearance.Fonts.AntialiasingMode
				case "Appearance.Fonts.AntialiasingMode":
					Appearance.Fonts.AntialiasingMode = Value;
					break;
				#endregion
				#region Appearance.Performance.ContentCaching.Mode
				case "Appearance.Performance.ContentCaching.Mode":
					Appearance.Performance.ContentCaching.Mode = Converters.StringToNBool(Value, false);
					break;
				#endregion
				#region Appearance.Performance.ContentCaching.Autoload
				case "Appearance.Performance.ContentCaching.Autoload":
					Appearance.Performance.ContentCaching.Autoload = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Performance.Animations
				case "Appearance.Performance.Animations":
					Appearance.Performance.Animations = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Performance.ShadowsQuality
				case "Appearance.Performance.ShadowsQuality":
					Appearance.Performance.ShadowsQuality = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Performance.AutoupdateSystemTheme
				case "Appearance.Performance.AutoupdateSystemTheme":
					Appearance.Performance.AutoupdateSystemTheme = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Controlls.ShowHistory
				case "Appearance.Controlls.ShowHistory":
					Appearance.Controlls.ShowHistory = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Controlls.ShowSets
				case "Appearance.Controlls.ShowSets":
					Appearance.Controlls.ShowSets = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Controlls.DebugSuite
				case "Appearance.Controlls.DebugSuite":
					Appearance.Controlls.DebugSuite = Converters.StringToBool(Value);
					break;
				#endregion
				#endregion
				#region Functional
				#region Functional.KeepEncryptionHistory
				case "Functional.KeepEncryptionHistory":
					Functional.KeepEncryptionHistory = Converters.StringToBool(Value);
					break;
				#endregion
				#region Functional.Encryption
				#region Functional.Encryption.AutoCopyEncrypted
				case "Functional.Encryption.AutoCopyEncrypted":
					Functional.Encryption.AutoCopyEncrypted = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Controlls.HideCopyEncryptedB
				case "Appearance.Controlls.HideCopyEncryptedB":
					Appearance.Controlls.HideCopyEncryptedB = Converters.StringToBool(Value);
					break;
				#endregion
				#region Functional.Encryption.AutoCopyDecrypted
				case "Functional.Encryption.AutoCopyDecrypted":
					Functional.Encryption.AutoCopyDecrypted = Converters.StringToBool(Value);
					break;
				#endregion
				#region Appearance.Controlls.HideCopyDecryptedB
				case "Appearance.Controlls.HideCopyDecryptedB":
					Appearance.Controlls.HideCopyDecryptedB = Converters.StringToBool(Value);
					break;
				#endregion
				#endregion
				#endregion
				#region Debug
				#region Debug.AllowUnstableFunctional
				case "Debug.AllowUnstableFunctional":
					Debug.AllowUnstableFunctional = Converters.StringToBool(Value);
					break;
				#endregion
				#region Debug.Logging
				// Going from on to off clears the collected messages, going from off to on adds a
				// start message, and on to on adds a continuation message; since Initialization
				// forces logging on, a saved false clears everything logged during startup.
				case "Debug.Logging":
					bool Loging = Converters.StringToBool(Value);
					if (Debug.Logging)
					{
						if (Loging)
						{
							Log.AddMessage("New 'Logging' is 'true', log recording will continue...", LogMessage.MessageTypes.RESERVED1);
						}
						else
						{
							Log.Messages.Clear();
						}
					}
					else
					{
						if (Loging)
						{
							Log.AddMessage("'Logging' was 'false' but now it became 'true', log recording activated", LogMessage.MessageTypes.RESERVED1);
						}
					}
					Debug.Logging = Loging;
					break;
				#endregion
				#region Debug.AdvancedLogging
				case "Debug.AdvancedLogging":
					Debug.AdvancedLogging = Converters.StringToBool(Value);
					break;
				#endregion
				#region Debug.LogAutoupdate
				case "Debug.LogAutoupdate":
					Debug.LogAutoupdate = Converters.StringToBool(Value);
					break;
				#endregion
				#region Debug.ToggleSuiteLayouts
				case "Debug.ToggleSuiteLayouts":
					Debug.ToggleSuiteLayouts = Converters.StringToBool(Value);
					break;
				#endregion
				#region Debug.SaveLogOnCrash
				case "Debug.SaveLogOnCrash":
					Debug.SaveLogOnCrash = Converters.StringToBool(Value);
					break;
				#region Debug.SaveLogOnCrash.OpenSavedCrashInfo
				// The key carries a suffix under SaveLogOnCrash but fills the separate
				// Debug.OpenSavedCrashInfo field.
				case "Debug.SaveLogOnCrash.OpenSavedCrashInfo":
					Debug.OpenSavedCrashInfo = Converters.StringToBool(Value);
					break;
					#endregion
				#endregion
				#endregion
				#region Functional
				#region Functional.UserPerformed
				#region Functional.UserPerformed.ChangelogUnavailableInYourLanguage
				case "Functional.UserPerformed.ChangelogUnavailableInYourLanguage":
					Functional.UserPerformed.ChangelogUnavailableInYourLanguage = Converters.StringToBool(Value);
					break;
				#endregion
				#region Functional.UserPerformed.SCMIntroduction
				case "Functional.UserPerformed.SCMIntroduction":
					Functional.UserPerformed.SCMIntroduction = Converters.StringToBool(Value);
					break;
					#endregion
				#endregion
				#endregion
				#region Else...
				// Returns before the success message; Read turns this false into ForceSafe.
				default:
					if (Debug.AdvancedLogging)
					{
						Log.TryAddMessage("Unknown command.", LogMessage.MessageTypes.DI_WARNING);
					}
					return false;
					#endregion
			}
			if (Debug.AdvancedLogging)
			{
				Log.TryAddMessage("Changed successfully.");
			}
			return true;
		}
		/// <summary>
		/// Replaces each invalid enumerated string and an out-of-range font size with a fallback
		/// and returns DefaultResult (true when omitted) unless a replacement happened. External
		/// names, booleans and Shadows.Strength are not checked.
		/// </summary>
		public static bool CheckConfiguration(bool DefaultResult = true)
		{
			// "System" is also rejected when Windows10.LastWindows10 is false, so on such a system
			// a saved "System" becomes "Dark".
			if ((Appearance.Theme != "Dark" && Appearance.Theme != "Light" && Appearance.Theme != "System") || (Appearance.Theme == "System" && !Windows10.LastWindows10))
			{
				Appearance.Theme = "Dark";
				DefaultResult = false;
			}
			// Any other name, including an empty one, falls back to GMD1.
			if (Appearance.Dark.InternalThemeName != "GMD1" && Appearance.Dark.InternalThemeName != "GMD2" && Appearance.Dark.InternalThemeName != "Discord" && Appearance.Dark.InternalThemeName != "Contrast")
			{
				Appearance.Dark.InternalThemeName = "GMD1";
				DefaultResult = false;
			}
			if (Appearance.Dark.InternalAccentName != "DeepPurple" && Appearance.Dark.InternalAccentName != "Blue")
			{
				Appearance.Dark.InternalAccentName = "DeepPurple";
				DefaultResult = false;
			}
			if (Appearance.Light.InternalThemeName != "GMD1" && Appearance.Light.InternalThemeName != "Contrast")
			{
				Appearance.Light.InternalThemeName = "GMD1";
				DefaultResult = false;
			}
			if (Appearance.Light.InternalAccentName != "DeepPurple" && Appearance.Light.InternalAccentName != "Blue")
			{
				Appearance.Light.InternalAccentName = "DeepPurple";
				DefaultResult = false;
			}
			// The range is inclusive: 0.5 and 1.5 pass, while 0.4 or 1.6 become 1.
			if (Appearance.Fonts.Size < 0.5 || Appearance.Fonts.Size > 1.5)
			{
				Appearance.Fonts.Size = 1;
				DefaultResult = false;
			}
			if (Appearance.InternalLocalizationName != "Ru" && Appearance.InternalLocalizationName != "En")
			{
				Appearance.InternalLocalizationName = "En";
				DefaultResult = false;
			}
			// "0" is the string that disables tooltips, not a number.
			if (Appearance.ToolTips != "0" && Appearance.ToolTips != "System" && Appearance.ToolTips != "Long")
			{
				Appearance.ToolTips = "Long";
				DefaultResult = false;
			}
			if (Appearance.Borders.Width != "Thinest" && Appearance.Borders.Width != "Thin" && Appearance.Borders.Width != "Average" && Appearance.Borders.Width != "Wide" && Appearance.Borders.Width != "Widest")
			{
				Appearance.Borders.Width = "Thin";
				DefaultResult = false;
			}
			if (Appearance.Fonts.AntialiasingMode != "Off" && Appearance.Fonts.AntialiasingMode != "Normal" && Appearance.Fonts.AntialiasingMode != "On")
			{
				Appearance.Fonts.AntialiasingMode = "Normal";
				DefaultResult = false;
			}
			Log.TryAddMessage("MainConfiguration checked (" + DefaultResult + ").", LogMessage.MessageTypes.GMI_REFRESHING);
			return DefaultResult;
		}
		/// <summary>
		/// Produces one "[Key=Value]" line per setting, the format Read parses, between a header
		/// and a trailer line that contain no brackets. Booleans go through Converters.BoolToString
		/// and ContentCaching.Mode through NBoolToString; Fonts.Size and Shadows.Strength use
		/// default ToString, so Fonts.Size follows the current culture's decimal separator.
		/// </summary>
		public static string[] GenerateMainConfiguration()
		{
			Log.TryAddMessage("Generating MainConfiguration lines...", LogMessage.MessageTypes.DMI_RESERVED);
			// Misc.LastApplicationBuild records the running build, so the next launch compares
			// equal unless the build has changed; Misc.LastAcceptedLegalInformationVersion is
			// written as a fixed 1.
			return
				new List<string>()
				{
					"This is configuration file of GalviVik software generated automatically. Please do not change it by hand if you are not sure what you are doing.",
					#region Misc
					#region Misc.LastApplicationBuild
					"[Misc.LastApplicationBuild=" + AppInfo.Current.BuildNumber + "]",
					#endregion
					#region Misc.LastAcceptedLegalInformationVersion
					"[Misc.LastAcceptedLegalInformationVersion=1]",
					#endregion
					#endregion
					#region Appearance
					#region Appearance.InternalLocalizationName
					"[Appearance.InternalLocalizationName=" + Appearance.InternalLocalizationName + "]",
					#endregion
					#region Appearance.UseExternalLocalization
					"[Appearance.UseExternalLocalization=" + Converters.BoolToString(Appearance.UseExternalLocalization) + "]",
					#endregion
					#region Appearance.ExternalLocalizationName
					"[Appearance.ExternalLocalizationName=" + Appearance.ExternalLocalizationName + "]",
					#endregion
					#region Appearance.Theme
					"[Appearance.Theme=" + Appearance.Theme + "]",
					#endregion
					#region Appearance.Dark.InternalThemeName
					"[Appearance.Dark.InternalThemeName=" + Appearance.Dark.InternalThemeName + "]",
					#endregion
					#region Appearance.Dark.UseExternalTheme
					"[Appearance.Dark.UseExternalTheme=" + Converters.BoolToString(Appearance.Dark.UseExternalTheme) + "]",
					#endregion
					#region Appearance.Dark.ExternalThemeName
					"[Appearance.Dark.ExternalThemeName=" + Appearance.Dark.ExternalThemeName + "]",
					#endregion
					#region Appearance.Dark.InternalAccentName
					"[Appearance.Dark.InternalAccentName=" + Appearance.Dark.InternalAccentName + "]",
					#endregion
					#region Appearance.Dark.UseExternalAccent
					"[Appearance.Dark.UseExternalAccent=" + Converters.BoolToString(Appearance.Dark.UseExternalAccent) + "]",
					#endregion
					#region Appearance.Dark.ExternalAccentName
					"[Appearance.Dark.ExternalAccentName=" + Appearance.Dark.ExternalAccentName + "]",
					#endregion
					#region Appearance.Light.InternalThemeName
					"[Appearance.Light.InternalThemeName=" + Appearance.Light.InternalThemeName + "]",
					#endregion
					#region Appearance.Light.UseExternalTheme
					"[Appearance.Light.UseExternalTheme=" + Converters.BoolToString(Appearance.Light.UseExternalTheme) + "]",
					#endregion
					#region Appearance.Light.ExternalThemeName
					"[Appearance.Light.ExternalThemeName=" + Appearance.Light.ExternalThemeName + "]",
					#endregion
					#region Appearance.Light.InternalAccentName
					"[Appearance.Light.InternalAccentName=" + Appearance.Light.InternalAccentName + "]",
					#endregion
					#region Appearance.Light.UseExternalAccent
					"[Appearance.Light.UseExternalAccent=" + Converters.BoolToString(Appearance.Light.UseExternalAccent) + "]",
					#endregion
					#region Appearance.Light.ExternalAccentName
					"[Appearance.Light.ExternalAccentName=" + Appearance.Light.ExternalAccentName + "]",
					#endregion
					#region Appearance.Borders.Enable
					"[Appearance.Borders.Enable=" + Converters.BoolToString(Appearance.Borders.Enable) + "]",
					#endregion
					#region Appearance.Borders.Width
					"[Appearance.Borders.Width=" + Appearance.Borders.Width + "]",
					#endregion
					#region Appearance.Borders.AccentColor
					"[Appearance.Borders.AccentColor=" + Converters.BoolToString(Appearance.Borders.AccentColor) + "]",
					#endregion
					#region Appearance.Shadows.Enable
					"[Appearance.Shadows.Enable=" + Converters.BoolToString(Appearance.Shadows.Enable) + "]",
					#endregion
					#region Appearance.Shadows.Strength
					"[Appearance.Shadows.Strength=" + Appearance.Shadows.Strength + "]",
					#endregion
					#region Appearance.Shadows.AccentColor
					"[Appearance.Shadows.AccentColor=" + Converters.BoolToString(Appearance.Shadows.AccentColor) + "]",
					#endregion
					#region Appearance.ToolTips
					"[Appearance.ToolTips=" + Appearance.ToolTips + "]",
					#endregion
					#region Appearance.TransparencyOnDrag
					"[Appearance.TransparencyOnDrag=" + Converters.BoolToString(Appearance.TransparencyOnDrag) + "]",
					#endregion
					#region Appearance.Fonts.Size
					"[Appearance.Fonts.Size=" + Appearance.Fonts.Size + "]",
					#endregion
					#region Appearance.Fonts.AntialiasingMode
					"[Appearance.Fonts.AntialiasingMode=" + Appearance.Fonts.AntialiasingMode + "]",
					#endregion
					#region Appearance.Performance.ContentCaching.Mode
					"[Appearance.Performance.ContentCaching.Mode=" + Converters.NBoolToString(Appearance.Performance.ContentCaching.Mode) + "]",
					#endregion
					#region Appearance.Performance.ContentCaching.Autoload
					"[Appearance.Performance.ContentCaching.Autoload=" + Converters.BoolToString(Appearance.Performance.ContentCaching.Autoload) + "]",
					#endregion
					#region Appearance.Performance.Animations
					"[Appearance.Performance.Animations=" + Converters.BoolToString(Appearance.Performance.Animations) + "]",
					#endregion
					#region Appearance.Performance.ShadowsQuality
					"[Appearance.Performance.ShadowsQuality=" + Converters.BoolToString(Appearance.Performance.ShadowsQuality) + "]",
					#endregion
					#region Appearance.Performance.AutoupdateSystemTheme
					"[Appearance.Performance.AutoupdateSystemTheme=" + Converters.BoolToString(Appearance.Performance.AutoupdateSystemTheme) + "]",
					#endregion
					#region Appearance.Controlls.ShowHistory
					"[Appearance.Controlls.ShowHistory=" + Converters.BoolToString(Appearance.Controlls.ShowHistory) + "]",
					#endregion
					#region Appearance.Controlls.ShowSets
					"[Appearance.Controlls.ShowSets=" + Converters.BoolToString(Appearance.Controlls.ShowSets) + "]",
					#endregion
					#region Appearance.Controlls.HideCopyEncryptedB
					"[Appearance.Controlls.HideCopyEncryptedB=" + Converters.BoolToString(Appearance.Controlls.HideCopyEncryptedB) + "]",
					#endregion
					#region Appearance.Controlls.HideCopyDecryptedB
					"[Appearance.Controlls.HideCopyDecryptedB=" + Converters.BoolToString(Appearance.Controlls.HideCopyDecryptedB) + "]",
					#endregion
					#region Appearance.Controlls.DebugSuite
					"[Appearance.Controlls.DebugSuite=" + Converters.BoolToString(Appearance.Controlls.DebugSuite) + "]",
					#endregion
					#endregion
					#region Functional
					#region Functional.KeepEncryptionHistory
					"[Functional.KeepEncryptionHistory=" + Converters.BoolToString(Functional.KeepEncryptionHistory) + "]",
					#endregion
					#region Functional.Encryption
					#region Functional.Encryption.AutoCopyEncrypted
					"[Functional.Encryption.AutoCopyEncrypted=" + Converters.BoolToString(Functional.Encryption.AutoCopyEncrypted) + "]",
					#endregion
					#region Functional.Encryption.AutoCopyDecrypted
					"[Functional.Encryption.AutoCopyDecrypted=" + Converters.BoolToString(Functional.Encryption.AutoCopyDecrypted) + "]",
					#endregion
					#endregion
					#region Functional.UserPerformed
					#region Functional.UserPerformed.ChangelogUnavailableInYourLanguage
					"[Functional.UserPerformed.ChangelogUnavailableInYourLanguage=" + Converters.BoolToString(Functional.UserPerformed.ChangelogUnavailableInYourLanguage) + "]",
					#endregion
					#region Functional.UserPerformed.SCMIntroduction
					"[Functional.UserPerformed.SCMIntroduction=" + Converters.BoolToString(Functional.UserPerformed.SCMIntroduction) + "]",
					#endregion
					#endregion
					#endregion
					#region Debug
					#region Debug.AllowUnstableFunctional
					"[Debug.AllowUnstableFunctional=" + Converters.BoolToString(Debug.AllowUnstableFunctional) + "]",
					#endregion
					#region Debug.Logging
					"[Debug.Logging=" + Converters.BoolToString(Debug.Logging) + "]",
					#endregion
					#region Debug.AdvancedLogging
					"[Debug.AdvancedLogging=" + Converters.BoolToString(Debug.AdvancedLogging) + "]",
					#endregion
					#region Debug.LogAutoupdate
					"[Debug.LogAutoupdate=" + Converters.BoolToString(Debug.LogAutoupdate) + "]",
					#endregion
					#region Debug.ToggleSuiteLayouts
					"[Debug.ToggleSuiteLayouts=" + Converters.BoolToString(Debug.ToggleSuiteLayouts) + "]",
					#endregion
					#region Debug.SaveLogOnCrash
					"[Debug.SaveLogOnCrash=" + Converters.BoolToString(Debug.SaveLogOnCrash) + "]",
					#region Debug.SaveLogOnCrash.OpenSavedCrashInfo
					"[Debug.SaveLogOnCrash.OpenSavedCrashInfo=" + Converters.BoolToString(Debug.OpenSavedCrashInfo) + "]",
					#endregion
					#endregion
					#endregion
				"The author of GalviVik is dalretix"}
			.ToArray();
		}
		/// <summary>
		/// Returns 0 after writing an existing file, 33 when the file had to be created first, 4
		/// when the inner write failed (replacing 33), and 1 when the outer block failed. The whole
		/// file is overwritten, so any line not produced by GenerateMainConfiguration is lost.
		/// </summary>
		public static byte Save(string FileName = MainConfiguration)
		{
			byte Response = 0;
			try
			{
				Log.TryAddMessage("Saving configuration in '" + FileName + "'...", LogMessage.MessageTypes.DMI_RESERVED);
				try
				{
					if (!System.IO.File.Exists(FileName))
					{
						// File.Create returns an open stream; closing it releases the handle
						// before WriteAllLines opens the same file.
						System.IO.File.Create(FileName).Close();
						Response = 33;
					}
					System.IO.File.WriteAllLines(FileName, GenerateMainConfiguration());
				}
				catch
				{
					Response = 4;
					Log.TryAddMessage("Unknown System.IO writing error(032)", LogMessage.MessageTypes.DI_WARNING);
				}
				Log.TryAddMessage("File writed(" + Response + ")");
			}
			catch
			{
				Response = 1;
				Log.TryAddMessage("Unknown Save() error(031)", LogMessage.MessageTypes.DI_WARNING);
			}
			return Response;
		}
		/// <summary>
		/// Entries have the form "[S=Name#Hex]": S "B" adds a SolidColorBrush and "C" a Color,
		/// while any other letter adds nothing. "[B=MainBG#FF202020]" adds a brush named "MainBG"
		/// built from "#FF202020". Parsing stops at the first exception, keeping entries added
		/// before it.
		/// </summary>
		public static void Load_Colors(string Data)
		{
			Log.TryAddMessage("Loading colors from text(" + Data.Length + ")...", LogMessage.MessageTypes.GMI_REFRESHING);
			try
			{
				ushort i = 0;
				while (i + 1 < Data.Length)
				{
					string Souce = "";
					string Name = "";
					string Value = "";
					while (Data[i] != '[') { i++; }
					i++;
					while (Data[i] != '=')
					{
						Souce += Data[i];
						i++;
					}
					i++;
					// Name ends at '#', which stays as the first character of Value for
					// ColorConverter; the value loop leaves i on ']', which the next pass skips
					// while looking for '['.
					while (Data[i] != '#')
					{
						Name += Data[i];
						i++;
					}
					while (Data[i] != ']')
					{
						Value += Data[i];
						i++;
					}
					if (Debug.AdvancedLogging)
					{
						Log.TryAddMessage("Adding '" + Souce + "' resource named '" + Name + "' with value '" + Value + "' under cursor position " + i + "...", LogMessage.MessageTypes.GMI_FUNCTION);
					}
					// Removing first avoids the duplicate-key exception from
					// ResourceDictionary.Add; because it happens before the source check, an entry
					// with an unknown letter deletes any existing resource of that name.
					Application.Current.Resources.Remove(Name);
					if (Souce == "B")
					{
						Application.Current.Resources.Add(Name, new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Value)));
					}
					else
					{
						if (Souce == "C")
						{
							Application.Current.Resources.Add(Name, (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Value));
						}
						else
						{
							if (Debug.AdvancedLogging)
							{
								Log.TryAddMessage("Unknown command.", LogMessage.MessageTypes.DI_WARNING);
							}
						}
					}
				}
				Log.TryAddMessage("Colors loaded successfully.");
			}
			catch
			{
				Log.TryAddMessage("Unknown error while loading.", LogMessage.MessageTypes.DI_WARNING);
			}
		}
		/// <summary>
		/// '├' starts a normal string and '╠' a tooltip string, '=' separates name from text, and
		/// '┤' ends the text; each entry becomes a string resource. With Appearance.ToolTips "0" a
		/// tooltip's text is skipped, so "╠CopyHint=Copy result┤" adds "CopyHint" as "" instead of
		/// "Copy result" and the key still exists.
		/// </summary>
		public static void Load_Localization(string Data)
		{
			Log.TryAddMessage("Loading Localization from text (" + Data.Length + ")...", LogMessage.MessageTypes.SCMI_REPEATING);
			try
			{
				ushort i = 0;
				while (i + 1 < Data.Length)
				{
					string Name = "";
					string Value = "";
					bool ToolTip = false;
					// Scans to the next entry marker, ignoring text between entries; with no
					// marker left the index runs past the end and the exception ends parsing.
					while (true)
					{
						if (Data[i] == '├')
						{
							break;
						}
						else
						{
							if (Data[i] == '╠')
							{
								ToolTip = true;
								break;
							}
						}
						i++;
					}
					i++;
					while (Data[i] != '=')
					{
						Name += Data[i];
						i++;
					}
					i++;
					if (ToolTip == true && Appearance.ToolTips == "0")
					{
						while (Data[i] != '┤')
						{
							i++;
						}
					}
					else
					{
						while (Data[i] != '┤')
						{
							Value += Data[i];
							i++;
						}
					}
					i++;
					if (Debug.AdvancedLogging)
					{
						Log.TryAddMessage("Adding ('" + ToolTip + "', '" + Appearance.ToolTips + "') resource named '" + Name + "' with value '" + Value + "' under cursor position " + i + "...", LogMessage.MessageTypes.GMI_FUNCTION);
					}
					// Replaces keys shared with an earlier load, but keys that only the earlier
					// localization had stay in resources.
					Application.Current.Resources.Remove(Name);
					Application.Current.Resources.Add(Name, Value);
				}
				Log.TryAddMessage("Localization loaded successfully.", LogMessage.MessageTypes.GMI_COMPLETE);
			}
			catch
			{
				Log.TryAddMessage("Unknown error while loading.", LogMessage.MessageTypes.DI_WARNING);
			}
		}
		/// <summary>
		/// With Reload true and an unchanged theme the call does nothing; Reload false forces the
		/// update without reloading resources. It updates the theme selectors in whichever of the
		/// main window and appearance settings page exist, recomputes LoadedTheme and does not
		/// save.
		/// </summary>
		public static void ChangeTheme(string NewTheme, bool Reload = true)
		{
			Log.TryAddMessage("Changing theme to '" + NewTheme + "', reload flag is '" + Reload + "'...", LogMessage.MessageTypes.DMI_RESERVED);
			if (Appearance.Theme != NewTheme || !Reload)
			{
				Appearance.Theme = NewTheme;
				if (WindowMenager.MainWindow != null)
				{
					switch (NewTheme)
					{
						case "Dark":
							WindowMenager.MainWindow.Theme_Dark.IsSelected = true;
							break;
						case "Light":
							WindowMenager.MainWindow.Theme_Light.IsSelected = true;
							break;
						case "System":
							WindowMenager.MainWindow.Theme_System.IsSelected = true;
							break;
					}
				}
				if (WindowMenager.SettingsPages.Appearance != null)
				{
					switch (NewTheme)
					{
						case "Dark":
							WindowMenager.SettingsPages.Appearance.Theme_Dark.IsChecked = true;
							break;
						case "Light":
							WindowMenager.SettingsPages.Appearance.Theme_Light.IsChecked = true;
							break;
						case "System":
							WindowMenager.SettingsPages.Appearance.Theme_System.IsChecked = true;
							break;
					}
				}
				// An unrecognized theme string leaves LoadedTheme as it was; "System" queries the
				// current system theme on each call.
				switch (NewTheme)
				{
					case "Light":
						LoadedTheme = false;
						break;
					case "Dark":
						LoadedTheme = true;
						break;
					case "System":
						LoadedTheme = Windows10.CheckForWindows10Theme();
						break;
				}
				if (Reload)
				{
					Reload_Theme();
				}
				if (WindowMenager.SettingsPages.Styles != null)
				{
					WindowMenager.SettingsPages.Styles.SetCurrent();
				}
			}
		}
		/// <summary>
		/// Strings in resources change immediately only when
		/// Flags.RewriteLoadedLocalizationOnLocalizationChanging is set; otherwise the saved name
		/// takes effect when Initialization loads it on the next start. The new name is not
		/// validated here, but CheckConfiguration at the next start turns an unknown one into "En".
		/// </summary>
		public static void ChangeLocalization(string NewLocalization)
		{
			Log.TryAddMessage("Changing localization to '" + NewLocalization + "'...", LogMessage.MessageTypes.DMI_RESERVED);
			Appearance.InternalLocalizationName = NewLocalization;
			if (Flags.RewriteLoadedLocalizationOnLocalizationChanging)
			{
				LoadedLocalization = NewLocalization;
			}
			Functional.UserPerformed.ChangelogUnavailableInYourLanguage = true;
			if (Flags.RewriteLoadedLocalizationOnLocalizationChanging)
			{
				Load_Localization(InteractFS.ReadTextFromEmbededResource("Appearance.Localizations." + NewLocalization + ".txt"));
			}
			Save(MainConfiguration);
		}
		/// <summary>
		/// Localization is re-read only when switching into or out of "0", since only that changes
		/// whether Load_Localization keeps tooltip texts: "Long" to "0" reloads the strings with
		/// tooltips emptied, while "System" to "Long" only changes the duration resource. The
		/// reload uses LoadedLocalization, the strings currently shown.
		/// </summary>
		public static void Change_ToolTips(string NewToolTips)
		{
			Log.TryAddMessage("Changing ToolTips to '" + NewToolTips + "'...", LogMessage.MessageTypes.DMI_RESERVED);
			if (NewToolTips != "0" && Appearance.ToolTips == "0")
			{
				Appearance.ToolTips = NewToolTips;
				Load_Localization(InteractFS.ReadTextFromEmbededResource("Appearance.Localizations." + LoadedLocalization + ".txt"));
			}
			else if (NewToolTips == "0" && Appearance.ToolTips != "0")
			{
				Appearance.ToolTips = NewToolTips;
				Load_Localization(InteractFS.ReadTextFromEmbededResource("Appearance.Localizations." + LoadedLocalization + ".txt"));
			}
			else
			{
				Appearance.ToolTips = NewToolTips;
			}
			Reload_ToolTips();
			Save(MainConfiguration);
		}
		/// <summary>
		/// Refreshes what depends on LoadedTheme: both palettes, which in turn refresh shadows and
		/// border color, the antialiasing mode, which differs by theme in Normal mode, and the icon
		/// file.
		/// </summary>
		public static void Reload_Theme()
		{
			Log.TryAddMessage("Reloading theme...", LogMessage.MessageTypes.DMI_RESERVED);
			Reload_Colors_Gray();
			Reload_Colors_Accent();
			Reload_Fonts_AntialiasingMode();
			Reload_Icon();
		}
		/// <summary>
		/// Same steps as Reload_Theme, ending with the grayscale icon variant.
		/// </summary>
		public static void Reload_Theme_LetsGetStarted()
		{
			Log.TryAddMessage("Reloading theme for LetsGetStarted...", LogMessage.MessageTypes.DMI_RESERVED);
			Reload_Colors_Gray();
			Reload_Colors_Accent();
			Reload_Fonts_AntialiasingMode();
			Reload_Icon_LetsGetStarted();
		}
		/// <summary>
		/// An unreadable external file falls back to the embedded GMD1 set; otherwise the embedded
		/// name is built from InternalThemeName, e.g.
		/// "Appearance.Themes.Colors.Gray.Contrast.Dark.txt".
		/// </summary>
		public static void Reload_Colors_Gray()
		{
			Log.TryAddMessage("Reloading gray colors...", LogMessage.MessageTypes.SCMI_REPEATING);
			bool? Readed;
			if (LoadedTheme)
			{
				if (Appearance.Dark.UseExternalTheme)
				{
					Readed = InteractFS.TryReadTextFromFile(Appearance.Dark.ExternalThemeName, out string Text);
					if (Readed == true)
					{
						Load_Colors(Text);
					}
					else
					{
						Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Gray.GMD1.Dark.txt"));
					}
				}
				else
				{
					Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Gray." + Appearance.Dark.InternalThemeName + ".Dark.txt"));
				}
			}
			else
			{
				if (Appearance.Light.UseExternalTheme)
				{
					Readed = InteractFS.TryReadTextFromFile(Appearance.Light.ExternalThemeName, out string Text);
					if (Readed == true)
					{
						Load_Colors(Text);
					}
					else
					{
						Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Gray.GMD1.Light.txt"));
					}
				}
				else
				{
					Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Gray." + Appearance.Light.InternalThemeName + ".Light.txt"));
				}
			}
			// Shadows and border color are refreshed here only when they use non-accent colors,
			// because those look up keys from the gray files; Reload_Colors_Accent covers the
			// accent case.
			if (!Appearance.Shadows.AccentColor)
			{
				Reload_Shadows();
			}
			if (!Appearance.Borders.AccentColor)
			{
				Reload_Borders_Accent();
			}
		}
		/// <summary>
		/// Mirrors Reload_Colors_Gray for the accent palette, with the embedded DeepPurple set as
		/// the fallback for an unreadable external file.
		/// </summary>
		public static void Reload_Colors_Accent()
		{
			Log.TryAddMessage("Reloading accent colors...", LogMessage.MessageTypes.SCMI_REPEATING);
			bool? Readed;
			if (LoadedTheme)
			{
				if (Appearance.Dark.UseExternalAccent)
				{
					Readed = InteractFS.TryReadTextFromFile(Appearance.Dark.ExternalAccentName, out string Text);
					if (Readed == true)
					{
						Load_Colors(Text);
					}
					else
					{
						Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Accents.DeepPurple.Dark.txt"));
					}
				}
				else
				{
					Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Accents." + Appearance.Dark.InternalAccentName + ".Dark.txt"));
				}
			}
			else
			{
				if (Appearance.Light.UseExternalAccent)
				{
					Readed = InteractFS.TryReadTextFromFile(Appearance.Light.ExternalAccentName, out string Text);
					if (Readed == true)
					{
						Load_Colors(Text);
					}
					else
					{
						Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Accents.DeepPurple.Light.txt"));
					}
				}
				else
				{
					Load_Colors(InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors.Accents." + Appearance.Light.InternalAccentName + ".Light.txt"));
				}
			}
			// Only accent-colored shadows and borders depend on the keys just loaded, so only
			// those are refreshed here.
			if (Appearance.Shadows.AccentColor)
			{
				Reload_Shadows();
			}
			if (Appearance.Borders.AccentColor)
			{
				Reload_Borders_Accent();
			}
		}
		public static void Reload_Icon()
		{
			Log.TryAddMessage("Reloading icon...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("GalviVikIcon");
			IconForAbout = new System.Windows.Media.Imaging.BitmapImage();
			IconForAbout.BeginInit();
			// bool.ToString gives "True" or "False", so the dark theme loads "ForAbout_True.png"
			// and the light theme "ForAbout_False.png".
			IconForAbout.UriSource = new Uri("pack://application:,,,/Appearance/Icon/ForAbout_" + LoadedTheme + ".png", UriKind.Absolute);
			// OnLoad decodes the whole image at EndInit, so nothing stays tied to the source
			// afterwards.
			IconForAbout.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
			IconForAbout.EndInit();
			Application.Current.Resources.Add("GalviVikIcon", IconForAbout);
		}
		public static void Reload_Icon_LetsGetStarted()
		{
			Log.TryAddMessage("Reloading icon for LetsGetStarted...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("GalviVikIcon");
			Application.Current.Resources.Remove("GalviVikIcon_OpacityMask");
			IconForAbout = new System.Windows.Media.Imaging.BitmapImage();
			IconForAbout.BeginInit();
			IconForAbout.UriSource = new Uri("pack://application:,,,/Appearance/Icon/ForAbout_" + LoadedTheme + ".png", UriKind.Absolute);
			IconForAbout.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
			IconForAbout.EndInit();
			// The grayscale Gray16 copy becomes GalviVikIcon, while the colored original is stored
			// separately as GalviVikIcon_OpacityMask.
			System.Windows.Media.Imaging.FormatConvertedBitmap Converted = new System.Windows.Media.Imaging.FormatConvertedBitmap();
			Converted.BeginInit();
			Converted.Source = IconForAbout;
			Converted.DestinationFormat = System.Windows.Media.PixelFormats.Gray16;
			Converted.EndInit();
			Application.Current.Resources.Add("GalviVikIcon", Converted);
			Application.Current.Resources.Add("GalviVikIcon_OpacityMask", IconForAbout);
		}
		//Resources
		public static void Reload_Borders_Enable()
		{
			// Disabled borders get zero thickness and a default brush in place of what
			// Reload_Borders_Width and Reload_Borders_Accent would add.
			Log.TryAddMessage("Reloading borders enabling...", LogMessage.MessageTypes.SCMI_REPEATING);
			if (Appearance.Borders.Enable)
			{
				Reload_Borders_Width();
				Reload_Borders_Accent();
			}
			else
			{
				Application.Current.Resources.Remove("Borders_Thickness");
				Application.Current.Resources.Add("Borders_Thickness", new Thickness(0));
				Application.Current.Resources.Remove("Borders_Color");
				Application.Current.Resources.Add("Borders_Color", new System.Windows.Media.SolidColorBrush());
			}
		}
		public static void Reload_Borders_Width()
		{
			Log.TryAddMessage("Reloading borders width...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("Borders_Thickness");
			// A width outside the five names leaves Borders_Thickness removed with nothing added
			// back.
			switch (Appearance.Borders.Width)
			{
				case "Thinest":
					Application.Current.Resources.Add("Borders_Thickness", new Thickness(0.5));
					break;
				case "Thin":
					Application.Current.Resources.Add("Borders_Thickness", new Thickness(1));
					break;
				case "Average":
					Application.Current.Resources.Add("Borders_Thickness", new Thickness(3.5));
					break;
				case "Wide":
					Application.Current.Resources.Add("Borders_Thickness", new Thickness(10));
					break;
				case "Widest":
					Application.Current.Resources.Add("Borders_Thickness", new Thickness(20));
					break;
			}
		}
		public static void Reload_Borders_Accent()
		{
			Log.TryAddMessage("Reloading borders color...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("Borders_Color");
			if (Appearance.Borders.AccentColor)
			{
				// FindResource throws when the key is missing, so a color file defining
				// iLowestAccent or LowestFG has to be loaded first; this runs regardless of
				// Borders.Enable, so a later color reload puts a real color back while the
				// thickness stays 0.
				Application.Current.Resources.Add("Borders_Color", Application.Current.FindResource("iLowestAccent"));
			}
			else
			{
				Application.Current.Resources.Add("Borders_Color", Application.Current.FindResource("LowestFG"));
			}
		}
		public static void Reload_ToolTips()
		{
			Log.TryAddMessage("Reloading tooltips...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("ToolTipShowDuration");
			Application.Current.Resources.Remove("ToolTipVisibility");
			// 5000 ms is 5 seconds and 12960000 ms is 12960 seconds, or 3.6 hours; any other value
			// leaves both keys removed.
			switch (Appearance.ToolTips)
			{
				case "0":
					Application.Current.Resources.Add("ToolTipShowDuration", 0);
					Application.Current.Resources.Add("ToolTipVisibility", Visibility.Collapsed);
					break;
				case "System":
					Application.Current.Resources.Add("ToolTipShowDuration", 5000);
					Application.Current.Resources.Add("ToolTipVisibility", Visibility.Visible);
					break;
				case "Long":
					Application.Current.Resources.Add("ToolTipShowDuration", 12960000);
					Application.Current.Resources.Add("ToolTipVisibility", Visibility.Visible);
					break;
			}
		}
		public static void Reload_Shadows()
		{
			Log.TryAddMessage("Reloading shadows...", LogMessage.MessageTypes.SCMI_REPEATING);
			// A new effect is created on each call and published under the same key, replacing the
			// previous one.
			Shadows = new System.Windows.Media.Effects.DropShadowEffect();
			Shadows.ShadowDepth = 0;
			Application.Current.Resources.Remove("ShadowsEffectEnable");
			Application.Current.Resources.Remove("Shadows_Margin");
			if (Appearance.Shadows.Enable)
			{
				if (Appearance.Shadows.AccentColor)
				{
					// Window_ShadowC comes from the accent files and CLowestFG from the gray
					// files, which is why each color reload calls this method for its own case.
					Shadows.Color = (System.Windows.Media.Color)Application.Current.FindResource("Window_ShadowC");
				}
				else
				{
					Shadows.Color = (System.Windows.Media.Color)Application.Current.FindResource("CLowestFG");
				}
				Shadows.Direction = 270;
				// ShadowDepth 0 keeps the shadow centered behind the element, so with the default
				// Strength of 10 it spreads as a 10-unit blur on all sides, and Shadows_Margin of
				// 10 leaves room for it.
				Shadows.BlurRadius = Appearance.Shadows.Strength;
				if (Appearance.Performance.ShadowsQuality)
				{
					Shadows.RenderingBias = System.Windows.Media.Effects.RenderingBias.Quality;
				}
				else
				{
					Shadows.RenderingBias = System.Windows.Media.Effects.RenderingBias.Performance;
				}
				Application.Current.Resources.Add("Shadows_Margin", new Thickness(10));
			}
			else
			{
				// A disabled shadow is fully transparent with zero blur and opacity, and the
				// margin collapses to 0.
				Shadows.Color = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
				Shadows.Direction = 0;
				Shadows.BlurRadius = 0;
				Shadows.RenderingBias = System.Windows.Media.Effects.RenderingBias.Performance;
				Shadows.Opacity = 0;
				Application.Current.Resources.Add("Shadows_Margin", new Thickness(0));
			}
			Application.Current.Resources.Add("ShadowsEffectEnable", Shadows);
		}
		public static void Reload_Fonts_Size()
		{
			Log.TryAddMessage("Reloading font sizes...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("FontSize_Normal");
			// With Size 1.25 the four keys become 20, 25, 30 and 45.
			Application.Current.Resources.Add("FontSize_Normal", Appearance.Fonts.Size * 16);
			Application.Current.Resources.Remove("FontSize_Bigger");
			Application.Current.Resources.Add("FontSize_Bigger", Appearance.Fonts.Size * 20);
			Application.Current.Resources.Remove("FontSize_Biggerer");
			Application.Current.Resources.Add("FontSize_Biggerer", Appearance.Fonts.Size * 24);
			Application.Current.Resources.Remove("FontSize_Biggest");
			Application.Current.Resources.Add("FontSize_Biggest", Appearance.Fonts.Size * 36);
		}
		public static void Reload_Fonts_AntialiasingMode()
		{
			Log.TryAddMessage("Reloading fonts antialiasing mode...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("NormalHeader");
			Application.Current.Resources.Remove("NormalText");
			Application.Current.Resources.Remove("InvertedHeader");
			Application.Current.Resources.Remove("InvertedText");
			// Display mode is used for Off; in Normal mode the dark theme gives Display to
			// NormalText and the light theme to InvertedText, with Ideal everywhere else. An
			// unknown mode leaves all four keys removed.
			switch (Appearance.Fonts.AntialiasingMode)
			{
				case "Off":
					Application.Current.Resources.Add("NormalHeader", System.Windows.Media.TextFormattingMode.Display);
					Application.Current.Resources.Add("NormalText", System.Windows.Media.TextFormattingMode.Display);
					Application.Current.Resources.Add("InvertedHeader", System.Windows.Media.TextFormattingMode.Display);
					Application.Current.Resources.Add("InvertedText", System.Windows.Media.TextFormattingMode.Display);
					break;
				case "Normal":
					if (LoadedTheme)
					{
						Application.Current.Resources.Add("NormalHeader", System.Windows.Media.TextFormattingMode.Ideal);
						Application.Current.Resources.Add("NormalText", System.Windows.Media.TextFormattingMode.Display);
						Application.Current.Resources.Add("InvertedHeader", System.Windows.Media.TextFormattingMode.Ideal);
						Application.Current.Resources.Add("InvertedText", System.Windows.Media.TextFormattingMode.Ideal);
					}
					else
					{
						Application.Current.Resources.Add("NormalHeader", System.Windows.Media.TextFormattingMode.Ideal);
						Application.Current.Resources.Add("NormalText", System.Windows.Media.TextFormattingMode.Ideal);
						Application.Current.Resources.Add("InvertedHeader", System.Windows.Media.TextFormattingMode.Ideal);
						Application.Current.Resources.Add("InvertedText", System.Windows.Media.TextFormattingMode.Display);
					}
					break;
				case "On":
					Application.Current.Resources.Add("NormalHeader", System.Windows.Media.TextFormattingMode.Ideal);
					Application.Current.Resources.Add("NormalText", System.Windows.Media.TextFormattingMode.Ideal);
					Application.Current.Resources.Add("InvertedHeader", System.Windows.Media.TextFormattingMode.Ideal);
					Application.Current.Resources.Add("InvertedText", System.Windows.Media.TextFormattingMode.Ideal);
					break;
			}
		}
		public static void Reload_Controlls_Encrypted()
		{
			Log.TryAddMessage("Reloading encrypted controll...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("CopyEncryptedB_Visibility");
			// True collapses the copy button for encrypted text; false shows it.
			if (Appearance.Controlls.HideCopyEncryptedB)
			{
				Application.Current.Resources.Add("CopyEncryptedB_Visibility", Visibility.Collapsed);
			}
			else
			{
				Application.Current.Resources.Add("CopyEncryptedB_Visibility", Visibility.Visible);
			}
		}
		public static void Reload_Controlls_Decrypted()
		{
			Log.TryAddMessage("Reloading decrypted controll...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("CopyDecryptedB_Visibility");
			// True collapses the copy button for decrypted text; false shows it.
			if (Appearance.Controlls.HideCopyDecryptedB)
			{
				Application.Current.Resources.Add("CopyDecryptedB_Visibility", Visibility.Collapsed);
			}
			else
			{
				Application.Current.Resources.Add("CopyDecryptedB_Visibility", Visibility.Visible);
			}
		}
		public static void Reload_Controlls_DebugSuite()
		{
			Log.TryAddMessage("Reloading DebugSuite controll...", LogMessage.MessageTypes.SCMI_REPEATING);
			Application.Current.Resources.Remove("DebugSuiteVisibility");
			// Unlike the copy buttons, a true value here makes the element visible.
			if (Appearance.Controlls.DebugSuite)
			{
				Application.Current.Resources.Add("DebugSuiteVisibility", Visibility.Visible);
			}
			else
			{
				Application.Current.Resources.Add("DebugSuiteVisibility", Visibility.Collapsed);
			}
		}
		/// <summary>
		/// Flags and BuildNotification are not reset. The copy-button hide flags are assigned
		/// twice, and the later false wins. DebugSuite and AllowUnstableFunctional are on for
		/// builds that are not stable, and Logging follows Flags.DefaultLoggingValue.
		/// </summary>
		public static void ResetToDefaults()
		{
			Log.TryAddMessage("Resetting MainConfiguration to defaults...", LogMessage.MessageTypes.DMI_RESERVED);
			Appearance.InternalLocalizationName = "En";
			Appearance.UseExternalLocalization = false;
			Appearance.ExternalLocalizationName = "";
			Appearance.Theme = "Dark";
			Appearance.Dark.InternalThemeName = "GMD1";
			Appearance.Dark.UseExternalTheme = false;
			Appearance.Dark.ExternalThemeName = "";
			Appearance.Dark.InternalAccentName = "DeepPurple";
			Appearance.Dark.UseExternalAccent = false;
			Appearance.Dark.ExternalAccentName = "";
			Appearance.Light.InternalThemeName = "GMD1";
			Appearance.Light.UseExternalTheme = false;
			Appearance.Light.ExternalThemeName = "";
			Appearance.Light.InternalAccentName = "DeepPurple";
			Appearance.Light.UseExternalAccent = false;
			Appearance.Light.ExternalAccentName = "";
			Appearance.Borders.Enable = true;
			Appearance.Borders.Width = "Thin";
			Appearance.Borders.AccentColor = true;
			Appearance.Shadows.Enable = true;
			Appearance.Shadows.Strength = 10;
			Appearance.Shadows.AccentColor = true;
			Appearance.ToolTips = "Long";
			Appearance.TransparencyOnDrag = true;
			Appearance.Fonts.Size = 1;
			Appearance.Fonts.AntialiasingMode = "Normal";
			Appearance.Performance.ContentCaching.Mode = true;
			Appearance.Performance.ContentCaching.Autoload = true;
			Appearance.Performance.Animations = true;
			Appearance.Performance.ShadowsQuality = true;
			Appearance.Performance.AutoupdateSystemTheme = false;
			Appearance.Controlls.ShowHistory = true;
			Appearance.Controlls.ShowSets = true;
			Appearance.Controlls.HideCopyEncryptedB = true;
			Appearance.Controlls.HideCopyDecryptedB = true;
			Appearance.Controlls.DebugSuite = !AppInfo.CurrentInfo.IsStableVersion;
			Functional.KeepEncryptionHistory = true;
			Functional.Encryption.AutoCopyEncrypted = false;
			Appearance.Controlls.HideCopyEncryptedB = false;
			Functional.Encryption.AutoCopyDecrypted = false;
			Appearance.Controlls.HideCopyDecryptedB = false;
			Debug.AllowUnstableFunctional = !AppInfo.CurrentInfo.IsStableVersion;
			Debug.Logging = Flags.DefaultLoggingValue;
			Debug.AdvancedLogging = false;
			Debug.LogAutoupdate = true;
			Debug.ToggleSuiteLayouts = false;
			Debug.SaveLogOnCrash = true;
			Debug.OpenSavedCrashInfo = false;
			Functional.UserPerformed.ChangelogUnavailableInYourLanguage = true;
			Functional.UserPerformed.SCMIntroduction = true;
			Log.TryAddMessage("MainСonfiguration reseted from defaults list.", LogMessage.MessageTypes.GMI_REFRESHING);
		}
	}
}
