/*
 * Asks for a password and closes with DialogResult true only when PasswordHasher.Hash of the
 * trimmed input matches the expected hash.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ___codefort
{
    public sealed partial class PasswordDialog : Window
    {
        /// <summary>
        /// Holds the constructor's second argument, which must already be in PasswordHasher.Hash
        /// form for any input to match.
        /// </summary>
        private readonly string correctPasswordHash;

        [Obsolete("For VS Designer", true)]
        public PasswordDialog()
        {
            InitializeComponent();
        }

        public PasswordDialog(string login, string correctPassword)
        {
            InitializeComponent();
            loginText.Text = login;
            correctPasswordHash = correctPassword;
        }

        void OnOkClick(object sender, RoutedEventArgs e)
        {
            // Leading and trailing spaces are trimmed before hashing, and empty input shows a
            // message and keeps the dialog open.
            string text = passwordBox.Password.Trim();
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show(StringLookup.Decode("zQKZM\u001FO^LLHPM[\u001E"));
                return;
            }
            if (PasswordHasher.Hash(text) != correctPasswordHash)
            {
                MessageBox.Show(StringLookup.Decode("vQI^SV[\u001FO^LLHPM[\u001E"));
                return;
            }
            DialogResult = true;
        }
    }
}
