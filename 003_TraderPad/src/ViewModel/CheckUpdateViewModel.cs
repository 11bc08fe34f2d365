using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Diagnostics;
using System.Reflection;
using System.Xml;

namespace TraderPad.ViewModel
{
    public class CheckUpdateViewModel : ViewModelBase
    {
        #region Contructor & Commands
        /// <summary>
        /// Initializes a new instance of the CheckUpdateViewModel class.
        /// </summary>
        public CheckUpdateViewModel()
        {
            if (IsInDesignMode) { return; }

            CheckUpdate = new RelayCommand(async () =>
                {
                    IsBusy = true;
                    await System.Threading.Tasks.Task.Run(() => CheckVersion());
                    IsBusy = false;
                }
            );

            GoToURL = new RelayCommand(() =>
                {
                    Uri downloadUri;
                    if (DownloadUrl != String.Empty
                        && Uri.TryCreate(DownloadUrl, UriKind.Absolute, out downloadUri)
                        && (downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
                    {
                        Process.Start(downloadUri.AbsoluteUri);
                    }
                }
            );
            
        }
        public RelayCommand CheckUpdate { get; set; }
        public RelayCommand GoToURL { get; set; }
        #endregion
        #region properties
        private Visibility _errorGridVisibility = Visibility.Collapsed;
        /// <summary>
        /// The <see cref="ErrorGridVisibility" /> property's name.
        /// </summary>
        public const string ErrorGridVisibilityPropertyName = "ErrorGridVisibility";
        public Visibility ErrorGridVisibility
        {
            get
            {
                return _errorGridVisibility;
            }

            set
            {
                if (_errorGridVisibility == value)
                {
                    return;
                }
                _errorGridVisibility = value;
                RaisePropertyChanged(ErrorGridVisibilityPropertyName);
            }
        }
        private Visibility _latestGridVisibility = Visibility.Collapsed;
        /// <summary>
        /// The <see cref="LatestGridVisibility" /> property's name.
        /// </summary>
        public const string LatestGridVisibilityPropertyName = "LatestGridVisibility";
        public Visibility LatestGridVisibility
        {
            get
            {
                return _latestGridVisibility;
            }

            set
            {
                if (_latestGridVisibility == value)
                {
                    return;
                }
                _latestGridVisibility = value;
                RaisePropertyChanged(LatestGridVisibilityPropertyName);
            }
        }
        private Visibility _needGridVisibility = Visibility.Collapsed;
        /// <summary>
        /// The <see cref="NeedGridVisibility" /> property's name.
        /// </summary>
        public const string NeedGridVisibilityPropertyName = "NeedGridVisibility";
        public Visibility NeedGridVisibility
        {
            get
            {
                return _needGridVisibility;
            }

            set
            {
                if (_needGridVisibility == value)
                {
                    return;
                }
                _needGridVisibility = value;
                RaisePropertyChanged(NeedGridVisibilityPropertyName);
            }
        }
        private bool _isBusy;
        /// <summary>
        /// The <see cref="IsBusy" /> property's name.
        /// </summary>
        public const string IsBusyPropertyName = "IsBusy";
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                if (_isBusy == value)
                {
                    return;
                }
                _isBusy = value;
                RaisePropertyChanged(IsBusyPropertyName);
            }
        }
        private string _latestVersion = String.Empty;
        /// <summary>
        /// The <see cref="LatestVersion" /> property's name.
        /// </summary>
        public const string LatestVersionPropertyName = "LatestVersion";
        public string LatestVersion
        {
            get
            {
                return _latestVersion;
            }

            set
            {
                if (_latestVersion == value)
                {
                    return;
                }
                _latestVersion = value;
                RaisePropertyChanged(LatestVersionPropertyName);
            }
        }
        private string _downloadUrl = String.Empty;
        /// <summary>
        /// The <see cref="DownloadUrl" /> property's name.
        /// </summary>
        public const string DownloadUrlPropertyName = "DownloadUrl";
        public string DownloadUrl
        {
            get
            {
                return _downloadUrl;
            }

            set
            {
                if (_downloadUrl == value)
                {
                    return;
                }
                _downloadUrl = value;
                RaisePropertyChanged(DownloadUrlPropertyName);
            }
        }
        
        #endregion

        #region methods
        private void CheckVersion()
        {
#if DEBUG
            return;
#endif
            string url = @"https://updates.example/data/configuration/version.config";
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(url);
                XmlNode tpConfig = doc.SelectSingleNode("/TraderPadConfig/TraderPad");
                LatestVersion = tpConfig["Ver"].InnerText;
                DownloadUrl = tpConfig["DownloadUrl"].InnerText;
                Version latestConfig = new Version(LatestVersion);
                Version current = new Version(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                if (latestConfig.CompareTo(current) > 0)
                {
                    ClearUI();
                    NeedGridVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ClearUI();
                    LatestGridVisibility = System.Windows.Visibility.Visible;
                }
                
            }
            catch (Exception)
            {
                ClearUI();
                ErrorGridVisibility = System.Windows.Visibility.Visible;
                
            }
        }

        private void ClearUI()
        {
            ErrorGridVisibility = System.Windows.Visibility.Collapsed;
            LatestGridVisibility = System.Windows.Visibility.Collapsed;
            NeedGridVisibility = System.Windows.Visibility.Collapsed;
        }
#endregion
        
    }
}
