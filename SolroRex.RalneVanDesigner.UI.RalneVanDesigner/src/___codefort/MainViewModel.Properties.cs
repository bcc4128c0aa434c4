using System;
using System.ComponentModel;

namespace ___codefort
{
    public sealed partial class MainViewModel
    {
        /// <summary>
        /// The licence's domains; a new one rebinds the domain list.
        /// </summary>
        public LicenseViewModel gd
        {
            get { return licenseViewModel; }
            set
            {
                licenseViewModel = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("gd"));
            }
        }

        /// <summary>
        /// The text of the domain box.
        /// </summary>
        public string gc
        {
            get { return domain; }
            set
            {
                domain = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("gc"));
            }
        }

        /// <summary>
        /// The domain in gc, without a scheme and without anything from the first delimiter on.
        /// </summary>
        public string gf
        {
            get
            {
                string text = domain ?? string.Empty;
                int scheme = text.IndexOf("://", StringComparison.Ordinal);
                if (scheme >= 0)
                {
                    text = text.Substring(scheme + 3);
                }
                int delimiter = text.IndexOfAny(DomainDelimiters);
                return delimiter >= 0 ? text.Substring(0, delimiter) : text;
            }
        }

        /// <summary>
        /// False while the licence server is asked.
        /// </summary>
        public bool IsEnabled
        {
            get { return !isBusy; }
            set
            {
                isBusy = !value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("IsEnabled"));
            }
        }
    }
}
