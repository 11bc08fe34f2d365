/*
 * Keeps one shared instance of each of ten view models in static fields, so every locator instance
 * and every static caller sees the same objects. Each Static property builds its view model on
 * first read through the matching Create method, and an instance property forwards to it for XAML
 * bindings. The constructor creates all ten at once. Cleanup calls Cleanup on each view model and
 * nulls its field, after which the next read of a Static property builds a fresh one. Create
 * methods never replace an existing instance, while Clear methods expect one to exist.
 */
using SystemInformation;
using GalaSoft.MvvmLight;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// An empty view model for the settings view that adds nothing to ViewModelBase.
    /// </summary>
    public class SettingViewModel : ViewModelBase
    {
        public SettingViewModel() { }
    }

    public class ViewModelLocator
    {
        /// <summary>
        /// These fields are static, so the instances outlive any single locator object and are
        /// shared by everything bound through one.
        /// </summary>
        private static MainViewModel _main;
        private static JournalViewModel _journalViewModel;
        private static AnalyzeViewModel _analyzeViewModel;
        private static ReportViewModel _reportViewModel;
        private static DataManageViewModel _dataManageViewModel;
        private static SettingViewModel _settingViewModel;
        private static PlanViewModel _planViewModel;
        private static AboutViewModel _aboutViewModel;
        private static ExpressViewModel _expressViewModel;
        private static CheckUpdateViewModel _checkUpdateViewModel;

        /// <summary>
        /// The first read builds the view model through CreateMainViewModel. Later reads return the
        /// same object until ClearMainViewModel runs.
        /// </summary>
        public static MainViewModel MainViewModelStatic
        {
            get
            {
                if (_main == null)
                {
                    CreateMainViewModel();
                }
                return _main;
            }
        }
        /// <summary>
        /// This instance wrapper lets XAML bind through a locator object; it never holds a copy of
        /// its own.
        /// </summary>
        public MainViewModel Main
        {
            get { return MainViewModelStatic; }
        }

        public static void ClearMainViewModel()
        {
            // The instance must exist: with a null field, the Cleanup call throws
            // NullReferenceException. Nulling the field afterwards lets the next Static read build
            // a new instance.
            _main.Cleanup();
            _main = null;
        }
        public static void CreateMainViewModel()
        {
            // The null check makes repeated calls harmless, because an existing instance, with any
            // state it holds, is kept.
            if (_main == null)
            {
                _main = new MainViewModel();
            }
        }

        /// <summary>
        /// Same lazy pattern as MainViewModelStatic. Each remaining view model repeats this set of
        /// getter, wrapper, Clear and Create.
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
        public JournalViewModel JournalViewModel
        {
            get { return JournalViewModelStatic; }
        }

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

        /// <summary>
        /// A read after ClearAnalyzeViewModel returns a newly built instance, not null, because the
        /// getter recreates it.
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
        public AnalyzeViewModel AnalyzeViewModel
        {
            get { return AnalyzeViewModelStatic; }
        }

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

        /// <summary>
        /// The report view model follows the same rule: one object per process until it is cleared.
        /// </summary>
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
        public ReportViewModel ReportViewModel
        {
            get { return ReportViewModelStatic; }
        }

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

        /// <summary>
        /// Callers can use this static property directly, without a locator object, and still get
        /// the same instance the bindings use.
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
        public DataManageViewModel DataManageViewModel
        {
            get { return DataManageViewModelStatic; }
        }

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

        /// <summary>
        /// SettingViewModel is the empty class above, so its Cleanup is simply the one inherited
        /// from ViewModelBase.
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
        public SettingViewModel SettingViewModel
        {
            get { return SettingViewModelStatic; }
        }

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

        /// <summary>
        /// The plan view model is created second by the constructor, right after the main view
        /// model.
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
        public PlanViewModel PlanViewModel
        {
            get { return PlanViewModelStatic; }
        }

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
        /// As with every Static property here, reading it also creates the view model, so a read
        /// alone is enough to make the matching Clear call valid.
        /// </summary>
        public static AboutViewModel AboutViewModelStatic
        {
            get
            {
                if (_aboutViewModel == null)
                {
                    CreateAboutViewModel();
                }
                return _aboutViewModel;
            }
        }
        public AboutViewModel AboutViewModel
        {
            get { return AboutViewModelStatic; }
        }

        public static void ClearAboutViewModel()
        {
            _aboutViewModel.Cleanup();
            _aboutViewModel = null;
        }
        public static void CreateAboutViewModel()
        {
            if (_aboutViewModel == null)
            {
                _aboutViewModel = new AboutViewModel();
            }
        }

        /// <summary>
        /// After Cleanup, reading this property again builds a new ExpressViewModel because the
        /// field is null.
        /// </summary>
        public static ExpressViewModel ExpressViewModelStatic
        {
            get
            {
                if (_expressViewModel == null)
                {
                    CreateExpressViewModel();
                }
                return _expressViewModel;
            }
        }
        public ExpressViewModel ExpressViewModel
        {
            get { return ExpressViewModelStatic; }
        }

        public static void ClearExpressViewModel()
        {
            _expressViewModel.Cleanup();
            _expressViewModel = null;
        }
        public static void CreateExpressViewModel()
        {
            if (_expressViewModel == null)
            {
                _expressViewModel = new ExpressViewModel();
            }
        }

        /// <summary>
        /// The check-update view model follows the same lazy-creation rule as all the others.
        /// </summary>
        public static CheckUpdateViewModel CheckUpdateViewModelStatic
        {
            get
            {
                if (_checkUpdateViewModel == null)
                {
                    CreateCheckUpdateViewModel();
                }
                return _checkUpdateViewModel;
            }
        }
        public CheckUpdateViewModel CheckUpdateViewModel
        {
            get { return CheckUpdateViewModelStatic; }
        }

        /// <summary>
        /// Cleanup calls this first, so the check-update view model must exist before any of the
        /// other view models are cleared.
        /// </summary>
        public static void ClearCheckUpdateViewModel()
        {
            _checkUpdateViewModel.Cleanup();
            _checkUpdateViewModel = null;
        }
        public static void CreateCheckUpdateViewModel()
        {
            if (_checkUpdateViewModel == null)
            {
                _checkUpdateViewModel = new CheckUpdateViewModel();
            }
        }

        /// <summary>
        /// Constructing a locator builds all ten view models up front. Later locator objects find
        /// them already present and create nothing.
        /// </summary>
        public ViewModelLocator()
        {
            CreateMainViewModel();
            CreatePlanViewModel();
            CreateJournalViewModel();
            CreateAnalyzeViewModel();
            CreateReportViewModel();
            CreateDataManageViewModel();
            CreateSettingViewModel();
            CreateExpressViewModel();
            CreateAboutViewModel();
            CreateCheckUpdateViewModel();
        }

        /// <summary>
        /// Clears every view model in a fixed order, from check-update to about, and each must
        /// exist when this runs. A second call without recreating them stops at the first Clear,
        /// since that field is already null.
        /// </summary>
        public  static void Cleanup()
        {
            ClearCheckUpdateViewModel();
            ClearMainViewModel();
            ClearPlanViewModel();
            ClearJournalViewModel();
            ClearAnalyzeViewModel();
            ClearReportViewModel();
            ClearDataManageViewModel();
            ClearSettingViewModel();
            ClearExpressViewModel();
            ClearAboutViewModel();
        }
    }
}
