/*
 * Shows four encryption settings as check boxes: whether encrypted or decrypted text is copied
 * automatically, and whether the copy button for each is hidden. The constructor loads the stored
 * flags into the boxes and then sets FullInitialize. After that, each handler pair turns one flag
 * on or off in Configuration and saves it to GalviVik_Main.cfg. The two button pairs also call
 * their Reload_Controlls method after changing the flag and before saving.
 */
namespace GalviVik.Windows.SettingsPages;

using System;
using System.Windows;
using System.Windows.Controls;

public partial class Encryption : Page
{
    /// <summary>
    /// False until the last step of the constructor. Handlers that turn a flag on do nothing while
    /// it is false, so checking boxes to restore saved state does not write the same values back
    /// and resave the file.
    /// </summary>
    private bool FullInitialize;

    public Encryption()
    {
        InitializeComponent();

        // Boxes are only ever set to checked here, never unchecked, so only the handlers that turn
        // a flag on need the FullInitialize test.
        if (Configuration.Functional.Encryption.AutoCopyEncrypted) { Encrypted.IsChecked = true; }
        if (Configuration.Appearance.Controlls.HideCopyEncryptedB) { Encrypted_Button.IsChecked = true; }

        if (Configuration.Functional.Encryption.AutoCopyDecrypted) { Decrypted.IsChecked = true; }
        if (Configuration.Appearance.Controlls.HideCopyDecryptedB) { Decrypted_Button.IsChecked = true; }

        FullInitialize = true;
    }

    private void Encrypted_Copy(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Functional.Encryption.AutoCopyEncrypted = true;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void Encrypted_DontCopy(Object sender, RoutedEventArgs e)
    {
        Configuration.Functional.Encryption.AutoCopyEncrypted = false;

        Configuration.Save("GalviVik_Main.cfg");
    }

    private void Encrypted_Button_Hide(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Controlls.HideCopyEncryptedB = true;
            Configuration.Reload_Controlls_Encrypted();

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void Encrypted_Button_See(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Controlls.HideCopyEncryptedB = false;
        Configuration.Reload_Controlls_Encrypted();

        Configuration.Save("GalviVik_Main.cfg");
    }

    private void Decrypted_Copy(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Functional.Encryption.AutoCopyDecrypted = true;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void Decrypted_DontCopy(Object sender, RoutedEventArgs e)
    {
        Configuration.Functional.Encryption.AutoCopyDecrypted = false;

        Configuration.Save("GalviVik_Main.cfg");
    }

    private void Decrypted_Button_Hide(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Controlls.HideCopyDecryptedB = true;
            Configuration.Reload_Controlls_Decrypted();

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void Decrypted_Button_See(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Controlls.HideCopyDecryptedB = false;
        Configuration.Reload_Controlls_Decrypted();

        Configuration.Save("GalviVik_Main.cfg");
    }
}
