using System.Diagnostics.CodeAnalysis;
using GalaSoft.MvvmLight;
namespace TraderPad.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
[ExcludeFromCodeCoverage] //Tell CodeCoverage to ignore this class.
 
    public class DesignViewModelLocator
    {
 
        /// <summary>
        /// Initializes a new instance of the <see cref="DesignViewModelLocator"/> class.
        /// </summary>
        public DesignViewModelLocator()
        {
            CreatePlanViewModel();
            CreateJournalViewModel();
            CreateAnalyzeViewModel();
            CreateReportViewModel();
            CreateDataManageViewModel();
            CreateSettingViewModel();
            
        }
        private static SettingViewModel _settingViewModel;

        /// <summary>
        /// Gets the SettingViewModel property.
        /// </summary>
        public static SettingViewModel SettingViewModelStatic
        {
            get
            {
                if (_settingViewModel == null)
                {
                    CreateSettingViewModel();
                }

                return _settingViewModel;
            }
        }
        /// <summary>
        /// Gets the SettingViewModel property.
        /// </summary>
		public SettingViewModel SettingViewModel
        {
            get
            {
                return SettingViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the SettingViewModel property.
        /// </summary>
        public static void ClearSettingViewModel()
        {
            _settingViewModel.Cleanup();
            _settingViewModel = null;
        }
        public static void CreateSettingViewModel()
        {
            if (_settingViewModel == null)
            {
                _settingViewModel = new SettingViewModel();
            }
        }

        private static DataManageViewModel _dataManageViewModel;

        /// <summary>
        /// Gets the DataManageViewModel property.
        /// </summary>
        public static DataManageViewModel DataManageViewModelStatic
        {
            get
            {
                if (_dataManageViewModel == null)
                {
                    CreateDataManageViewModel();
                }

                return _dataManageViewModel;
            }
        }
        /// <summary>
        /// Gets the DataManageViewModel property.
        /// </summary>
		public DataManageViewModel DataManageViewModel
        {
            get
            {
                return DataManageViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the DataManageViewModel property.
        /// </summary>
        public static void ClearDataManageViewModel()
        {
            _dataManageViewModel.Cleanup();
            _dataManageViewModel = null;
        }
        public static void CreateDataManageViewModel()
        {
            if (_dataManageViewModel == null)
            {
                _dataManageViewModel = new DataManageViewModel();
            }
        }

        private static ReportViewModel _reportViewModel;

        public static ReportViewModel ReportViewModelStatic
        {
            get
            {
                if (_reportViewModel == null)
                {
                    CreateReportViewModel();
                }

                return _reportViewModel;
            }
        }
        /// <summary>
        /// Gets the ReportViewModel property.
        /// </summary>
        public ReportViewModel ReportViewModel
        {
            get
            {
                return ReportViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the ReportViewModel property.
        /// </summary>
        public static void ClearReportViewModel()
        {
            _reportViewModel.Cleanup();
            _reportViewModel = null;
        }
        public static void CreateReportViewModel()
        {
            if (_reportViewModel == null)
            {
                _reportViewModel = new ReportViewModel();
            }
        }

        private static AnalyzeViewModel _analyzeViewModel;

        /// <summary>
        /// Gets the AnalyzeViewModel property.
        /// </summary>
        public static AnalyzeViewModel AnalyzeViewModelStatic
        {
            get
            {
                if (_analyzeViewModel == null)
                {
                    CreateAnalyzeViewModel();
                }

                return _analyzeViewModel;
            }
        }
        /// <summary>
        /// Gets the AnalyzeViewModel property.
        /// </summary>
		public AnalyzeViewModel AnalyzeViewModel
        {
            get
            {
                return AnalyzeViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the AnalyzeViewModel property.
        /// </summary>
        public static void ClearAnalyzeViewModel()
        {
            _analyzeViewModel.Cleanup();
            _analyzeViewModel = null;
        }
        public static void CreateAnalyzeViewModel()
        {
            if (_analyzeViewModel == null)
            {
                _analyzeViewModel = new AnalyzeViewModel();
            }
        }

        private static JournalViewModel _journalViewModel;

        /// <summary>
        /// Gets the JournalViewModel property.
        /// </summary>
        public static JournalViewModel JournalViewModelStatic
        {
            get
            {
                if (_journalViewModel == null)
                {
                    CreateJournalViewModel();
                }

                return _journalViewModel;
            }
        }
        /// <summary>
        /// Gets the JournalViewModel property.
        /// </summary>
		public JournalViewModel JournalViewModel
        {
            get
            {
                return JournalViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the JournalViewModel property.
        /// </summary>
        public static void ClearJournalViewModel()
        {
            _journalViewModel.Cleanup();
            _journalViewModel = null;
        }
        public static void CreateJournalViewModel()
        {
            if (_journalViewModel == null)
            {
                _journalViewModel = new JournalViewModel();
            }
        }

        private static PlanViewModel _planViewModel;

        /// <summary>
        /// Gets the PlanViewModel property.
        /// </summary>
        public static PlanViewModel PlanViewModelStatic
        {
            get
            {
                if (_planViewModel == null)
                {
                    CreatePlanViewModel();
                }

                return _planViewModel;
            }
        }
        /// <summary>
        /// Gets the PlanViewModel property.
        /// </summary>
		public PlanViewModel PlanViewModel
        {
            get
            {
                return PlanViewModelStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the PlanViewModel property.
        /// </summary>
        public static void ClearPlanViewModel()
        {
            _planViewModel.Cleanup();
            _planViewModel = null;
        }
        public static void CreatePlanViewModel()
        {
            if (_planViewModel == null)
            {
                _planViewModel = new PlanViewModel();
            }
        }

        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
            ClearPlanViewModel();
            ClearJournalViewModel();
            ClearAnalyzeViewModel();
            ClearReportViewModel();
            ClearDataManageViewModel();
            ClearSettingViewModel();
        }
    }
}
