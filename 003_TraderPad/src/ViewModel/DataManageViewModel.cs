/*
 * Backs a data management screen with six panels: notebooks, tags, symbols, images, strategies and
 * emotions. The Show commands collapse every panel and then make one visible. Tags, symbols,
 * strategies, emotions and images are read and saved through the current notebook's entity
 * context. Each of these has an observable list, a Select property that the edit form binds to,
 * and a flag taken from the selected entity's EntityKey that tells Save whether to add the entity
 * first. Notebooks are registered in the system database, and their Config row is read and written
 * directly through SQL Server Compact connections to each .tpb file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Data.Objects;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using TraderPad.Library;
using TraderPad.Model;
using TraderPad.Properties;
using TraderPad.View;
using SaveOptions = System.Data.Objects.SaveOptions;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using Image = System.Drawing.Image;
using Window = System.Windows.Window;


namespace TraderPad.ViewModel
{
    /// <summary>
    /// Validation comes from the base class: the Required and Range attributes on the Select
    /// properties feed its error indexer this[...] and its ValidPropertiesCount and
    /// TotalPropertiesWithValidationCount, which the can-save predicates read.
    /// </summary>
    public class DataManageViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// Opened once in the constructor over the current notebook and kept for the view model's
        /// lifetime. The listed tags, symbols, strategies, emotions and images are tracked by this
        /// context, so edits made through the Select properties are written by its next
        /// SaveChanges.
        /// </summary>
        private JournalEntities journalEntities;
        /// <summary>
        /// Null until the lazy property below first reads it.
        /// </summary>
        private SystemEntities _systemEntities;
        // The system database (the notebook list) is opened on first use, when the notebook panel is shown:
        // the other panels don't depend on it.
        private SystemEntities systemEntities { get { return _systemEntities ?? (_systemEntities = new SystemEntities(App.SystemConnString)); } }

        #region Commands 命令

        /// <summary>
        /// Each Show command hides every panel and then shows one; only the notebook and image
        /// panels reload their data when shown.
        /// </summary>
        public RelayCommand ShowNotebookFunCommand { get; private set; }
        public RelayCommand ShowTagFunCommand { get; private set; }
        public RelayCommand ShowSymbolFunCommand { get; private set; }
        public RelayCommand ShowImageFunCommand { get; private set; }
        public RelayCommand ShowStrategyFunCommand { get; private set; }
        public RelayCommand ShowEmotionFunCommand { get; private set; }

        /// <summary>
        /// Save, Delete and SetDefault take can-execute predicates; New, Import, icon and path
        /// commands are always enabled.
        /// </summary>
        public RelayCommand NewNotebookCommand { get; private set; }
        public RelayCommand ImportNotebookCommand { get; private set; }
        public RelayCommand SaveNotebookCommand { get; private set; }
        public RelayCommand DeleteNotebookCommand { get; private set; }
        public RelayCommand SetDefaultNotebookCommand { get; private set; }
        public RelayCommand SetNotebookIconCommand { get; private set; }
        public RelayCommand SetNotebookPath { get; private set; }

        /// <summary>
        /// The tag, symbol, strategy and emotion commands follow one pattern: New selects a blank
        /// entity, Save adds it if new and then saves, and Delete removes the selection.
        /// </summary>
        public RelayCommand NewTagCommand { get; private set; }
        public RelayCommand SaveTagCommand { get; private set; }
        public RelayCommand DeleteTagCommand { get; private set; }

        public RelayCommand NewSymbolCommand { get; private set; }
        public RelayCommand SaveSymbolCommand { get; private set; }
        public RelayCommand DeleteSymbolCommand { get; private set; }
        public RelayCommand NewStrategyCommand { get; private set; }
        public RelayCommand SaveStrategyCommand { get; private set; }
        public RelayCommand DeleteStrategyCommand { get; private set; }

        /// <summary>
        /// Edit and Delete both require a selected image (canDelImage); Refresh re-reads the image
        /// list for the current date range.
        /// </summary>
        public RelayCommand EditImageCommand { get; private set; }
        public RelayCommand DeleteImageCommand { get; private set; }
        public RelayCommand RefreshImageListCommand { get; private set; }

        public RelayCommand NewEmotionCommand { get; private set; }
        public RelayCommand SaveEmotionCommand { get; private set; }
        public RelayCommand DeleteEmotionCommand { get; private set; }
        public RelayCommand UpdateEmotionCommand { get; private set; }
        #endregion

        /// <summary>
        /// journalEntities must be created first, because the symbol type list and the Get calls
        /// below query it. The notebook list is left empty here and is filled only when the
        /// notebook panel is shown.
        /// </summary>
        public DataManageViewModel()
        {
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);

            _notebooks = new ObservableCollection<TPNotebook>();
            // Every specific culture is offered; the chosen culture's Name is what gets stored in
            // the notebook's Config row.
            _currencyList = CultureInfo.GetCultures(CultureTypes.SpecificCultures).ToList();
            _tagList = new ObservableCollection<Tag>();
            _symbolList = new ObservableCollection<Symbol>();
            // Symbol types are loaded once here and never reloaded by this class.
            _symbolTypes = journalEntities.SymbolType.ToList();
            _tpImageList = new ObservableCollection<TPImage>();
            _strategyList = new ObservableCollection<Strategy>();
            _emotionList = new ObservableCollection<Emotion>();

            ShowNotebookFunCommand = new RelayCommand(ShowNotebookFun);
            ShowTagFunCommand = new RelayCommand(ShowTagFun);
            ShowSymbolFunCommand = new RelayCommand(ShowSymbolFun);
            ShowImageFunCommand = new RelayCommand(ShowImageFun);
            ShowStrategyFunCommand = new RelayCommand(ShowStrategyFun);
            ShowEmotionFunCommand = new RelayCommand(ShowEmotionFun);

            NewNotebookCommand = new RelayCommand(NewNotebook);
            ImportNotebookCommand = new RelayCommand(ImportNotebook);
            SaveNotebookCommand = new RelayCommand(SaveNotebook, canSaveNotebook);
            DeleteNotebookCommand = new RelayCommand(DeleteNotebook, hasNotebookSelect);
            SetDefaultNotebookCommand = new RelayCommand(SetDefaultNotebook, hasNotebookSelect);
            SetNotebookIconCommand = new RelayCommand(SetNotebookIcon);
            SetNotebookPath = new RelayCommand(BrowseNotebookPath);

            NewTagCommand = new RelayCommand(NewTag);
            SaveTagCommand = new RelayCommand(SaveTag, canSaveTag);
            DeleteTagCommand = new RelayCommand(DeleteTag, canDelTag);

            NewSymbolCommand = new RelayCommand(NewSymbol);
            SaveSymbolCommand = new RelayCommand(SaveSymbol, canSaveSymbol);
            DeleteSymbolCommand = new RelayCommand(DeleteSymbol, canDelSymbol);
            NewStrategyCommand = new RelayCommand(NewStrategy);
            SaveStrategyCommand = new RelayCommand(SaveStrategy, canSaveStrategy);
            DeleteStrategyCommand = new RelayCommand(DeleteStrategy, canDelStrategy);

            EditImageCommand = new RelayCommand(EditImage, canDelImage);
            DeleteImageCommand = new RelayCommand(DeleteImage, canDelImage);
            RefreshImageListCommand = new RelayCommand(RefreshImageList);

            NewEmotionCommand = new RelayCommand(NewEmotion);
            SaveEmotionCommand = new RelayCommand(SaveEmotion, canSaveEmotion);
            DeleteEmotionCommand = new RelayCommand(DeleteEmotion, canDelEmotion);
            UpdateEmotionCommand = new RelayCommand(UpdateEmotionIcon);

            // The field initializers have already run, so the first image query covers the last 30
            // days up to today.
            GetTags();
            GetSymbols();
            GetStrategies();
            GetEmotions();
            RefreshImageList();
        }

        #region Helper Methods
        /// <summary>
        /// Rebuilds the notebook list from every row of the system database's Notebooks set. A
        /// missing .tpb file still gets an entry, with FileExisting false and no culture or icon.
        /// Otherwise the file is opened with the stored hashed password, and the culture and icon
        /// are read from Config row 1. A file that fails to open, for example because of a wrong
        /// password, makes the exception leave this method, and the list stays partly filled.
        /// </summary>
        private void refreshNotebookList()
        {
            // Both queries read the same single Config row (ID 1) that UpdateNotebookConfig
            // writes.
            var sqlCmd = "SELECT CultureString FROM Config WHERE ID = 1";
            var sqlCmd2 = "select icon from config where id = 1";
            _notebooks.Clear();
            foreach (var notebook in systemEntities.Notebooks)
            {
                // The file path is Path, a backslash, Name and ".tpb": Path "C:\Books" and Name
                // "Main" give "C:\Books\Main.tpb". SaveNotebook builds the same path the same way.
                var noteBookDir = notebook.Path + "\\" + notebook.Name + ".tpb";
                if (!File.Exists(noteBookDir))
                {
                    // The default flag compares the row's NotebookID with the user setting that
                    // SetDefaultNotebook writes.
                    _notebooks.Add(new TPNotebook { FileExisting = false, IsDefaultNotebook = notebook.NotebookID == Settings.Default.DefaultNoteBookId, TheNotebook = notebook });
                    continue;
                }
                using (var notebookConn = new SqlCeConnection())
                {
                    notebookConn.ConnectionString = getNotebookConn(notebook);
                    notebookConn.Open();
                    var sqlComm = new SqlCeCommand(sqlCmd, notebookConn);
                    var sqlComm2 = new SqlCeCommand(sqlCmd2, notebookConn);
                    byte[] bookIcon;
                    // A NULL icon column falls back to the bundled default icon. For a non-null
                    // icon the scalar is executed a second time to read the bytes.
                    if (DBNull.Value.Equals(sqlComm2.ExecuteScalar()))
                    {
                        bookIcon = ImageManager.imageToByteArray(Properties.Resources.DefaultBookIcon);
                    }
                    else
                    {
                        bookIcon = (byte[])sqlComm2.ExecuteScalar();
                    }
                    // The stored culture string is passed to the CultureInfo constructor, so a
                    // name such as "en-US" is turned back into the culture chosen from
                    // CurrencyList.
                    _notebooks.Add(new TPNotebook
                                   {
                                       NotebookCulture = new CultureInfo((String)sqlComm.ExecuteScalar()),
                                       NotebookIcon = bookIcon,
                                       FileExisting = File.Exists(noteBookDir),
                                       IsDefaultNotebook = notebook.NotebookID == Settings.Default.DefaultNoteBookId,
                                       TheNotebook = notebook
                                   });
                    notebookConn.Close();
                }
            }
            // The collection already raises its own change events; this tells bindings to re-read
            // the NotebookList property as well.
            RaisePropertyChanged("NotebookList");
        }

        /// <summary>
        /// The stored Password is the MD5 hex string made by GetMd5Hash, not what the user typed,
        /// so that hash is the database password for the file.
        /// </summary>
        private string getNotebookConn(Notebook iNotebook)
        {
            var connString = string.Format("Data Source={0};Password={1}",
                                           iNotebook.Path + "\\" + iNotebook.Name + ".tpb",
                                           iNotebook.Password);
            return connString;
        }
        
        /// <summary>
        /// Clears and refills the same collection instance, so bindings keep their reference. The
        /// query result is copied into a temporary collection before any item is added. Rows the
        /// context already tracks keep their in-memory values, because of the context's default
        /// merge behaviour.
        /// </summary>
        private void GetTags()
        {
            _tagList.Clear();
            var src = journalEntities.Tags.Select(tag => tag);
            var tags = new ObservableCollection<Tag>(src);
            foreach (var tag in tags)
            {
                _tagList.Add(tag);
            }
            RaisePropertyChanged("TagList");
        }

        /// <summary>
        /// Same refill pattern as GetTags, for the Symbol set.
        /// </summary>
        private void GetSymbols()
        {
            _symbolList.Clear();
            var src = journalEntities.Symbol.Select(symbol => symbol);
            var symbols = new ObservableCollection<Symbol>(src);
            foreach (Symbol symbol in symbols)
            {
                _symbolList.Add(symbol);
            }
            RaisePropertyChanged("SymbolList");
        }

        /// <summary>
        /// Same refill pattern as GetTags, for the Strategy set.
        /// </summary>
        private void GetStrategies()
        {
            _strategyList.Clear();
            var src = journalEntities.Strategy.Select(strategy => strategy);
            var strategies = new ObservableCollection<Strategy>(src);
            foreach (Strategy strategy in strategies)
            {
                _strategyList.Add(strategy);
            }
            RaisePropertyChanged("StrategyList");
        }

        /// <summary>
        /// Same refill pattern as GetTags, for the Emotion set.
        /// </summary>
        private void GetEmotions()
        {
            _emotionList.Clear();
            var src = journalEntities.Emotion.Select(emotion => emotion);
            var emotions = new ObservableCollection<Emotion>(src);
            foreach (var emotion in emotions)
            {
                _emotionList.Add(emotion);
            }
            RaisePropertyChanged("EmotionList");
        }

        /// <summary>
        /// First re-reads every tracked image with StoreWins, so values saved to the database by
        /// other code replace the tracked copies. Then it lists images whose AddDateTime falls in
        /// the selected range.
        /// </summary>
        private void RefreshImageList()
        {
            _tpImageList.Clear();
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.TPImage);
            // One day is added so the whole of the end day is included: with From 1 Mar and To 31
            // Mar, toDate is 1 Apr 00:00, so an image added at 31 Mar 18:00 is listed.
            var toDate = _imageToDate.AddDays(1);
            var src = journalEntities.TPImage.Where(tpi => tpi.AddDateTime >= ImageFromDate && tpi.AddDateTime <= toDate);
            var images = new ObservableCollection<TPImage>(src);
            foreach (var image in images)
            {
                _tpImageList.Add(image);
            }
            RaisePropertyChanged("TPImageList");
        }
        #endregion

        #region Properties
        #region Notebook Properties

        /// <summary>
        /// True when the selected notebook is already registered or is being imported; SaveNotebook
        /// uses it to choose between opening an existing file and creating a new one.
        /// </summary>
        public const string IsExistingNotebookPropertyName = "IsExistingNotebook";
        private bool _isExistingNotebook = false;
        public bool IsExistingNotebook
        {
            get
            {
                return _isExistingNotebook;
            }
            set
            {
                if (_isExistingNotebook == value)
                {
                    return;
                }
                _isExistingNotebook = value;
                RaisePropertyChanged(IsExistingNotebookPropertyName);
            }
        }

        public const string IsNewNotebookPropertyName = "IsNewNotebook";
        private bool _isNewNotebook = false;
        public bool IsNewNotebook
        {
            get
            {
                return _isNewNotebook;
            }
            set
            {
                if (_isNewNotebook == value)
                {
                    return;
                }
                _isNewNotebook = value;
                RaisePropertyChanged(IsNewNotebookPropertyName);
            }
        }

        /// <summary>
        /// NewNotebook clears this flag and ImportNotebook sets it, in both cases before assigning
        /// SelectNotebook, because the SelectNotebook setter reads it.
        /// </summary>
        public const string IsImportNotebookPropertyName = "IsImportNotebook";
        private bool _isImportNotebook = false;
        public bool IsImportNotebook
        {
            get
            {
                return _isImportNotebook;
            }
            set
            {
                if (_isImportNotebook == value)
                {
                    return;
                }
                _isImportNotebook = value;
                RaisePropertyChanged(IsImportNotebookPropertyName);
            }
        }

        public const string NotebookDataVisibilityPropertyName = "NotebookDataVisibility";
        /// <summary>
        /// The notebook panel starts visible while the other panels start collapsed, yet its list
        /// stays empty until ShowNotebookFun loads it.
        /// </summary>
        private Visibility _notebookDataVisibility = Visibility.Visible;
        public Visibility NotebookDataVisibility
        {
            get
            {
                return _notebookDataVisibility;
            }
            set
            {
                if (_notebookDataVisibility == value)
                {
                    return;
                }
                _notebookDataVisibility = value;
                RaisePropertyChanged(NotebookDataVisibilityPropertyName);
            }
        }

        public const string CurrencyListPropertyName = "CurrencyList";
        private List<CultureInfo> _currencyList;
        public List<CultureInfo> CurrencyList
        {
            get
            {
                return _currencyList;
            }
            set
            {
                if (_currencyList == value)
                {
                    return;
                }
                _currencyList = value;
                RaisePropertyChanged(CurrencyListPropertyName);
            }
        }

        public const string NotebookListPropertyName = "NotebookList";
        /// <summary>
        /// Filled only by refreshNotebookList; the list wraps each Notebook row in a TPNotebook
        /// together with its culture, icon and file status.
        /// </summary>
        private ObservableCollection<TPNotebook> _notebooks;
        public ObservableCollection<TPNotebook> NotebookList
        {
            get
            {
                return _notebooks;
            }
            set
            {
                if (_notebooks == value)
                {
                    return;
                }
                _notebooks = value;
                RaisePropertyChanged(NotebookListPropertyName);
            }
        }

        public const string SelectNotebookPropertyName = "SelectNotebook";
        /// <summary>
        /// A null value and a repeat of the current selection are ignored, so once a notebook has
        /// been chosen the selection can be replaced but never cleared. The wrapper properties
        /// below read through _selectNotebook without null checks, so they need a notebook to have
        /// been selected.
        /// </summary>
        private TPNotebook _selectNotebook;
        public TPNotebook SelectNotebook
        {
            get
            {
                return _selectNotebook;
            }
            set
            {
                if (value == null || _selectNotebook == value)
                {
                    return;
                }

                // A non-null EntityKey means the Notebook is attached to the system context, that
                // is, it came from a registered row. A detached notebook counts as existing only
                // while an import is in progress.
                if (value.TheNotebook.EntityKey != null)
                {
                    IsExistingNotebook = true;
                    IsImportNotebook = false;
                }
                else
                {
                    if (IsImportNotebook)
                    {
                        IsExistingNotebook = true;
                    }
                    else
                    {
                        IsExistingNotebook = false;
                    }
                }
                // The four wrapper properties read from the new selection, so their change
                // notifications are raised after it is stored.
                _selectNotebook = value;
                RaisePropertyChanged(SelectNotebookPropertyName);
                RaisePropertyChanged("SelectNotebookName");
                RaisePropertyChanged("SelectNotebookPath");
                RaisePropertyChanged("SelectNotebookPWD");
                RaisePropertyChanged("SelectCurrency");
            }
        }

        /// <summary>
        /// Reads and writes the Name of the selected Notebook entity. The Required attribute makes
        /// an empty name fail validation, which canSaveNotebook checks.
        /// </summary>
        public const string SelectNotebookNamePropertyName = "SelectNotebookName";
        [Required(ErrorMessage = " 'Notebook Name' is required.")]
        public string SelectNotebookName
        {
            get
            {
                return _selectNotebook.TheNotebook.Name;
            }
            set
            {
                if (_selectNotebook.TheNotebook.Name.Equals(value))
                {
                    return;
                }
                _selectNotebook.TheNotebook.Name = value;
                RaisePropertyChanged(SelectNotebookNamePropertyName);
            }
        }

        /// <summary>
        /// Also written by BrowseNotebookPath. The directory and Name together make the .tpb path
        /// used everywhere in this class.
        /// </summary>
        public const string SelectNotebookPathPropertyName = "SelectNotebookPath";
        [Required(ErrorMessage = " 'Path' is required.")]
        public string SelectNotebookPath
        {
            get
            {
                return _selectNotebook.TheNotebook.Path;
            }
            set
            {
                if (_selectNotebook.TheNotebook.Path.Equals(value))
                {
                    return;
                }
                _selectNotebook.TheNotebook.Path = value;
                RaisePropertyChanged(SelectNotebookPathPropertyName);
            }
        }

        /// <summary>
        /// The plain text password typed in the form, held on the TPNotebook wrapper. Only its MD5
        /// hash is written to Notebook.Password.
        /// </summary>
        public const string SelectNotebookPWDPropertyName = "SelectNotebookPWD";
        public string SelectNotebookPWD
        {
            get
            {
                return _selectNotebook.NotebookPWD;
            }
            set
            {
                if (_selectNotebook.NotebookPWD == value)
                {
                    return;
                }
                _selectNotebook.NotebookPWD = value;
                RaisePropertyChanged(SelectNotebookPWDPropertyName);
            }
        }

        /// <summary>
        /// The CultureInfo picked from CurrencyList; UpdateNotebookConfig stores its Name in
        /// Config.CultureString.
        /// </summary>
        public const string SelectCurrencyPropertyName = "SelectCurrency";
        public CultureInfo SelectCurrency
        {
            get
            {
                return _selectNotebook.NotebookCulture;
            }
            set
            {
                if (_selectNotebook.NotebookCulture.Equals(value))
                {
                    return;
                }
                _selectNotebook.NotebookCulture = value;
                RaisePropertyChanged(SelectCurrencyPropertyName);
            }
        }

        /// <summary>
        /// Equals on a byte array compares references, so any newly built array counts as a change
        /// even when its bytes match.
        /// </summary>
        public const string SelectNotebookIconPropertyName = "SelectNotebookIcon";
        public byte[] SelectNotebookIcon
        {
            get
            {
                return _selectNotebook.NotebookIcon;
            }
            set
            {
                if (_selectNotebook.NotebookIcon.Equals(value))
                {
                    return;
                }
                _selectNotebook.NotebookIcon = value;
                RaisePropertyChanged(SelectNotebookIconPropertyName);
            }
        }
        #endregion

        #region Tag Properties

        public const string TagDataVisibilityPropertyName = "TagDataVisibility";
        /// <summary>
        /// Tag, symbol, image, strategy and emotion panels all start collapsed.
        /// </summary>
        private Visibility _tagDataVisibility = Visibility.Collapsed;
        public Visibility TagDataVisibility
        {
            get
            {
                return _tagDataVisibility;
            }
            set
            {
                if (_tagDataVisibility == value)
                {
                    return;
                }
                _tagDataVisibility = value;
                RaisePropertyChanged(TagDataVisibilityPropertyName);
            }
        }

        public const string TagListPropertyName = "TagList";
        private ObservableCollection<Tag> _tagList;
        public ObservableCollection<Tag> TagList
        {
            get
            {
                return _tagList;
            }
            set
            {
                if (_tagList == value)
                {
                    return;
                }
                _tagList = value;
                RaisePropertyChanged(TagListPropertyName);
            }
        }

        public const string SelectTagPropertyName = "SelectTag";
        private Tag _selectTag;
        /// <summary>
        /// _isNewTag is taken from the entity's key: a Tag made by NewTag has no EntityKey, so it
        /// is new, while a tag picked from TagList is tracked and not new.
        /// </summary>
        public Tag SelectTag
        {
            get
            {
                return _selectTag;
            }
            set
            {
                if (value == null || _selectTag == value)
                {
                    return;
                }
                _selectTag = value;
                if (value != null)
                {
                    _isNewTag = value.EntityKey == null;
                }
                RaisePropertyChanged(SelectTagPropertyName);
                RaisePropertyChanged("SelectTagName");
            }
        }

        public const string SelectTagNamePropertyName = "SelectTagName";
        /// <summary>
        /// The Required attribute drives canSaveTag's per-field check.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public string SelectTagName
        {
            get
            {
                return _selectTag.Text;
            }
            set
            {
                if (_selectTag.Text == value)
                {
                    return;
                }
                _selectTag.Text = value;
                RaisePropertyChanged(SelectTagNamePropertyName);
            }
        }

        /// <summary>
        /// Read by SaveTag to decide whether the selected tag must be added to the context before
        /// saving.
        /// </summary>
        private bool _isNewTag;

        #endregion

        #region Symbol Properties
        public const string SymbolDataVisibilityPropertyName = "SymbolDataVisibility";
        private Visibility _symbolDataVisibility = Visibility.Collapsed;
        public Visibility SymbolDataVisibility
        {
            get
            {
                return _symbolDataVisibility;
            }
            set
            {
                if (_symbolDataVisibility == value)
                {
                    return;
                }
                _symbolDataVisibility = value;
                RaisePropertyChanged(SymbolDataVisibilityPropertyName);
            }
        }

        public const string SymbolListPropertyName = "SymbolList";
        private ObservableCollection<Symbol> _symbolList;
        public ObservableCollection<Symbol> SymbolList
        {
            get
            {
                return _symbolList;
            }
            set
            {
                if (_symbolList == value)
                {
                    return;
                }
                _symbolList = value;
                RaisePropertyChanged(SymbolListPropertyName);
            }
        }

        public const string SymbolTypeListPropertyName = "SymbolTypeList";
        private List<SymbolType> _symbolTypes;
        public List<SymbolType> SymbolTypeList
        {
            get
            {
                return _symbolTypes;
            }
            set
            {
                if (_symbolTypes == value)
                {
                    return;
                }
                _symbolTypes = value;
                RaisePropertyChanged(SymbolTypeListPropertyName);
            }
        }

        public const string SelectSymbolPropertyName = "SelectSymbol";
        private Symbol _selectSymbol;
        /// <summary>
        /// Besides _isNewSymbol, all five field wrappers read through _selectSymbol, so each one is
        /// re-notified when the selection changes.
        /// </summary>
        public Symbol SelectSymbol
        {
            get
            {
                return _selectSymbol;
            }
            set
            {
                if (value == null || _selectSymbol == value)
                {
                    return;
                }
                _selectSymbol = value;
                if (value != null)
                {
                    _isNewSymbol = value.EntityKey == null;
                }
                RaisePropertyChanged(SelectSymbolPropertyName);
                RaisePropertyChanged("SelectSymbolName");
                RaisePropertyChanged("SelectSymbolChangeUnit");
                RaisePropertyChanged("SelectSymbolUnitValue");
                RaisePropertyChanged("SelectSymbolLotOneWayFee");
                RaisePropertyChanged("SelectSymbolType");
            }
        }

        public const string SelectSymbolNamePropertyName = "SelectSymbolName";
        private string _selectSymbolName;
        /// <summary>
        /// Required, and upper-cased by SaveSymbol before saving.
        /// </summary>
        [Required(ErrorMessage = " 'Symbol Name' is required.")]
        public string SelectSymbolName
        {
            get
            {
                return _selectSymbol.Name;
            }
            set
            {
                if (_selectSymbolName == value)
                {
                    return;
                }
                _selectSymbol.Name = value;
                RaisePropertyChanged(SelectSymbolNamePropertyName);
            }
        }

        public const string SelectSymbolChangeUnitPropertyName = "SelectSymbolChangeUnit";
        /// <summary>
        /// A change unit below 0.00001, including 0, fails validation.
        /// </summary>
        [Required(ErrorMessage = "'Change Unit' is required.")]
        [Range(0.00001, double.MaxValue, ErrorMessage = "'Change Unit' must > 0.00001")]
        public double SelectSymbolChangeUnit
        {
            get
            {
                return _selectSymbol.ChangeUnit;
            }
            set
            {
                if (_selectSymbol.ChangeUnit.Equals(value))
                {
                    return;
                }
                _selectSymbol.ChangeUnit = value;
                RaisePropertyChanged(SelectSymbolChangeUnitPropertyName);
            }
        }

        public const string SelectSymbolUnitValuePropertyName = "SelectSymbolUnitValue";
        private float _selectSymbolUnitValue;
        /// <summary>
        /// Same lower bound as the change unit: 0.00001 passes and 0 fails.
        /// </summary>
        [Required(ErrorMessage = "'Unit Value' is required.")]
        [Range(0.00001, double.MaxValue, ErrorMessage = "'Unit Value' must > 0.00001")]
        public double SelectSymbolUnitValue
        {
            get
            {
                return _selectSymbol.UnitValue;
            }
            set
            {
                if (_selectSymbolUnitValue.Equals(value))
                {
                    return;
                }
                _selectSymbol.UnitValue = value;
                RaisePropertyChanged(SelectSymbolUnitValuePropertyName);
            }
        }

        public const string SelectSymbolLotOneWayFeePropertyName = "SelectSymbolLotOneWayFee";
        /// <summary>
        /// Unlike the two values above, a fee of exactly 0 is valid; only negative fees fail.
        /// </summary>
        [Required(ErrorMessage = " 'Fee' is required.")]
        [Range(0, double.MaxValue, ErrorMessage = "'Fee' must >= 0")]
        public double SelectSymbolLotOneWayFee
        {
            get
            {
                return _selectSymbol.LotOneWayFee;
            }
            set
            {
                if (_selectSymbol.LotOneWayFee.Equals(value))
                {
                    return;
                }
                _selectSymbol.LotOneWayFee = value;
                RaisePropertyChanged(SelectSymbolLotOneWayFeePropertyName);
            }
        }

        public const string SelectSymbolTypePropertyName = "SelectSymbolType";
        private SymbolType _symbolType;
        /// <summary>
        /// Required in the form, although SaveSymbol also falls back to TypeId 1 when no type is
        /// set.
        /// </summary>
        [Required(ErrorMessage = " 'Symbol Type' is required.")]
        public SymbolType SelectSymbolType
        {
            get
            {
                return _selectSymbol.SymbolType;
            }
            set
            {
                if (_symbolType == value)
                {
                    return;
                }
                _selectSymbol.SymbolType = value;
                RaisePropertyChanged(SelectSymbolTypePropertyName);
            }
        }

        /// <summary>
        /// Cleared after a successful SaveSymbol, so saving the same symbol again updates it
        /// instead of adding it twice.
        /// </summary>
        private bool _isNewSymbol;

        #endregion

        #region Image Properties
        public const string ImageDataVisibilityPropertyName = "ImageDataVisibility";
        private Visibility _imageDataVisibility = Visibility.Collapsed;
        /// <summary>
        /// Switching to Visible re-queries the image list before the value is stored. Because
        /// HideAllFunsUI collapses the panel first, every ShowImageFun reloads the images.
        /// Collapsing never queries.
        /// </summary>
        public Visibility ImageDataVisibility
        {
            get
            {
                return _imageDataVisibility;
            }
            set
            {
                if (_imageDataVisibility == value)
                {
                    return;
                }
                if (value == Visibility.Visible)
                {
                    RefreshImageList();
                }
                _imageDataVisibility = value;
                RaisePropertyChanged(ImageDataVisibilityPropertyName);
            }
        }

        public const string TPImageListPropertyName = "TPImageList";
        private ObservableCollection<TPImage> _tpImageList;
        public ObservableCollection<TPImage> TPImageList
        {
            get
            {
                return _tpImageList;
            }
            set
            {
                if (_tpImageList == value)
                {
                    return;
                }
                _tpImageList = value;
                RaisePropertyChanged(TPImageListPropertyName);
            }
        }

        /// <summary>
        /// Keeps From before To. If the new From is on or after To, To is moved to From plus one
        /// day: with To 10 Mar, setting From to 12 Mar makes To 13 Mar. The field is stored before
        /// ImageToDate is set, so To's setter sees the new From and does not push From back. The
        /// list is then queried once by each setter.
        /// </summary>
        public const string ImageFromDatePropertyName = "ImageFromDate";
        private DateTime _imageFromDate = DateTime.Today.AddDays(-30);
        public DateTime ImageFromDate
        {
            get
            {
                return _imageFromDate;
            }
            set
            {
                if (_imageFromDate == value)
                {
                    return;
                }
                _imageFromDate = value;
                if (ImageToDate <= value)
                {
                    ImageToDate = value.Add(new TimeSpan(1, 0, 0, 0));
                }
                RefreshImageList();
                RaisePropertyChanged(ImageFromDatePropertyName);
            }
        }

        public const string ImageToDatePropertyName = "ImageToDate";
        private DateTime _imageToDate = DateTime.Today;
        /// <summary>
        /// Mirror of ImageFromDate. If From is on or after the new To, From is moved to one day
        /// before it: with From 5 Mar, setting To to 5 Mar makes From 4 Mar.
        /// </summary>
        public DateTime ImageToDate
        {
            get
            {
                return _imageToDate;
            }
            set
            {
                if (_imageToDate == value)
                {
                    return;
                }
                _imageToDate = value;
                if (ImageFromDate >= value)
                {
                    ImageFromDate = value.Add(new TimeSpan(-1, 0, 0, 0));
                }
                RefreshImageList();
                RaisePropertyChanged(ImageToDatePropertyName);
            }
        }

        public const string SelectTPImagePropertyName = "SelectTPImage";
        private TPImage _selectTPImage;
        /// <summary>
        /// Unlike the other selections, null is accepted here; null disables the edit and delete
        /// commands through canDelImage.
        /// </summary>
        public TPImage SelectTPImage
        {
            get
            {
                return _selectTPImage;
            }
            set
            {
                if (_selectTPImage == value)
                {
                    return;
                }
                _selectTPImage = value;
                RaisePropertyChanged(SelectTPImagePropertyName);
            }
        }

        #endregion

        #region Strategy Properties
        public const string StrategyDataVisibilityPropertyName = "StrategyDataVisibility";
        private Visibility _strategyDataVisibility = Visibility.Collapsed;
        public Visibility StrategyDataVisibility
        {
            get
            {
                return _strategyDataVisibility;
            }
            set
            {
                if (_strategyDataVisibility == value)
                {
                    return;
                }
                _strategyDataVisibility = value;
                RaisePropertyChanged(StrategyDataVisibilityPropertyName);
            }
        }

        public const string StrategyListPropertyName = "StrategyList";
        private ObservableCollection<Strategy> _strategyList;
        public ObservableCollection<Strategy> StrategyList
        {
            get
            {
                return _strategyList;
            }
            set
            {
                if (_strategyList == value)
                {
                    return;
                }
                _strategyList = value;
                RaisePropertyChanged(StrategyListPropertyName);
            }
        }

        public const string SelectStrategyPropertyName = "SelectStrategy";
        private Strategy _selectStrategy;
        /// <summary>
        /// Same pattern as SelectTag: _isNewStrategy is true only for a strategy without an
        /// EntityKey, as made by NewStrategy.
        /// </summary>
        public Strategy SelectStrategy
        {
            get
            {
                return _selectStrategy;
            }
            set
            {
                if (value == null || _selectStrategy == value)
                {
                    return;
                }
                _selectStrategy = value;
                if (value != null)
                {
                    _isNewStrategy = value.EntityKey == null;
                }
                RaisePropertyChanged(SelectStrategyPropertyName);
                RaisePropertyChanged("SelectStrategyName");
            }
        }

        public const string SelectStrategyNamePropertyName = "SelectStrategyName";
        /// <summary>
        /// The Required attribute drives canSaveStrategy's per-field check.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        public string SelectStrategyName
        {
            get
            {
                return _selectStrategy.Name;
            }
            set
            {
                if (_selectStrategy.Name == value)
                {
                    return;
                }
                _selectStrategy.Name = value;
                RaisePropertyChanged(SelectStrategyNamePropertyName);
            }
        }


        bool _isNewStrategy;
        #endregion

        #region Emotion Properties
        public const string EmotionDataVisibilityPropertyName = "EmotionDataVisibility";
        private Visibility _emotionDataVisibility = Visibility.Collapsed;
        public Visibility EmotionDataVisibility
        {
            get
            {
                return _emotionDataVisibility;
            }
            set
            {
                if (_emotionDataVisibility == value)
                {
                    return;
                }
                _emotionDataVisibility = value;
                RaisePropertyChanged(EmotionDataVisibilityPropertyName);
            }
        }

        public const string EmotionListPropertyName = "EmotionList";
        private ObservableCollection<Emotion> _emotionList;
        public ObservableCollection<Emotion> EmotionList
        {
            get
            {
                return _emotionList;
            }
            set
            {
                if (_emotionList == value)
                {
                    return;
                }
                _emotionList = value;
                RaisePropertyChanged(EmotionListPropertyName);
            }
        }

        public const string SelectEmotionPropertyName = "SelectEmotion";
        private Emotion _selectEmotion;
        /// <summary>
        /// A strategy without an EntityKey is marked new and given the default emotion icon here,
        /// replacing any icon it already had. NewEmotion's own icon is therefore overwritten by the
        /// same default.
        /// </summary>
        public Emotion SelectEmotion
        {
            get
            {
                return _selectEmotion;
            }
            set
            {
                if (value == null || _selectEmotion == value)
                {
                    return;
                }
                _selectEmotion = value;
                if (value != null)
                {
                    if (value.EntityKey == null)
                    {
                        _isNewEmotion = true;
                        value.Icon = ImageManager.imageToByteArray(Properties.Resources.DefaultEmotion);
                    }
                    else
                    {
                        _isNewEmotion = false;
                    }
                }
                RaisePropertyChanged(SelectEmotionPropertyName);
                RaisePropertyChanged("SelectEmotionName");
            }
        }

        public const string SelectEmotionNamePropertyName = "SelectEmotionName";
        /// <summary>
        /// The Required attribute drives canSaveEmotion's per-field check.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        public string SelectEmotionName
        {
            get
            {
                return _selectEmotion.Name;
            }
            set
            {
                if (_selectEmotion.Name == value)
                {
                    return;
                }
                _selectEmotion.Name = value;
                RaisePropertyChanged(SelectEmotionNamePropertyName);
            }
        }

        bool _isNewEmotion;
        #endregion
        #endregion

        #region CanExecute() Methods
        /// <summary>
        /// Allowed when the base class counts every validated property as valid. Otherwise it is
        /// still allowed when the name and path both have empty error text, so failures on other
        /// panels' fields do not block saving a notebook.
        /// </summary>
        bool canSaveNotebook()
        {
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else if (this["SelectNotebookName"].Length == 0 && this["SelectNotebookPath"].Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A NotebookID of -1 is treated the same as no selection, for Delete and SetDefault.
        /// </summary>
        bool hasNotebookSelect()
        {
            return SelectNotebook != null && SelectNotebook.TheNotebook.NotebookID != -1;
        }

        /// <summary>
        /// Same two-step rule as canSaveNotebook: all properties valid, or this panel's own field
        /// has no error.
        /// </summary>
        bool canSaveTag()
        {
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else if (this["SelectTagName"].Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Also true for a new, unsaved tag; DeleteTag does not check for that case.
        /// </summary>
        bool canDelTag()
        {
            return SelectTag != null;
        }

        /// <summary>
        /// The fallback test requires all five symbol fields to have empty error text.
        /// </summary>
        bool canSaveSymbol()
        {
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else if (this["SelectSymbolName"].Length == 0 && this["SelectSymbolChangeUnit"].Length == 0 &&
                     this["SelectSymbolUnitValue"].Length == 0 && this["SelectSymbolLotOneWayFee"].Length == 0 &&
                     this["SelectSymbolType"].Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        bool canDelSymbol()
        {
            return _selectSymbol != null;
        }

        /// <summary>
        /// Gates both EditImage and DeleteImage.
        /// </summary>
        bool canDelImage()
        {
            if (SelectTPImage != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same two-step rule as canSaveTag, for the strategy name.
        /// </summary>
        bool canSaveStrategy()
        {
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else if (this["SelectStrategyName"].Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        bool canDelStrategy()
        {
            return SelectStrategy != null;
        }

        /// <summary>
        /// Same two-step rule as canSaveTag, for the emotion name.
        /// </summary>
        bool canSaveEmotion()
        {
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else if (this["SelectEmotionName"].Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        bool canDelEmotion()
        {
            return SelectEmotion != null;
        }
        #endregion

        #region Execute Commands

        /// <summary>
        /// Collapses all six panels through their setters; the image panel's setter refreshes only
        /// when it becomes Visible, so collapsing it costs no query.
        /// </summary>
        void HideAllFunsUI()
        {
            NotebookDataVisibility = Visibility.Collapsed;
            TagDataVisibility = Visibility.Collapsed;
            SymbolDataVisibility = Visibility.Collapsed;
            ImageDataVisibility = Visibility.Collapsed;
            StrategyDataVisibility = Visibility.Collapsed;
            EmotionDataVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input with MD5 and writes each of the 16 bytes as two
        /// lowercase hex digits ("x2", for example 0x0A becomes "0a"), giving a 32-character
        /// string. This string is both the stored Notebook.Password and the SQL CE database
        /// password.
        /// </summary>
        static string GetMd5Hash(MD5 md5Hash, string input)
        {
            var data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            var sBuilder = new StringBuilder();
            for (var i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }
        
        /// <summary>
        /// Raised by the marker window when editing ends. An image the context already tracks as
        /// Modified is simply saved; an image in any other state is added as a new TPImage before
        /// saving. The list is then re-queried so it shows the change.
        /// </summary>
        void visMarkerView_MarkerFinished(object sender, MarkerFinishEventArgs e)
        {
            if (e.TpImage.EntityState == EntityState.Modified)
            {
                journalEntities.SaveChanges();
            }
            else
            {
                journalEntities.AddToTPImage(e.TpImage);
                journalEntities.SaveChanges();
            }
            RefreshImageList();
        }

        /// <summary>
        /// This is the only place where showing a panel loads the notebook list;
        /// refreshNotebookList opens every registered notebook file.
        /// </summary>
        void ShowNotebookFun()
        {
            HideAllFunsUI();
            NotebookDataVisibility = Visibility.Visible;
            refreshNotebookList();
        }

        void ShowTagFun()
        {
            HideAllFunsUI();
            TagDataVisibility = Visibility.Visible;
        }

        void ShowSymbolFun()
        {
            HideAllFunsUI();
            SymbolDataVisibility = Visibility.Visible;
        }

        void ShowImageFun()
        {
            HideAllFunsUI();
            ImageDataVisibility = Visibility.Visible;
        }

        void ShowStrategyFun()
        {
            HideAllFunsUI();
            StrategyDataVisibility = Visibility.Visible;
        }

        void ShowEmotionFun()
        {
            HideAllFunsUI();
            EmotionDataVisibility = Visibility.Visible;
        }

        /// <summary>
        /// The import flag is cleared before selecting, so the SelectNotebook setter does not mark
        /// the blank notebook as existing, and SaveNotebook takes the create path.
        /// </summary>
        void NewNotebook()
        {
            IsImportNotebook = false;
            SelectNotebook = new TPNotebook();
        }

        /// <summary>
        /// A cancelled dialog changes nothing. The chosen file is split so that Path and Name
        /// rebuild the same file: "D:\x\Main.tpb" gives Path "D:\x" and Name "Main". The import
        /// flag is set first so the setter marks the selection as existing, and SaveNotebook then
        /// takes the import path.
        /// </summary>
        void ImportNotebook()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Notebook files (*.tpb)|*.tpb";
            if (openFileDialog.ShowDialog() == true)
            {
                IsImportNotebook = true;
                SelectNotebook = new TPNotebook
                                 {
                                     TheNotebook = new Notebook
                                                   {
                                                       Path = Path.GetDirectoryName(openFileDialog.FileName),
                                                       Name = Path.GetFileNameWithoutExtension(openFileDialog.FileName)
                                                   }
                                 };
            }
        }

        /// <summary>
        /// The chosen folder goes through SelectNotebookPath, which writes it to the selected
        /// Notebook and notifies the form.
        /// </summary>
        void BrowseNotebookPath()
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectNotebookPath = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The picked image is scaled to exactly 80 by 96 pixels, whatever its aspect ratio, and
        /// kept on the wrapper. It reaches the notebook file only when SaveNotebook calls
        /// UpdateNotebookConfig. Errors while loading the file, such as a non-image file, are shown
        /// as a message.
        /// </summary>
        void SetNotebookIcon()
        {
            var openFileDialog = new OpenFileDialog();
            if (!openFileDialog.ShowDialog().Value)
            {
                return;
            }
            try
            {
                using (var image = Image.FromFile(openFileDialog.FileName))
                {
                    using (var icon = new System.Drawing.Bitmap(image, new System.Drawing.Size(80, 96)))
                    {
                        SelectNotebookIcon = ImageManager.imageToByteArray(icon);
                        RaisePropertyChanged(SelectNotebookIconPropertyName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Has three paths. Import opens the chosen file with the hashed password and registers it
        /// if it holds at least three tables. Existing opens a registered file and rewrites its
        /// Config icon and culture. New copies the template into a new password-protected file,
        /// writes its Config and registers it. Every path that completes reloads the notebook list;
        /// the early returns skip that.
        /// </summary>
        void SaveNotebook()
        {
            if (IsExistingNotebook)
            {
                if (IsImportNotebook)
                {
                    var noteBookDir = _selectNotebook.TheNotebook.Path + "\\" + _selectNotebook.TheNotebook.Name + ".tpb";
                    string connString;
                    using (var md5Hash = MD5.Create())
                    {
                        // A blank or whitespace-only password is replaced by a fixed default
                        // string before hashing. The create path does the same, so a notebook
                        // created without a password can be imported without one.
                        if (_selectNotebook.NotebookPWD.Trim().Length == 0)
                        {
                            _selectNotebook.NotebookPWD = "DEFAULT_NOTEBOOK_PASSWORD";
                        }
                        // The hash is stored on the entity here, before the file is opened, so the
                        // Notebook registered below carries the password that opened it.
                        _selectNotebook.TheNotebook.Password = GetMd5Hash(md5Hash, _selectNotebook.NotebookPWD.Trim());
                        connString = string.Format("Data Source={0};Password={1}", noteBookDir, _selectNotebook.TheNotebook.Password);
                    }
                    try
                    {
                        using (var notebookConn = new SqlCeConnection(connString))
                        {
                            notebookConn.Open();
                            using (var sqlComm = new SqlCeCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES", notebookConn))
                            {
                                // SQL CE returns COUNT(*) as an int. A file that opens but has
                                // fewer than three tables is refused and not registered.
                                var tableCount = (int)sqlComm.ExecuteScalar();
                                if (tableCount >= 3)
                                {
                                    // The same Notebook object built by ImportNotebook is added,
                                    // so after SaveChanges it has an EntityKey and later counts as
                                    // registered.
                                    systemEntities.Notebooks.AddObject(SelectNotebook.TheNotebook);
                                    systemEntities.SaveChanges();
                                    RaisePropertyChanged(NotebookListPropertyName);
                                }
                                else
                                {
                                    MessageBox.Show(Application.Current.TryFindResource("InvalidNotebookMessage").ToString());
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure to open or query, such as a wrong password or a file that
                        // isn't a SQL CE database, is shown as a message, and nothing is
                        // registered.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    MessageBox.Show(Application.Current.TryFindResource("NotebookSavedMessage").ToString(), "",
                                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    // A typed password is only used to open the file here; Notebook.Password and
                    // the file's own password are left unchanged.
                    var noteBookDir = _selectNotebook.TheNotebook.Path + "\\" + _selectNotebook.TheNotebook.Name + ".tpb";
                    string connString;
                    using (var md5Hash = MD5.Create())
                    {
                        // No password entered: the notebook opens with the one it is registered with.
                        if (_selectNotebook.NotebookPWD.Trim().Length == 0)
                        {
                            connString = string.Format("Data Source={0};Password={1}", noteBookDir, _selectNotebook.TheNotebook.Password);
                        }
                        else
                        {
                            connString = string.Format("Data Source={0};Password={1}", noteBookDir, GetMd5Hash(md5Hash, _selectNotebook.NotebookPWD.Trim()));
                        }
                    }
                    try
                    {
                        using (var notebookConn = new SqlCeConnection(connString))
                        {
                            notebookConn.Open();
                            // Writes the form's icon and culture into the file's Config row.
                            UpdateNotebookConfig(notebookConn);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    MessageBox.Show(Application.Current.TryFindResource("NotebookSavedMessage").ToString(), "",
                                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                // The create path builds the file from the same Path and Name as the other paths;
                // an existing file there is deleted only after the user confirms.
                var noteBookDir = _selectNotebook.TheNotebook.Path + "\\" + _selectNotebook.TheNotebook.Name + ".tpb";
                if (File.Exists(noteBookDir))
                {
                    var result = MessageBox.Show(Application.Current.TryFindResource("OverwriteNotebookMessage").ToString(), "",
                                                 MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    if (result == MessageBoxResult.No)
                    {
                        return;
                    }
                    File.Delete(noteBookDir);
                }
                string connString;
                using (var md5Hash = MD5.Create())
                {
                    if (_selectNotebook.NotebookPWD.Trim().Length == 0)
                    {
                        _selectNotebook.NotebookPWD = "DEFAULT_NOTEBOOK_PASSWORD";
                    }
                    connString = string.Format("Data Source={0};Password={1}", noteBookDir, GetMd5Hash(md5Hash, _selectNotebook.NotebookPWD.Trim()));
                }
                // SqlCeEngine.Compact with a destination connection string writes a compacted copy
                // of the template to the new file, encrypted with the password in connString. The
                // template path is the local application data folder, then the DefaultDataFolder
                // setting joined without a separator, then "\Template.tpb".
                using (var sqlEngine = new SqlCeEngine("Data Source=" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                                       Settings.Default.DefaultDataFolder + "\\Template.tpb"))
                {
                    sqlEngine.Compact(connString);
                }
                // The new file is a copy of the template, so its Config row 1 is there for
                // UpdateNotebookConfig to update.
                using (var notebookConn = new SqlCeConnection(connString))
                {
                    notebookConn.Open();
                    UpdateNotebookConfig(notebookConn);
                }
                using (var md5Hash = MD5.Create())
                {
                    // A new Notebook entity is registered rather than the selected one. Its
                    // password is hashed again from the same trimmed text, so it equals the
                    // password in connString.
                    systemEntities.Notebooks.AddObject(new Notebook
                                                       {
                                                           Name = _selectNotebook.TheNotebook.Name,
                                                           Path = _selectNotebook.TheNotebook.Path,
                                                           Password = GetMd5Hash(md5Hash, _selectNotebook.NotebookPWD.Trim())
                                                       });
                    systemEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                }
                MessageBox.Show(Application.Current.TryFindResource("NotebookCreatedMessage").ToString(), "",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // Reloading re-reads every registered notebook, so a notebook just registered appears
            // with its icon and culture.
            refreshNotebookList();
        }

        /// <summary>
        /// Two parameterized updates of Config row 1, using the open connection. The icon bytes go
        /// in as an Image parameter, and the culture as its Name (for example "de-DE") in an
        /// NVarChar(100) parameter. Both values come from the selected TPNotebook.
        /// </summary>
        void UpdateNotebookConfig(SqlCeConnection notebookConn)
        {
            using (var iconComm = new SqlCeCommand("UPDATE Config SET Icon = @Icon WHERE ID = 1", notebookConn))
            {
                iconComm.Parameters.Add("@Icon", SqlDbType.Image);
                iconComm.Parameters["@Icon"].Value = _selectNotebook.NotebookIcon;
                iconComm.ExecuteNonQuery();
            }
            using (var cultureComm = new SqlCeCommand("UPDATE Config SET CultureString = @Culture WHERE ID = 1", notebookConn))
            {
                cultureComm.Parameters.Add("@Culture", SqlDbType.NVarChar, 100);
                cultureComm.Parameters["@Culture"].Value = _selectNotebook.NotebookCulture.Name;
                cultureComm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only registered notebooks can be deleted, and not the one whose ID matches the default
        /// setting. Confirming removes only the registration row from the system database; this
        /// method does not touch the .tpb file.
        /// </summary>
        void DeleteNotebook()
        {
            if (SelectNotebook == null || SelectNotebook.TheNotebook.EntityKey == null)
            {
                return;
            }
            if (SelectNotebook.TheNotebook.NotebookID == Settings.Default.DefaultNoteBookId)
            {
                MessageBox.Show(Application.Current.TryFindResource("DeleteDefaultNotebookMessage").ToString(), "",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            var result = MessageBox.Show(Application.Current.TryFindResource("ConfirmDeleteNotebookMessage").ToString(), "",
                                         MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
                systemEntities.Notebooks.DeleteObject(SelectNotebook.TheNotebook);
                systemEntities.SaveChanges();
                // The setter rejects null, so the selection is reset to a blank notebook instead.
                SelectNotebook = new TPNotebook();
                refreshNotebookList();
            }
        }

        /// <summary>
        /// The ID is stored in the user settings and saved at once. The list is reloaded so the
        /// default flag moves. Answering Yes restarts the process through the Windows Forms
        /// Application.Restart and then shuts the WPF application down.
        /// </summary>
        void SetDefaultNotebook()
        {
            if (SelectNotebook != null && SelectNotebook.TheNotebook.NotebookID != -1)
            {
                Settings.Default.DefaultNoteBookId = SelectNotebook.TheNotebook.NotebookID;
                Settings.Default.Save();
            }
            refreshNotebookList();
            if (MessageBox.Show(Application.Current.TryFindResource("RestartApplicationMessage").ToString(), "",
                                MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                System.Windows.Forms.Application.Restart();
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The blank tag has no EntityKey, so the setter marks it as new.
        /// </summary>
        void NewTag()
        {
            SelectTag = new Tag();
        }

        /// <summary>
        /// Only a new tag is added; an edited existing tag is already tracked, so SaveChanges alone
        /// writes it. After saving, the list is reloaded and a blank tag is selected for the next
        /// entry. On failure, the inner exception, usually the data provider's error, is rethrown
        /// when one exists.
        /// </summary>
        void SaveTag()
        {
            try
            {
                if (_isNewTag && SelectTag != null)
                {
                    journalEntities.AddObject("Tags", SelectTag);
                }
                journalEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                GetTags();
                SelectTag = new Tag();
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// DeleteObject followed by SaveChanges removes the row right away. A blank tag is selected
        /// afterwards because the setter rejects null.
        /// </summary>
        void DeleteTag()
        {
            if (SelectTag == null)
            {
                return;
            }
            journalEntities.DeleteObject(SelectTag);
            journalEntities.SaveChanges();
            GetTags();
            SelectTag = new Tag();
        }

        void NewSymbol()
        {
            SelectSymbol = new Symbol();
        }

        /// <summary>
        /// A new symbol without a type (TypeId 0) gets TypeId 1. The name is upper-cased for new
        /// and existing symbols alike: "eurusd" is saved as "EURUSD". Unlike the other Save
        /// methods, the symbol stays selected after saving, and _isNewSymbol is cleared so the next
        /// save updates it.
        /// </summary>
        void SaveSymbol()
        {
            try
            {
                if (_isNewSymbol && _selectSymbol != null)
                {
                    if (_selectSymbol.TypeId == 0)
                    {
                        _selectSymbol.TypeId = 1;
                    }
                    _selectSymbol.Name = _selectSymbol.Name.ToUpper();
                    journalEntities.AddObject("Symbol", _selectSymbol);
                }
                _selectSymbol.Name = _selectSymbol.Name.ToUpper();
                journalEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                _isNewSymbol = false;
                GetSymbols();
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// A symbol whose Transaction collection has any entries is refused with a message instead
        /// of being deleted.
        /// </summary>
        void DeleteSymbol()
        {
            if (_selectSymbol == null)
            {
                return;
            }
            if (_selectSymbol.Transaction.Count > 0)
            {
                MessageBox.Show(Application.Current.TryFindResource("SymbolInUseMessage").ToString(), "",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            journalEntities.DeleteObject(_selectSymbol);
            journalEntities.SaveChanges();
            GetSymbols();
            SelectSymbol = new Symbol();
        }

        void NewStrategy()
        {
            SelectStrategy = new Strategy();
        }

        /// <summary>
        /// Same flow as SaveTag: add only when new, save, reload, select a blank strategy, and
        /// rethrow the inner exception on failure.
        /// </summary>
        void SaveStrategy()
        {
            try
            {
                if (_isNewStrategy && SelectStrategy != null)
                {
                    journalEntities.AddObject("Strategy", SelectStrategy);
                }
                journalEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                GetStrategies();
                SelectStrategy = new Strategy();
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Deletes the selected strategy, reloads the list and selects a blank strategy, because
        /// the setter rejects null.
        /// </summary>
        void DeleteStrategy()
        {
            if (SelectStrategy == null)
            {
                return;
            }
            journalEntities.DeleteObject(SelectStrategy);
            journalEntities.SaveChanges();
            GetStrategies();
            SelectStrategy = new Strategy();
        }

        /// <summary>
        /// The icon given here is replaced with the same default by the SelectEmotion setter, since
        /// the new emotion has no EntityKey.
        /// </summary>
        void NewEmotion()
        {
            SelectEmotion = new Emotion { Icon = ImageManager.imageToByteArray(Properties.Resources.DefaultEmotion) };
        }

        /// <summary>
        /// Same flow as SaveTag. The blank emotion selected afterwards gets the default icon, so it
        /// can be saved without picking one.
        /// </summary>
        void SaveEmotion()
        {
            try
            {
                if (_isNewEmotion && SelectEmotion != null)
                {
                    journalEntities.AddObject("Emotion", SelectEmotion);
                }
                journalEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                GetEmotions();
                SelectEmotion = new Emotion { Icon = ImageManager.imageToByteArray(Properties.Resources.DefaultEmotion) };
            }
            catch (Exception ex)
            {
                if (ex.InnerException == null) throw;
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Deletes the selected emotion, reloads the list and selects a blank one with the default
        /// icon.
        /// </summary>
        void DeleteEmotion()
        {
            if (SelectEmotion == null)
            {
                return;
            }
            journalEntities.DeleteObject(SelectEmotion);
            journalEntities.SaveChanges();
            GetEmotions();
            SelectEmotion = new Emotion { Icon = ImageManager.imageToByteArray(Properties.Resources.DefaultEmotion) };
        }

        /// <summary>
        /// The picked image is scaled to 48 by 48 pixels and set on the selected emotion entity. It
        /// is written to the database by the next SaveEmotion. SelectEmotion is re-notified so
        /// bindings that read the icon through it update.
        /// </summary>
        void UpdateEmotionIcon()
        {
            var openFileDialog = new OpenFileDialog();
            if (!openFileDialog.ShowDialog().Value)
            {
                return;
            }
            try
            {
                using (var image = Image.FromFile(openFileDialog.FileName))
                {
                    using (var icon = new System.Drawing.Bitmap(image, new System.Drawing.Size(48, 48)))
                    {
                        SelectEmotion.Icon = ImageManager.imageToByteArray(icon);
                        RaisePropertyChanged(SelectEmotionPropertyName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each edit opens a new marker window without blocking. The completion handler is attached
        /// before EditImage and Show, so it saves the image and refreshes this list when editing
        /// finishes.
        /// </summary>
        void EditImage()
        {
            var visMarkerView = new VisMarkerView();
            visMarkerView.MarkerFinished += visMarkerView_MarkerFinished;
            visMarkerView.EditImage(SelectTPImage);
            visMarkerView.Show();
        }

        /// <summary>
        /// Deletes the image row right away and re-queries the current date range.
        /// </summary>
        void DeleteImage()
        {
            if (SelectTPImage == null)
            {
                return;
            }
            journalEntities.DeleteObject(SelectTPImage);
            journalEntities.SaveChanges();
            RefreshImageList();
        }
        #endregion
    }
}
