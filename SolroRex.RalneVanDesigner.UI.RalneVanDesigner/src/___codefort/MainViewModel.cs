/*
 * Sets up the main view model from license info: it wraps the info in a LicenseViewModel, starts
 * with isDomainLocked true and keeps '/' and '?' as DomainDelimiters.
 */
namespace ___codefort
{
    public sealed partial class MainViewModel : SolroRex.RalneVanDesigner.Logic.ViewModel.ViewModelBase
    {
        public MainViewModel(LicenseInfo licenseInfo)
        {
            isDomainLocked = true;
            licenseViewModel = new LicenseViewModel(licenseInfo);
        }

        private static readonly char[] DomainDelimiters = new [] {'/', '?'};
        LicenseViewModel licenseViewModel;
        string domain;
        bool isDomainValid;
        bool isBusy;
        bool isDomainLocked;
    }
}
