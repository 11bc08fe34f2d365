/*
 * Drives a main window that shows one of six panels at a time and keeps a matching row of six
 * buttons enabled or disabled. Each panel has a Visibility property and each button an enable
 * flag, and each property raises PropertyChanged only when its value actually changes. Every
 * navigation command runs the same sequence: collapse all panels, make its own panel visible,
 * re-enable all buttons, then disable its own button, so the active section's button can't be
 * pressed again. The two journal commands also point CurrentViewModel at a shared journal view
 * model taken from ViewModelLocator, and then either reset its panels or pass it a search text.
 */
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace TraderPad.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// The journal commands hand this same instance to CurrentViewModel rather than creating a
        /// new one, so whatever state it holds carries over from one journal visit to the next.
        /// </summary>
        private readonly JournalViewModel _journalViewModel;

        public MainViewModel()
        {
            // This has to be filled before any command runs, because ShowJournalViewModel and
            // SearchTransactionCommand use it without a null check.
            _journalViewModel = ViewModelLocator.JournalViewModelStatic;
            // Visibility backing fields start at their default value, Visible, so without this
            // call all six panels would be shown together at startup; it collapses them and raises
            // a change notification for each.
            HideAllPanels();
            // Bool backing fields start false, so without this call every button would stay
            // disabled until a command ran; no panel is active yet, so all six are enabled.
            setButtonsEnable();
        }

        /// <summary>
        /// Each name constant is passed to RaisePropertyChanged and must match its property's name
        /// exactly, or bindings to that property never see the update.
        /// </summary>
        public const string IsPlanBtnEnablePropertyName = "IsPlanBtnEnable";
        private bool _isPlanBtnEnable;

        public bool IsPlanBtnEnable
        {
            get
            {
                return _isPlanBtnEnable;
            }

            set
            {
                // The equality check skips both the store and the notification when nothing
                // changes; for example, setButtonsEnable raises nothing for a flag that is already
                // true, so only the previously disabled button notifies.
                if (_isPlanBtnEnable == value)
                {
                    return;
                }

                _isPlanBtnEnable = value;
                RaisePropertyChanged(IsPlanBtnEnablePropertyName);
            }
        }

        public const string IsJournalBtnEnablePropertyName = "IsJournalBtnEnable";
        private bool _isJournalBtnEnable;

        public bool IsJournalBtnEnable
        {
            get
            {
                return _isJournalBtnEnable;
            }

            set
            {
                if (_isJournalBtnEnable == value)
                {
                    return;
                }

                _isJournalBtnEnable = value;
                RaisePropertyChanged(IsJournalBtnEnablePropertyName);
            }
        }

        public const string IsAnalyzeBtnEnablePropertyName = "IsAnalyzeBtnEnable";
        private bool _isAnalyzeBtnEnable;

        public bool IsAnalyzeBtnEnable
        {
            get
            {
                return _isAnalyzeBtnEnable;
            }

            set
            {
                if (_isAnalyzeBtnEnable == value)
                {
                    return;
                }

                _isAnalyzeBtnEnable = value;
                RaisePropertyChanged(IsAnalyzeBtnEnablePropertyName);
            }
        }

        public const string IsReportBtnEnablePropertyName = "IsReportBtnEnable";
        private bool _isReportBtnEnable;

        public bool IsReportBtnEnable
        {
            get
            {
                return _isReportBtnEnable;
            }

            set
            {
                if (_isReportBtnEnable == value)
                {
                    return;
                }

                _isReportBtnEnable = value;
                RaisePropertyChanged(IsReportBtnEnablePropertyName);
            }
        }

        public const string IsDataMMBtnEnablePropertyName = "IsDataMMBtnEnable";
        private bool _isDataMMBtnEnable;

        public bool IsDataMMBtnEnable
        {
            get
            {
                return _isDataMMBtnEnable;
            }

            set
            {
                if (_isDataMMBtnEnable == value)
                {
                    return;
                }

                _isDataMMBtnEnable = value;
                RaisePropertyChanged(IsDataMMBtnEnablePropertyName);
            }
        }

        public const string IsSettingsBtnEnablePropertyName = "IsSettingsBtnEnable";
        private bool _isSettingsBtnEnable;

        public bool IsSettingsBtnEnable
        {
            get
            {
                return _isSettingsBtnEnable;
            }

            set
            {
                if (_isSettingsBtnEnable == value)
                {
                    return;
                }

                _isSettingsBtnEnable = value;
                RaisePropertyChanged(IsSettingsBtnEnablePropertyName);
            }
        }

        /// <summary>
        /// Inactive panels are set to Collapsed rather than Hidden (see HideAllPanels), so they
        /// take no layout space; after any command exactly one panel is Visible.
        /// </summary>
        public const string PlanPanelVisibilityPropertyName = "PlanPanelVisibility";
        private Visibility _planPanelVisibility;

        public Visibility PlanPanelVisibility
        {
            get
            {
                return _planPanelVisibility;
            }

            set
            {
                if (_planPanelVisibility == value)
                {
                    return;
                }

                _planPanelVisibility = value;
                RaisePropertyChanged(PlanPanelVisibilityPropertyName);
            }
        }

        public const string JournalPanelVisibilityPropertyName = "JournalPanelVisibility";
        private Visibility _journalPanelVisibility;

        public Visibility JournalPanelVisibility
        {
            get
            {
                return _journalPanelVisibility;
            }

            set
            {
                if (_journalPanelVisibility == value)
                {
                    return;
                }

                _journalPanelVisibility = value;
                RaisePropertyChanged(JournalPanelVisibilityPropertyName);
            }
        }

        public const string AnalyzePanelVisibilityPropertyName = "AnalyzePanelVisibility";
        private Visibility _analyzePanelVisibility;

        public Visibility AnalyzePanelVisibility
        {
            get
            {
                return _analyzePanelVisibility;
            }

            set
            {
                if (_analyzePanelVisibility == value)
                {
                    return;
                }

                _analyzePanelVisibility = value;
                RaisePropertyChanged(AnalyzePanelVisibilityPropertyName);
            }
        }

        public const string ReportPanelVisibilityPropertyName = "ReportPanelVisibility";
        private Visibility _reportPanelVisibility;

        public Visibility ReportPanelVisibility
        {
            get
            {
                return _reportPanelVisibility;
            }

            set
            {
                if (_reportPanelVisibility == value)
                {
                    return;
                }

                _reportPanelVisibility = value;
                RaisePropertyChanged(ReportPanelVisibilityPropertyName);
            }
        }

        public const string DataPanelVisibilityPropertyName = "DataPanelVisibility";
        private Visibility _dataPanelVisibility;

        public Visibility DataPanelVisibility
        {
            get
            {
                return _dataPanelVisibility;
            }

            set
            {
                if (_dataPanelVisibility == value)
                {
                    return;
                }

                _dataPanelVisibility = value;
                RaisePropertyChanged(DataPanelVisibilityPropertyName);
            }
        }

        public const string SettingPanelVisibilityPropertyName = "SettingPanelVisibility";
        private Visibility _settingPanelVisibility;

        public Visibility SettingPanelVisibility
        {
            get
            {
                return _settingPanelVisibility;
            }

            set
            {
                if (_settingPanelVisibility == value)
                {
                    return;
                }

                _settingPanelVisibility = value;
                RaisePropertyChanged(SettingPanelVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Only the two journal commands assign CurrentViewModel; the plan, analyze, report, data
        /// and settings commands leave it holding its last value, which is null until the journal
        /// is first opened.
        /// </summary>
        public const string CurrentViewModelPropertyName = "CurrentViewModel";
        private ViewModelBase _currentViewModel;

        /// <summary>
        /// The commands call this after choosing a panel and then turn off one flag, so exactly one
        /// button ends up disabled.
        /// </summary>
        private void setButtonsEnable()
        {
            IsPlanBtnEnable = true;
            IsJournalBtnEnable = true;
            IsAnalyzeBtnEnable = true;
            IsReportBtnEnable = true;
            IsDataMMBtnEnable = true;
            IsSettingsBtnEnable = true;
        }

        /// <summary>
        /// The commands call this before showing their own panel; skipping it would leave the
        /// previously shown panel visible next to the new one.
        /// </summary>
        private void HideAllPanels()
        {
            PlanPanelVisibility = Visibility.Collapsed;
            JournalPanelVisibility = Visibility.Collapsed;
            AnalyzePanelVisibility = Visibility.Collapsed;
            ReportPanelVisibility = Visibility.Collapsed;
            DataPanelVisibility = Visibility.Collapsed;
            SettingPanelVisibility = Visibility.Collapsed;
        }
        public ViewModelBase CurrentViewModel
        {
            get
            {
                return _currentViewModel;
            }

            set
            {
                // Assigning the same journal instance again, as every repeat journal navigation
                // does, raises no CurrentViewModel notification.
                if (_currentViewModel == value)
                {
                    return;
                }

                _currentViewModel = value;
                RaisePropertyChanged(CurrentViewModelPropertyName);
            }
        }

        #region Button Commands

        /// <summary>
        /// Each command is built on the first read of its property and cached in its field, so
        /// every later read returns the same RelayCommand instance.
        /// </summary>
        private RelayCommand _showPlanViewModel;

        public RelayCommand ShowPlanViewModel
        {
            get
            {
                return _showPlanViewModel
                    ?? (_showPlanViewModel = new RelayCommand(
                    () =>
                    {
                        // The order matters: hide then show leaves one visible panel, and enabling
                        // all buttons before disabling this one keeps the disable; swapping the
                        // last two lines would leave every button enabled.
                        HideAllPanels();
                        PlanPanelVisibility = Visibility.Visible;
                        setButtonsEnable();
                        IsPlanBtnEnable = false;
                    }));
            }
        }

        private RelayCommand _showJournalViewModel;

        public RelayCommand ShowJournalViewModel
        {
            get
            {
                return _showJournalViewModel
                    ?? (_showJournalViewModel = new RelayCommand(
                    () =>
                    {
                        HideAllPanels();
                        JournalPanelVisibility = Visibility.Visible;
                        // Content is pointed at the shared journal view model, then its panels are
                        // reset each time the journal is opened from this button.
                        CurrentViewModel = _journalViewModel;
                        _journalViewModel.ResetPanels();
                        setButtonsEnable();
                        IsJournalBtnEnable = false;
                    }));
            }
        }

        /// <summary>
        /// Opens the journal with a search string from the command parameter; unlike
        /// ShowJournalViewModel it sets SearchText and does not call ResetPanels.
        /// </summary>
        private RelayCommand<string> _searchTransactionCommand;

        public RelayCommand<string> SearchTransactionCommand
        {
            get
            {
                return _searchTransactionCommand
                    ?? (_searchTransactionCommand = new RelayCommand<string>(
                    (s) =>
                    {
                        HideAllPanels();
                        JournalPanelVisibility = Visibility.Visible;
                        CurrentViewModel = _journalViewModel;
                        // The parameter is handed over exactly as the binding supplies it,
                        // including null or an empty string.
                        _journalViewModel.SearchText = s;
                        setButtonsEnable();
                        IsJournalBtnEnable = false;
                    }));
            }
        }

        /// <summary>
        /// Shows the analyze panel without touching CurrentViewModel, so a journal view model
        /// assigned earlier stays there.
        /// </summary>
        private RelayCommand _showAnalyzeViewModel;

        public RelayCommand ShowAnalyzeViewModel
        {
            get
            {
                return _showAnalyzeViewModel
                    ?? (_showAnalyzeViewModel = new RelayCommand(
                    () =>
                    {
                        HideAllPanels();
                        AnalyzePanelVisibility = Visibility.Visible;
                        setButtonsEnable();
                        IsAnalyzeBtnEnable = false;
                    }));
            }
        }

        private RelayCommand _showReportViewModel;

        /// <summary>
        /// Bindings must use the property name exactly as written here, ShwoReportViewModel, which
        /// differs from its backing field's name.
        /// </summary>
        public RelayCommand ShwoReportViewModel
        {
            get
            {
                return _showReportViewModel
                    ?? (_showReportViewModel = new RelayCommand(
                    () =>
                    {
                        HideAllPanels();
                        ReportPanelVisibility = Visibility.Visible;
                        setButtonsEnable();
                        IsReportBtnEnable = false;
                    }));
            }
        }

        /// <summary>
        /// The flag paired with the data panel is IsDataMMBtnEnable, whose name does not follow the
        /// panel's name, so both must be changed together.
        /// </summary>
        private RelayCommand _showDataManageViewModel;

        public RelayCommand ShowDataManageViewModel
        {
            get
            {
                return _showDataManageViewModel
                    ?? (_showDataManageViewModel = new RelayCommand(
                    () =>
                    {
                        HideAllPanels();
                        DataPanelVisibility = Visibility.Visible;
                        setButtonsEnable();
                        IsDataMMBtnEnable = false;
                    }));
            }
        }

        private RelayCommand _showSettingViewModel;

        public RelayCommand ShowSettingViewModel
        {
            get
            {
                return _showSettingViewModel
                    ?? (_showSettingViewModel = new RelayCommand(
                    () =>
                    {
                        HideAllPanels();
                        SettingPanelVisibility = Visibility.Visible;
                        setButtonsEnable();
                        // After this command runs, SettingPanelVisibility is the only Visible
                        // panel and IsSettingsBtnEnable is the only false flag.
                        IsSettingsBtnEnable = false;
                    }));
            }

        }
        #endregion Button Commands
    }
}
