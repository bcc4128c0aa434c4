/*
 * Adds a domain to the current user's license. OnAddDomainClick checks ViewModel.gf with
 * ValidateDomain and against ViewModel.gd.Domains, confirms the password in a PasswordDialog, then
 * disables the view model, shows busyPanel and runs a LicenseCheck operation. The completed
 * handler either records the domain and saves the user or reports the error code, the failed
 * handler shows a connection message, and both end in RestoreControls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ___codefort
{
    public sealed partial class MainWindow2 : Window
    {
        private MainViewModel viewModel;

        /// <summary>
        /// Resolves the view model from DataContext on first use and caches it; if DataContext is
        /// not a MainViewModel the field stays null and the cast is retried on the next access.
        /// </summary>
        private MainViewModel ViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    viewModel = DataContext as MainViewModel;
                }
                return viewModel;
            }
        }

        public MainWindow2()
        {
            InitializeComponent();
        }

        private void OnAddDomainClick(object sender, RoutedEventArgs e)
        {
            // ValidateDomain shows its own message, so an invalid value just ends the click.
            if (!ValidateDomain(ViewModel.gf))
            {
                return;
            }
            if (ViewModel.gd.Domains.Contains(ViewModel.gf))
            {
                MessageBox.Show(string.Format("Domain \"{0}\" is already activated.\nChoose a different domain?", ViewModel.gf), "Please specify another domain...", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The user's stored Password goes in as the expected hash that PasswordDialog compares
            // against, and owning the dialog centres it over this window.
            var passwordDialog = new PasswordDialog(Session.CurrentUser().Login, Session.CurrentUser().Password)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            var dialogResult = passwordDialog.ShowDialog();
            // A cancelled or closed dialog leaves everything unchanged.
            if (dialogResult.GetValueOrDefault() == false || !dialogResult.HasValue)
            {
                return;
            }
            // Controls stay disabled until one of the two handlers calls RestoreControls.
            ViewModel.IsEnabled = false;
            busyPanel.Visibility = Visibility.Visible;
            var user = Session.CurrentUser();
            var factory = OperationFactory.Instance;
            var credentials = new Credentials();
            credentials.Login = user.Login;
            credentials.Password = user.Password;
            credentials.SetLicenseId(user.GetLicense().Id);
            credentials.SetDomain(ViewModel.gf);
            var expectedResult = factory.Create<LicenseCheck>(credentials);
            expectedResult.AddCompletedHandler(OnOperationCompleted);
            expectedResult.AddFailedHandler(OnOperationFailed);
            expectedResult.Execute();
        }

        private void OnOperationFailed(object sender, FailureEventArgs e)
        {
            MessageBox.Show(string.Format(StringLookup.Decode("|PQQZ\\KVPQ\u001FzMMPM\u001E\u001F|WZ\\T\u001FFPJM\u001FVQKZMQZK\u001F\\PQQZ\\KVPQ\u001FPM\u001FKMF\u001FKP\u001F\\PQQZ\\K\u001FS^KZM\u0011")), StringLookup.Decode("|PQQZ\\KVPQ\u001FzMMPM\u001E"), MessageBoxButton.OK, MessageBoxImage.Hand);
            RestoreControls();
        }

        private void OnOperationCompleted(object sender, OperationCompletedArgs e)
        {
            // The result is cast to LoginResult, so any other result type throws
            // InvalidCastException here.
            var result = (LoginResult) e.GetResult();

            // Only ResultCode 1 counts as success; any other code shows ErrorCode as text and
            // leaves the license unchanged.
            if (result.ResultCode == 1)
            {
                Session.CurrentUser().GetLicense().GetDomains().Add(ViewModel.gf);

                // The domain is added to the license first so the saved user includes it;
                // ViewModel.gd is then rebuilt from the updated license and gc is cleared.
                Session.UserStore().Save(Session.CurrentUser());
                RestoreControls();
                ViewModel.gd = new LicenseViewModel(Session.CurrentUser().GetLicense());
                ViewModel.gc = string.Empty;

                return;
            }

            MessageBox.Show(((LoginResult) e.GetResult()).ErrorCode.ToString(), StringLookup.Decode("~[[VQX\u001F{PR^VQ\u001Fy^VSZ[\u001E"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            RestoreControls();
        }

        void RestoreControls()
        {
            ViewModel.IsEnabled = true;
            busyPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// An empty message means the domain passed: null or empty input always gets a message,
        /// otherwise StringTable.IsInvalidDomain decides and the rejected domain is formatted into
        /// the text.
        /// </summary>
        private static bool ValidateDomain(string domain)
        {
            string s;
            if (string.IsNullOrEmpty(domain))
            {
                s = StringLookup.Decode("{PR^VQ\u001FQ^RZ\u001F\\^Q\u001FQPK\u001F]Z\u001FZROKF\u001E");
            }
            else
            {
                s = StringTable.IsInvalidDomain(domain) ? string.Format(StringLookup.Decode("mZXVLKZMVQX\u001F[PR^VQ\u001F\u0018D\u000FB\u0018\u001FVL\u001FYPM]V[[ZQ\u001E"), domain) : string.Empty;
            }
            if (s.Length > 0)
            {
                MessageBox.Show(s, StringLookup.Decode("vQ\\PMMZ\\K\u001F[PR^VQ\u001FQ^RZ\u001E"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            return true;
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnLinkClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the clicked TextBlock's text with Process.Start; any exception, including one
            // from a sender that is not a TextBlock, is caught and ignored.
            var link = sender as TextBlock;
            try
            {
                System.Diagnostics.Process.Start(link.Text);
            }
            catch
            {
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base handling runs first, then Escape closes the window just as OnCloseClick does.
            base.OnKeyDown(e);
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
