/*
 * Backs a quick trade-entry screen and several side panels. On save, the bound fields of one new
 * trade are checked and turned into a Transaction with an open order, plus a close order when a
 * close price is given. All data goes through one shared JournalEntities context, opened on the
 * current notebook's connection string. That context also serves a list of today's trades with
 * delete, a gallery of captured or imported images that are annotated in VisMarkerView before
 * saving, and a list of trade plans. Each list is rebuilt by refreshing its entity set from the
 * store and re-filling an ObservableCollection the view binds to. DoAddTrade loads the symbol,
 * emotion and strategy data before showing the entry popup, and DoSaveTrade reads the bound
 * fields, saves, then replaces the trade objects for the next entry.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Effects;
using TraderPad.Library;
using TraderPad.Model;
using TraderPad.View;
using VisCapture;
using System.Xml.Serialization;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// View model for the express trade window; CanSaveTrade reads the error indexer and property
    /// counters it inherits from ValidationViewModelBase to decide whether saving is allowed.
    /// </summary>
    public class ExpressViewModel : ValidationViewModelBase
    {
        #region var & const
        /// <summary>
        /// Delay in milliseconds passed to StartCaputre on every capture, on top of the 100 ms
        /// sleep CaptureScreenClick takes after hiding the windows.
        /// </summary>
        const int CaptureDelayMilliseconds = 30;

        /// <summary>
        /// Created on the first capture and reused afterwards, so its two event handlers are
        /// attached only once however many captures are taken.
        /// </summary>
        ScreenCaputre _screenCaputre;

        /// <summary>
        /// Pixel size of the last captured bitmap, null until the first capture completes; it is
        /// handed back to StartCaputre on the next capture.
        /// </summary>
        Size? _lastSize;

        /// <summary>
        /// One object context shared by every list, save and delete in this class; a SaveChanges
        /// call anywhere writes all pending changes tracked in it, not just the entity that method
        /// touched.
        /// </summary>
        JournalEntities journalEntities;

        /// <summary>
        /// Single BlurEffect instance that is assigned to ListBlurEffect while the gallery menu is
        /// open and removed when it closes.
        /// </summary>
        BlurEffect blurEffect;

        /// <summary>
        /// Commands bound by the view; the constructor wires each one to its handler, and the save
        /// and both delete commands also get a can-execute check.
        /// </summary>
        public RelayCommand AddTradeCommand { get; private set; }
        public RelayCommand ShowEmotionListCommand { get; private set; }
        public RelayCommand HideEmotionListCommand { get; private set; }
        public RelayCommand SaveTradeCommand { get; private set; }
        public RelayCommand CancelTradeCommand { get; private set; }
        public RelayCommand ShowTodayListCommand { get; private set; }
        public RelayCommand DeleteTransactionCommand { get; private set; }
        public RelayCommand ShowGalleryCommand { get; private set; }
        public RelayCommand HideGalleryMenuCommand { get; private set; }
        public RelayCommand CaptureScreenCommand { get; private set; }
        public RelayCommand ImportImageCommand { get; private set; }
        public RelayCommand EditSelectImageCommand { get; private set; }
        public RelayCommand DeleteSelectImageCommand { get; private set; }
        public RelayCommand ShowPlanListCommand { get; private set; }
        public RelayCommand ShowPlanDetailCommand { get; private set; }

        #endregion

        /// <summary>
        /// Creates the context and every collection up front so bindings never read null. The
        /// string backing fields are set to empty because their setters call Equals on the old
        /// value.
        /// </summary>
        public ExpressViewModel()
        {
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
            blurEffect = new BlurEffect();

            _emotions = new ObservableCollection<Emotion>();
            _strategyList = new ObservableCollection<Strategy>();
            _symbols = new ObservableCollection<AutoTxtEntry>();
            _TodayTradeList = new ObservableCollection<AppTransaction>();
            _tpImageList = new ObservableCollection<TPImage>();
            _tradePlanList = new ObservableCollection<TradePlan>();
            _selectTradeSymbol = string.Empty;
            _selectCloseOrderPrice = string.Empty;
            _tradeComment = string.Empty;
            // DoSaveTrade compares this with exactly "Buy" to pick the close order's direction and
            // the profit sign, so any other text is handled as a sell.
            _tradeOpenDirection = "Buy";
            // Both orders start stamped with the current time; DoSaveTrade later overwrites the
            // close order's time with the open order's time.
            NewOpenOrder = new Order { DateTime = DateTime.Now };
            NewCloseOrder = new Order { DateTime = DateTime.Now };
            CurrentNewTrade = new Transaction();

            AddTradeCommand = new RelayCommand(DoAddTrade);
            ShowEmotionListCommand = new RelayCommand(DoShowEmotionList);
            HideEmotionListCommand = new RelayCommand(DoHideEmotionList);
            // Saving is enabled only while CanSaveTrade, which reads the validation state, returns
            // true.
            SaveTradeCommand = new RelayCommand(DoSaveTrade, CanSaveTrade);
            CancelTradeCommand = new RelayCommand(DoCancelTrade);
            ShowTodayListCommand = new RelayCommand(DoShowTodayList);
            DeleteTransactionCommand = new RelayCommand(DoDeleteTransaction, DoDeleteTransactionCanExec);
            ShowGalleryCommand = new RelayCommand(ShowGalleryBtn_Click);
            HideGalleryMenuCommand = new RelayCommand(DoPhotoGalleryHide);
            CaptureScreenCommand = new RelayCommand(CaptureScreenClick);
            ImportImageCommand = new RelayCommand(ImportImageClick);
            EditSelectImageCommand = new RelayCommand(EditSelectImageClick);
            DeleteSelectImageCommand = new RelayCommand(DeleteSelectImageClick, DeleteSelectImageClickCanExec);
            ShowPlanListCommand = new RelayCommand(ShowPlanList);
            // Opens the plan detail only when a plan is selected; with no selection the same
            // command sets ShowPlanDetail back to false.
            ShowPlanDetailCommand = new RelayCommand(() => ShowPlanDetail = SelectPlan != null);
        }

        //  Trail
        public Visibility IsTrailVersion
        {
            // Computed on every read: visible for any App.IsBuyVersion other than 1, collapsed for
            // 1. No change notification is raised, so the view sees a new value only when it reads
            // the property again.
            get
            {
                return App.IsBuyVersion != 1 ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The <see cref="IsTrailVersion" /> property's name.
        /// </summary>
        public const string IsTrailVersionPropertyName = "IsTrailVersion";
       
        //  Is shoe pop
        public bool IsShowTradePop
        {
            get
            {
                return _isShowTradePop;
            }
            // Like the other bool and Visibility setters here, it returns early on an unchanged
            // value, so PropertyChanged fires only on a real change; DoAddTrade sets it true and
            // DoCancelTrade sets it false.
            set
            {
                if (_isShowTradePop == value)
                {
                    return;
                }
                _isShowTradePop = value;
                RaisePropertyChanged(IsShowTradePopPropertyName);
            }
        }

        public const string IsShowTradePopPropertyName = "IsShowTradePop";
        bool _isShowTradePop;

        public bool IsShowGalleryPop
        {
            get
            {
                return _isShowGalleryPop;
            }
            // Set true when the gallery opens and again after an image is deleted;
            // DoPhotoGalleryHide does not reset it and only collapses ShowGalleryMenu.
            set
            {
                if (_isShowGalleryPop == value)
                {
                    return;
                }
                _isShowGalleryPop = value;
                RaisePropertyChanged(IsShowGalleryPopPropertyName);
            }
        }

        public const string IsShowGalleryPopPropertyName = "IsShowGalleryPop";
        bool _isShowGalleryPop;

        public bool IsShowTodayList
        {
            get
            {
                return _isShowTodayList;
            }
            // Set true by DoShowTodayList and again after a delete so the list stays open; nothing
            // in this class sets it to false.
            set
            {
                if (_isShowTodayList == value)
                {
                    return;
                }
                _isShowTodayList = value;
                RaisePropertyChanged(IsShowTodayListPropertyName);
            }
        }

        public const string IsShowTodayListPropertyName = "IsShowTodayList";
        bool _isShowTodayList;

        public bool IsShowPlanListPop
        {
            get
            {
                return _isShowPlanListPop;
            }
            // Set true by ShowPlanList, after the plan list has been rebuilt.
            set
            {
                if (_isShowPlanListPop == value)
                {
                    return;
                }
                _isShowPlanListPop = value;
                RaisePropertyChanged(IsShowPlanListPopPropertyName);
            }
        }

        public const string IsShowPlanListPopPropertyName = "IsShowPlanListPop";
        bool _isShowPlanListPop;

        //  express objects
        public Transaction CurrentNewTrade
        {
            get
            {
                return _currentNewTrade;
            }
            set
            {
                if (_currentNewTrade == value)
                {
                    return;
                }
                _currentNewTrade = value;
                RaisePropertyChanged(CurrentNewTradePropertyName);
                // Also notifies ShowEmotionList and IsShowExpressWin, so views bound to them read
                // those values again whenever a fresh trade object replaces the old one, as
                // happens after every save.
                RaisePropertyChanged(ShowEmotionListPropertyName);
                RaisePropertyChanged(IsShowExpressWinPropertyName);
            }
        }

        public bool IsShowExpressWin
        {
            get
            {
                return _isShowExpressWin;
            }
            set
            {
                if (_isShowExpressWin == value)
                {
                    return;
                }
                _isShowExpressWin = value;
                RaisePropertyChanged(IsShowExpressWinPropertyName);
            }
        }

        public const string IsShowExpressWinPropertyName = "IsShowExpressWin";
        bool _isShowExpressWin;

        /// <summary>
        /// The <see cref="CurrentNewTrade" /> property's name.
        /// </summary>
        public const string CurrentNewTradePropertyName = "CurrentNewTrade";

        Transaction _currentNewTrade;

        public Order NewOpenOrder
        {
            get
            {
                return _newOpenOrder;
            }
            set
            {
                if (_newOpenOrder == value)
                {
                    return;
                }
                _newOpenOrder = value;
                RaisePropertyChanged(NewOpenOrderPropertyName);
                // The SelectOpenOrder* properties read straight through to this order, so
                // replacing the order must announce them again or the form would keep showing the
                // old order's numbers.
                RaisePropertyChanged(SelectOpenOrderQuantityPropertyName);
                RaisePropertyChanged(SelectOpenOrderPricePropertyName);
                RaisePropertyChanged(SelectOpenOrderStopPropertyName);
                RaisePropertyChanged(SelectOpenOrderTPPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="NewOpenOrder" /> property's name.
        /// </summary>
        public const string NewOpenOrderPropertyName = "NewOpenOrder";

        Order _newOpenOrder;

        public Order NewCloseOrder
        {
            get
            {
                return _newCloseOrder;
            }
            set
            {
                if (_newCloseOrder == value)
                {
                    return;
                }
                _newCloseOrder = value;
                RaisePropertyChanged(NewCloseOrderPropertyName);
                // SelectCloseOrderPrice lives in its own string field and is not reset by a new
                // close order; this notification only makes the view read it again.
                RaisePropertyChanged(SelectCloseOrderPricePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="NewCloseOrder" /> property's name.
        /// </summary>
        public const string NewCloseOrderPropertyName = "NewCloseOrder";

        Order _newCloseOrder;

        public bool ShowEmotionList
        {
            get
            {
                return _showEmotionList;
            }
            // Toggled by DoShowEmotionList and DoHideEmotionList.
            set
            {
                if (_showEmotionList == value)
                {
                    return;
                }
                _showEmotionList = value;
                RaisePropertyChanged(ShowEmotionListPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ShowEmotionList" /> property's name.
        /// </summary>
        public const string ShowEmotionListPropertyName = "ShowEmotionList";

        bool _showEmotionList;

        public ObservableCollection<Strategy> StrategyList
        {
            get
            {
                return _strategyList;
            }
            // RefreshStrategyList fills the existing collection in place and does not go through
            // this setter.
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

        /// <summary>
        /// The <see cref="StrategyList" /> property's name.
        /// </summary>
        public const string StrategyListPropertyName = "StrategyList";
        ObservableCollection<Strategy> _strategyList;

        public ObservableCollection<Emotion> EmotionList
        {
            get
            {
                return _emotions;
            }
            set
            {
                if (_emotions == value)
                {
                    return;
                }
                _emotions = value;
                RaisePropertyChanged(EmotionListPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="EmotionList" /> property's name.
        /// </summary>
        public const string EmotionListPropertyName = "EmotionList";

        ObservableCollection<Emotion> _emotions;

        public ObservableCollection<AutoTxtEntry> SymbolList
        {
            get
            {
                return _symbols;
            }
            set
            {
                if (_symbols == value)
                {
                    return;
                }
                _symbols = value;
                RaisePropertyChanged(SymbolListPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SymbolList" /> property's name.
        /// </summary>
        public const string SymbolListPropertyName = "SymbolList";

        ObservableCollection<AutoTxtEntry> _symbols;

        public bool IsSaved
        {
            get
            {
                return _isSaved;
            }
            set
            {
                if (_isSaved == value)
                {
                    return;
                }
                // Raises PropertyChanging while the old value is still in place. DoSaveTrade sets
                // this true and then false within one call, so listeners see a single pulse after
                // each successful save.
                RaisePropertyChanging(IsSavedPropertyName);
                _isSaved = value;
                RaisePropertyChanged(IsSavedPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="IsSaved" /> property's name.
        /// </summary>
        public const string IsSavedPropertyName = "IsSaved";

        bool _isSaved;


        /// <summary>
        /// A missing symbol gives this property an error, and CanSaveTrade then returns false
        /// whatever the other fields hold.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        public string SelectTradeSymbol
        {
            get
            {
                return _selectTradeSymbol;
            }
            set
            {
                // Equals is called on the current value, so the field must never be null; the
                // constructor seeds it with an empty string.
                if (_selectTradeSymbol.Equals(value))
                {
                    return;
                }
                _selectTradeSymbol = value;
                RaisePropertyChanged(SelectTradeSymbolPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectTradeSymbol" /> property's name.
        /// </summary>
        public const string SelectTradeSymbolPropertyName = "SelectTradeSymbol";

        string _selectTradeSymbol;

        //  open order
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        [Required(ErrorMessage = "Required.")]
        public double SelectOpenOrderQuantity
        {
            // Has no backing field of its own: it reads and writes NewOpenOrder.Position, so the
            // value follows whichever order object is current. The Range above rejects zero and
            // negative sizes.
            get
            {
                return _newOpenOrder.Position;
            }
            set
            {
                if (_newOpenOrder.Position.Equals(value))
                {
                    return;
                }
                _newOpenOrder.Position = value;
                RaisePropertyChanged(SelectOpenOrderQuantityPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectOpenOrderQuantity" /> property's name.
        /// </summary>
        public const string SelectOpenOrderQuantityPropertyName = "SelectOpenOrderQuantity";
        double _selectOpenOrderQuantity;


        /// <summary>
        /// Range rejects zero and negatives; this is one of the three fields, with symbol and
        /// quantity, that CanSaveTrade requires to be free of errors.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        [Required(ErrorMessage = "Required.")]
        public decimal SelectOpenOrderPrice
        {
            // Reads and writes NewOpenOrder.ExePrice, which DoSaveTrade uses as the entry price
            // for the profit and risk-return figures.
            get
            {
                return _newOpenOrder.ExePrice;
            }
            set
            {
                if (_newOpenOrder.ExePrice.Equals(value))
                {
                    return;
                }
                _newOpenOrder.ExePrice = value;
                RaisePropertyChanged(SelectOpenOrderPricePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectOpenOrderPrice" /> property's name.
        /// </summary>
        public const string SelectOpenOrderPricePropertyName = "SelectOpenOrderPrice";

        decimal _selectOpenOrderPrice;


        /// <summary>
        /// Optional stop price: a null value passes Range validation. When both this and
        /// SelectOpenOrderTP are positive, DoSaveTrade derives the risk-return rate from them.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal? SelectOpenOrderStop
        {
            get
            {
                return _newOpenOrder.StopLossPrice;
            }
            set
            {
                // Equals on a nullable decimal compares values, so null to null, or an equal
                // amount, skips the notification.
                if (_newOpenOrder.StopLossPrice.Equals(value))
                {
                    return;
                }
                _newOpenOrder.StopLossPrice = value;
                RaisePropertyChanged(SelectOpenOrderStopPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectOpenOrderStop" /> property's name.
        /// </summary>
        public const string SelectOpenOrderStopPropertyName = "SelectOpenOrderStop";

        decimal? _selectOpenOrderStop;


        /// <summary>
        /// Optional take-profit price stored in NewOpenOrder.TakeProfitPrice, with the same
        /// validation and null handling as the stop.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal? SelectOpenOrderTP
        {
            get
            {
                return _newOpenOrder.TakeProfitPrice;
            }
            set
            {
                if (_newOpenOrder.TakeProfitPrice.Equals(value))
                {
                    return;
                }
                _newOpenOrder.TakeProfitPrice = value;
                RaisePropertyChanged(SelectOpenOrderTPPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectOpenOrderTP" /> property's name.
        /// </summary>
        public const string SelectOpenOrderTPPropertyName = "SelectOpenOrderTP";

        decimal? _selectOpenOrderTP;

        //  close order
        [RegularExpression(@"^\$?([1-9]{1}[0-9]{0,2}(\,[0-9]{3})*(\.[0-9]{0,2})?|[1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|(\.[0-9]{1,2})?)$", ErrorMessage = "Format Error.")]
        public string SelectCloseOrderPrice
        {
            get
            {
                return _selectCloseOrderPrice;
            }
            // Kept as text so an empty entry can mean the trade is still open. DoSaveTrade strips
            // a leading dollar sign and parses the rest, and only a positive parsed value produces
            // a close order.
            set
            {
                if (_selectCloseOrderPrice.Equals(value))
                {
                    return;
                }
                _selectCloseOrderPrice = value;
                RaisePropertyChanged(SelectCloseOrderPricePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectCloseOrderPrice" /> property's name.
        /// </summary>
        public const string SelectCloseOrderPricePropertyName = "SelectCloseOrderPrice";

        string _selectCloseOrderPrice;

       
        /// <summary>
        /// Checked against the same money pattern as the close price, though the value is a decimal
        /// held in NewOpenOrder.Fee; DoSaveTrade copies it to the trade and subtracts it from gross
        /// profit.
        /// </summary>
        [RegularExpression(@"^\$?([1-9]{1}[0-9]{0,2}(\,[0-9]{3})*(\.[0-9]{0,2})?|[1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|(\.[0-9]{1,2})?)$", ErrorMessage = "Format Error.")]
        public decimal SelectTradeFee
        {
            get
            {
                return _newOpenOrder.Fee;
            }
            set
            {
                if (_newOpenOrder.Fee.Equals(value))
                {
                    return;
                }
                _newOpenOrder.Fee = value;
                RaisePropertyChanged(SelectTradeFeePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectTradeFee" /> property's name.
        /// </summary>
        public const string SelectTradeFeePropertyName = "SelectTradeFee";

        // trade open direction
        public string TradeOpenDirection
        {
            get
            {
                return _tradeOpenDirection;
            }
            set
            {
                if (_tradeOpenDirection == value)
                {
                    return;
                }
                _tradeOpenDirection = value;
                RaisePropertyChanged(TradeOpenDirectionPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TradeOpenDirection" /> property's name.
        /// </summary>
        public const string TradeOpenDirectionPropertyName = "TradeOpenDirection";

        string _tradeOpenDirection;

        /// <summary>
        /// An empty comment leaves the trade's Note untouched; any other text is written into a
        /// Note that DoSaveTrade creates if none exists.
        /// </summary>
        public string TradeComment
        {
            get
            {
                return _tradeComment;
            }
            set
            {
                if (_tradeComment.Equals(value))
                {
                    return;
                }
                _tradeComment = value;
                RaisePropertyChanged(TradeCommentPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TradeComment" /> property's name.
        /// </summary>
        public const string TradeCommentPropertyName = "TradeComment";

        string _tradeComment;

        /// <summary>
        /// Optional; when set, DoSaveTrade applies it to the trade and to both orders.
        /// </summary>
        public Emotion TraderEmotion
        {
            get
            {
                return _tradeEmotion;
            }
            set
            {
                if (_tradeEmotion == value)
                {
                    return;
                }
                _tradeEmotion = value;
                RaisePropertyChanged(TraderEmotionPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TraderEmotion" /> property's name.
        /// </summary>
        public const string TraderEmotionPropertyName = "TraderEmotion";

        Emotion _tradeEmotion;

        /// <summary>
        /// Optional; when set, it is applied to both orders but not to the trade itself.
        /// </summary>
        public Strategy TradeStrategy
        {
            get
            {
                return _tradeStrategy;
            }
            set
            {
                if (_tradeStrategy == value)
                {
                    return;
                }
                _tradeStrategy = value;
                RaisePropertyChanged(TradeStrategyPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TradeStrategy" /> property's name.
        /// </summary>
        public const string TradeStrategyPropertyName = "TradeStrategy";

        Strategy _tradeStrategy;

        //  save trade
        bool CanSaveTrade()
        {
            // Returns true when every validated property passes. Otherwise it still returns true
            // if symbol, quantity and open price all have empty error strings, so a bad optional
            // field does not block saving. Example: a stop entered as 0 fails its Range check, but
            // the three core errors are empty, so saving stays enabled.
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
            {
                return true;
            }
            else
            {
                if (this[SelectTradeSymbolPropertyName].Length == 0
                    && this[SelectOpenOrderQuantityPropertyName].Length == 0
                    && this[SelectOpenOrderPricePropertyName].Length == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the Symbol set again from the store, with stored values taking precedence over
        /// in-memory ones, before DoSaveTrade looks symbols up.
        /// </summary>
        void RefreshSymbolInfo()
        {
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Symbol);
        }

        //  refresh emotion list, display in cb
        void RefreshEmotionList()
        {
            // Clears the list first so repeated calls do not duplicate entries. It then refreshes
            // the Emotion set from the store and copies every row into the bound collection.
            _emotions.Clear();
            this.journalEntities.Refresh(RefreshMode.StoreWins, this.journalEntities.Emotion);
            IEnumerable<Emotion> emotions = from emo in journalEntities.Emotion
                                            select emo;
            foreach (var emotion in emotions)
            {
                _emotions.Add(emotion);
            }
            RaisePropertyChanged(EmotionListPropertyName);
        }

        /// <summary>
        /// Same clear, refresh and copy sequence as RefreshEmotionList, applied to the Strategy
        /// set.
        /// </summary>
        void RefreshStrategyList()
        {
            _strategyList.Clear();
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Strategy);
            var strategies = from st in journalEntities.Strategy
                             select st;
            foreach (var st in strategies)
            {
                _strategyList.Add(st);
            }
            RaisePropertyChanged(StrategyListPropertyName);
        }

        //  add new trade command
        void DoAddTrade()
        {
            // Builds a fresh trade and orders only if none exists; an existing CurrentNewTrade
            // keeps whatever was entered. All three lookups are refreshed on every call, before
            // the popup opens.
            if (CurrentNewTrade == null)
            {
                CurrentNewTrade = new Transaction();
                NewOpenOrder = new Order();
                NewOpenOrder.DateTime = DateTime.Now;
                NewCloseOrder = new Order();
                NewCloseOrder.DateTime = DateTime.Now;
            }

            RefreshSymbolInfo();

            RefreshEmotionList();

            RefreshStrategyList();

            IsShowTradePop = true;
        }

        //  cancel
        void DoCancelTrade()
        {
            // Only hides the popup; the entered values and the trade objects stay for the next
            // DoAddTrade.
            IsShowTradePop = false;
        }

        //  save new trade
        void DoSaveTrade()
        {
            //  symbol check
            string symbol = SelectTradeSymbol.Trim().ToUpper();
            // Symbols match without regard to case because both sides are upper-cased after the
            // input is trimmed; for example " eurusd " finds a stored "EURUSD". The first match is
            // used.
            Symbol theSymbol = (from s in journalEntities.Symbol
                                where s.Name.ToUpper().Equals(symbol)
                                select s).FirstOrDefault();
            // An unknown symbol is created with UnitValue and ChangeUnit of 0.01 each, no fee and
            // type id 1. It is added to the context so it is saved together with the trade.
            if (theSymbol == null)
            {
                theSymbol = new Symbol();
                theSymbol.Name = symbol;
                theSymbol.ChangeUnit = 0.01d;
                theSymbol.UnitValue = 0.01d;
                theSymbol.LotOneWayFee = 0.0d;
                theSymbol.TypeId = 1;

                journalEntities.Symbol.AddObject(theSymbol);
            }

            // Account and type ids are fixed at 1 for every trade saved here.
            CurrentNewTrade.AccontId = 1;
            CurrentNewTrade.TypeId = 1;

            CurrentNewTrade.Symbol = theSymbol;
            // The trade opens at the open order's time and, until a close price is applied below,
            // also closes at that time.
            CurrentNewTrade.OpenDate = NewOpenOrder.DateTime;
            CurrentNewTrade.CloseDate = NewOpenOrder.DateTime;
            CurrentNewTrade.Fee = NewOpenOrder.Fee;
            if (TradeComment != string.Empty)
            {
                if (CurrentNewTrade.Note == null)
                {
                    CurrentNewTrade.Note = new Note();
                }
                CurrentNewTrade.Note.Content = TradeComment;
            }
            if (TraderEmotion != null)
            {
                CurrentNewTrade.Emotion = TraderEmotion;
                NewOpenOrder.Emotion = TraderEmotion;
                NewCloseOrder.Emotion = TraderEmotion;
            }
            if (TradeStrategy != null)
            {
                NewOpenOrder.Strategy = TradeStrategy;
                NewCloseOrder.Strategy = TradeStrategy;
            }

            NewOpenOrder.Direction = TradeOpenDirection;
            NewOpenOrder.FillDateTime = NewOpenOrder.DateTime;

            CurrentNewTrade.OpenDirection = TradeOpenDirection;
            // The close order always takes the opposite direction: a Buy is closed with Sell, and
            // anything else is closed with Buy.
            NewCloseOrder.Direction = TradeOpenDirection.Equals("Buy") ? "Sell" : "Buy";

            // Both orders are stamped and marked filled at the open order's time, whether or not a
            // close price follows.
            NewCloseOrder.DateTime = NewOpenOrder.DateTime;
            NewCloseOrder.FillDateTime = NewOpenOrder.DateTime;

            //  with close order (the price may start with the dollar sign that its format allows)
            decimal closePrice;
            // This branch runs only for non-empty text that parses to a value above zero once a
            // leading "$" is trimmed; "$0", "abc" or an empty field all fall through to the
            // open-trade branch.
            if (!_selectCloseOrderPrice.Equals(string.Empty) &&
                decimal.TryParse(_selectCloseOrderPrice.TrimStart('$'), out closePrice) && closePrice > 0)
            {
                // State 2 is set for trades saved with a close order, state 1 for those saved
                // without one.
                CurrentNewTrade.StateId = 2;

                NewCloseOrder.DateTime = NewOpenOrder.DateTime;
                NewCloseOrder.FillDateTime = NewOpenOrder.DateTime;
                NewCloseOrder.ExePrice = closePrice;
                // The close order copies the open position size, so the whole position is closed.
                NewCloseOrder.Position = NewOpenOrder.Position;

                CurrentNewTrade.CloseDate = NewCloseOrder.DateTime;
                // Gross profit is the price move times UnitValue/ChangeUnit times position,
                // negated for anything but Buy. Example with a new symbol's 0.01/0.01 = 1: Buy 2
                // at 100, closed at 105, gives (105-100)*1*2 = 10; the same trade as a Sell gives
                // -10.
                CurrentNewTrade.GrossProfit = ((closePrice - NewOpenOrder.ExePrice) *
                                ((Convert.ToDecimal(theSymbol.UnitValue) / Convert.ToDecimal(theSymbol.ChangeUnit))) *
                                (Convert.ToDecimal(NewOpenOrder.Position))) * (TradeOpenDirection.Equals("Buy") ? 1 : -1);
                // Net profit subtracts only the open order's fee: 10 gross with a fee of 1.5 nets
                // 8.5.
                CurrentNewTrade.NetProfit = (CurrentNewTrade.GrossProfit) - NewOpenOrder.Fee;

                // The orders are attached through the trade's Orders collection, so adding the
                // trade to the context later brings both orders along.
                CurrentNewTrade.Orders.Add(NewOpenOrder);
                CurrentNewTrade.Orders.Add(NewCloseOrder);
            }
            else  // with out close order
            {
                CurrentNewTrade.StateId = 1;

                // Only the open order joins the trade.
                CurrentNewTrade.Orders.Add(NewOpenOrder);
                // The unused close order went into the context with its emotion or strategy: it is not saved.
                if (NewCloseOrder.EntityState != EntityState.Detached) journalEntities.Detach(NewCloseOrder);
            }

            //  SL/TP and RRR cal
            if (SelectOpenOrderStop != null && SelectOpenOrderStop > 0 &&
                SelectOpenOrderTP != null && SelectOpenOrderTP > 0)
            {
                // The risk-return rate is the distance to the stop divided by the distance to the
                // take-profit, both measured from the entry price, stored as an absolute value.
                // Example: entry 100, stop 95, take-profit 110 gives -5/10, stored as 0.5.
                decimal? diffPrice1 = NewOpenOrder.StopLossPrice - NewOpenOrder.ExePrice;
                decimal? diffPrice2 = NewOpenOrder.TakeProfitPrice - NewOpenOrder.ExePrice;
                // A take-profit equal to the entry price would divide by zero, so in that case the
                // rate is left unset.
                if (diffPrice1 != null && diffPrice2 != null && diffPrice2 != 0)
                {
                    decimal? v = diffPrice1 / diffPrice2;
                    // Math.Abs is applied to the float conversion of the decimal ratio, so digits
                    // beyond float precision are lost.
                    NewOpenOrder.RiskReturnRate = Math.Abs((float)v.Value);
                }
            }

            // The trade, its orders and any new symbol or note are written in one SaveChanges.
            // AcceptAllChangesAfterSave then marks them unchanged in the shared context.
            journalEntities.Transaction.AddObject(CurrentNewTrade);
            journalEntities.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

            IsSaved = true;

            // Fresh order and trade objects replace the saved ones so the next entry does not edit
            // tracked entities. The symbol, comment, emotion, strategy, direction and close-price
            // fields are not cleared here and carry over.
            NewOpenOrder = new Order();
            NewOpenOrder.DateTime = DateTime.Now;
            NewCloseOrder = new Order();
            NewCloseOrder.DateTime = DateTime.Now;
            CurrentNewTrade = new Transaction();

            IsSaved = false;
        }

        //  show emotion list command
        void DoShowEmotionList()
        {
            ShowEmotionList = true;
        }

        //  hide emotion list command
        void DoHideEmotionList()
        {
            ShowEmotionList = false;
        }

        //  refresh today trade list
        void refreshTodayTradeList()
        {
            // The window runs from midnight today to exactly one day after now; at 14:00 it covers
            // 00:00 today through 14:00 tomorrow, so every trade opened today is included.
            DateTime TodayFromDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime TodayToDateTime = DateTime.Now.Add(TimeSpan.FromDays(1));

            _TodayTradeList.Clear();
            // Store values win over tracked ones, so trades changed outside this context show
            // their stored state.
            journalEntities.Refresh(RefreshMode.StoreWins, this.journalEntities.Transaction);
            // Each matching transaction is wrapped in an AppTransaction for display; the list was
            // cleared above so repeated refreshes do not duplicate rows.
            ObservableCollection<Transaction> appTransactions = new ObservableCollection<Transaction>(
                        from tran in journalEntities.Transaction
                        where tran.OpenDate >= TodayFromDateTime &&
                        tran.OpenDate <= TodayToDateTime
                        select tran);
            foreach (Transaction tran in appTransactions)
            {
                _TodayTradeList.Add(new AppTransaction(tran));
            }
            RaisePropertyChanged(TodayTradeListPropertyName);
        }

        //  show today list
        void DoShowTodayList()
        {
            // Rebuilds the list before showing it, so opening it always reflects the store.
            refreshTodayTradeList();

            IsShowTodayList = true;
        }

        //  delete selected today transaction
        void DoDeleteTransaction()
        {
            // Nothing happens without a selection, or if the user answers anything but Yes to the
            // confirmation whose text comes from the application resource "DeleteMsg".
            if (TodaySelectAppTransaction != null &&
            System.Windows.MessageBox.Show(System.Windows.Application.Current.TryFindResource("DeleteMsg").ToString(), "", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                // Deletes the underlying entity and saves at once. The selection is cleared before
                // the refresh so it does not point at a removed row.
                journalEntities.DeleteObject(TodaySelectAppTransaction.TheTransaction);
                journalEntities.SaveChanges();
                TodaySelectAppTransaction = null;
                //  refresh list
                refreshTodayTradeList();
                IsShowTodayList = true;
            }
        }

        public ObservableCollection<AppTransaction> TodayTradeList
        {
            get
            {
                return _TodayTradeList;
            }
            set
            {
                if (_TodayTradeList == value)
                {
                    return;
                }
                _TodayTradeList = value;
                RaisePropertyChanged(TodayTradeListPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TodayTradeList" /> property's name.
        /// </summary>
        public const string TodayTradeListPropertyName = "TodayTradeList";

        /// <summary>
        /// The <see cref="TodaySelectAppTransaction" /> property's name.
        /// </summary>
        public const string TodaySelectAppTransactionPropertyName = "TodaySelectAppTransaction";

        ObservableCollection<AppTransaction> _TodayTradeList;

        AppTransaction _todaySelectAppTransaction;

        public AppTransaction TodaySelectAppTransaction
        {
            get
            {
                return _todaySelectAppTransaction;
            }
            set
            {
                if (_todaySelectAppTransaction == value)
                {
                    return;
                }
                _todaySelectAppTransaction = value;
                RaisePropertyChanged(TodaySelectAppTransactionPropertyName);
            }
        }

        /// <summary>
        /// Enables the delete command only while a row of today's list is selected.
        /// </summary>
        bool DoDeleteTransactionCanExec()
        {
            return (!(TodaySelectAppTransaction == null));
        }

        /// <summary>
        /// A cancelled capture only brings back the windows hidden by CaptureScreenClick.
        /// </summary>
        private void onScreenCaputreCancelled(object sender, EventArgs e)
        {
            WinMax();
        }

        /// <summary>
        /// Remembers the capture's size for the next StartCaputre, shows the hidden windows again,
        /// then opens a new marker editor on the bitmap; the edited image reaches the database
        /// through visMarkerView_MarkerFinished.
        /// </summary>
        private void onScreenCaputred(object sender, ScreenCaputredEventArgs e)
        {
            _lastSize = new Size(e.Bmp.Width, e.Bmp.Height);
            WinMax();
            VisMarkerView visMarkerView = new VisMarkerView();
            visMarkerView.MarkerFinished += visMarkerView_MarkerFinished;
            visMarkerView.EditImage(e.Bmp);
            visMarkerView.Show();
        }

        /// <summary>
        /// Shared handler for every editor opened here. A new image is not yet tracked, so it is
        /// added to the context first; an image loaded from the store is already tracked, and
        /// SaveChanges alone writes its edits.
        /// </summary>
        void visMarkerView_MarkerFinished(object sender, MarkerFinishEventArgs e)
        {
            if (e.TpImage.EntityState == EntityState.Detached)
            {
                journalEntities.AddToTPImage(e.TpImage);
            }

            journalEntities.SaveChanges();
        }

        /// <summary>
        /// Reloads the images before opening the gallery menu, and blurs the list behind it with
        /// the shared effect.
        /// </summary>
        void ShowGalleryBtn_Click()
        {
            RefreshTpImageList();

            ShowGalleryMenu = System.Windows.Visibility.Visible;

            IsShowGalleryPop = true;

            ListBlurEffect = blurEffect;
        }

        /// <summary>
        /// Collapses the menu and removes the blur; IsShowGalleryPop is left as it is.
        /// </summary>
        void DoPhotoGalleryHide()
        {
            ShowGalleryMenu = System.Windows.Visibility.Collapsed;

            ListBlurEffect = null;
        }

        /// <summary>
        /// Holds the enum default, Visible, until ShowGalleryBtn_Click or DoPhotoGalleryHide sets
        /// it.
        /// </summary>
        public Visibility ShowGalleryMenu
        {
            get
            {
                return _showGalleryMenu;
            }
            set
            {
                if (_showGalleryMenu == value)
                {
                    return;
                }
                _showGalleryMenu = value;
                RaisePropertyChanged(ShowGalleryMenuPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ShowGalleryMenu" /> property's name.
        /// </summary>
        public const string ShowGalleryMenuPropertyName = "ShowGalleryMenu";

        Visibility _showGalleryMenu;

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
        /// The <see cref="TPImageList" /> property's name.
        /// </summary>
        public const string TPImageListPropertyName = "TPImageList";

        ObservableCollection<TPImage> _tpImageList;

        /// <summary>
        /// Effect applied to the list behind the gallery; null means no effect.
        /// </summary>
        public Effect ListBlurEffect
        {
            get
            {
                return _listEffect;
            }
            set
            {
                if (_listEffect == value)
                {
                    return;
                }
                _listEffect = value;
                RaisePropertyChanged(ListBlurEffectPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ListBlurEffect" /> property's name.
        /// </summary>
       public const string ListBlurEffectPropertyName = "ListBlurEffect";

        Effect _listEffect;

        /// <summary>
        /// Selection in the gallery that editing and deleting act on; the delete command is enabled
        /// only while it is not null.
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

        /// <summary>
        /// The <see cref="SelectTPImage" /> property's name.
        /// </summary>
       public const string SelectTPImagePropertyName = "SelectTPImage";

        TPImage _selectTPImage;

        /// <summary>
        /// Hides every application window, then sleeps 100 ms on the calling thread before the
        /// capture starts. The capturer is built and wired only once, and the last capture size
        /// (null on the first run) is passed back in along with the delay.
        /// </summary>
        void CaptureScreenClick()
        {
            WinMin();
            Thread.Sleep(100);
            if (_screenCaputre == null)
            {
                _screenCaputre = new ScreenCaputre();
                _screenCaputre.ScreenCaputred += onScreenCaputred;
                _screenCaputre.ScreenCaputreCancelled += onScreenCaputreCancelled;
            }
            _screenCaputre.StartCaputre(CaptureDelayMilliseconds, _lastSize);
        }

        /// <summary>
        /// Reads the chosen file into a Bitmap, copies its bytes into a new TPImage stamped with
        /// the current time, and hands that to the marker editor; saving happens in
        /// visMarkerView_MarkerFinished. Any failure while loading or converting the file is shown
        /// in a message box.
        /// </summary>
        void ImportImageClick()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            var visMarkerView = new VisMarkerView();
            visMarkerView.MarkerFinished += visMarkerView_MarkerFinished;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    System.Drawing.Bitmap img = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(openFileDialog.FileName);
                    TPImage tpImg = new TPImage()
                    {
                        AddDateTime = DateTime.Now,
                        Img = ImageManager.imageToByteArray(img)
                    };
                    // Disposing releases the file, which Image.FromFile keeps open while the image
                    // lives; the bytes are already copied into the TPImage.
                    img.Dispose();

                    visMarkerView.EditImage(tpImg);
                    visMarkerView.Show();
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Does nothing without a selected image. Otherwise it edits the selected TPImage, which is
        /// already tracked, so the finish handler saves the edits without adding it again.
        /// </summary>
        void EditSelectImageClick()
        {
            VisMarkerView visMarkerView = new VisMarkerView();
            visMarkerView.MarkerFinished += visMarkerView_MarkerFinished;

            if (this.SelectTPImage == null)
            {
                return;
            }

            visMarkerView.EditImage(this.SelectTPImage);
            visMarkerView.Show();
        }

        /// <summary>
        /// Same confirm-then-delete flow as DoDeleteTransaction, followed by a reload of the
        /// gallery, which is kept open.
        /// </summary>
        void DeleteSelectImageClick()
        {
            if (this.SelectTPImage != null &&
                System.Windows.MessageBox.Show(System.Windows.Application.Current.TryFindResource("DeleteMsg").ToString(), "", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                journalEntities.DeleteObject(SelectTPImage);
                journalEntities.SaveChanges();
                SelectTPImage = null;
                RefreshTpImageList();
                IsShowGalleryPop = true;
            }
        }

        // refresh (TPImg)_TPImageList
        void RefreshTpImageList()
        {
            // Lists images added from 360 days before now up to one day after now, so roughly the
            // last year of images appears.
            DateTime tempToDateTime = DateTime.Now.Add(TimeSpan.FromDays(1));
            DateTime tempFromDateTime = DateTime.Now.Add(TimeSpan.FromDays(-360));

            _tpImageList.Clear();
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.TPImage);
            ObservableCollection<TPImage> imgs = new ObservableCollection<TPImage>(
                        from img in journalEntities.TPImage
                        where img.AddDateTime >= tempFromDateTime &&
                        img.AddDateTime <= tempToDateTime
                        select img);
            foreach (TPImage img in imgs)
            {
                _tpImageList.Add(img);
            }
            RaisePropertyChanged(TPImageListPropertyName);
        }

        bool DeleteSelectImageClickCanExec()
        {
            return (!(SelectTPImage == null));
        }
        // blog Plan
        public ObservableCollection<TradePlan> PlanList
        {
            // RefreshPlanList replaces the backing collection directly instead of using this
            // setter, so it raises the change notification itself.
            get
            {
                return _tradePlanList;
            }
            set
            {
                if (_tradePlanList == value)
                {
                    return;
                }
                _tradePlanList = value;
                RaisePropertyChanged(PlanListPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="PlanList" /> property's name.
        /// </summary>
        public const string PlanListPropertyName = "PlanList";

        ObservableCollection<TradePlan> _tradePlanList;

        /// <summary>
        /// ShowPlanDetailCommand reads this selection when it runs to decide whether the detail is
        /// shown.
        /// </summary>
        public TradePlan SelectPlan
        {
            get
            {
                return _selectPlan;
            }
            set
            {
                if (_selectPlan == value)
                {
                    return;
                }
                _selectPlan = value;
                RaisePropertyChanged(SelectPlanPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="SelectPlan" /> property's name.
        /// </summary>
        public const string SelectPlanPropertyName = "SelectPlan";

        TradePlan _selectPlan;

        public bool ShowPlanDetail
        {
            get
            {
                return _showPlanDetail;
            }
            set
            {
                if (_showPlanDetail == value)
                {
                    return;
                }
                // Raises PropertyChanging while the old value is still in place, as IsSaved does.
                RaisePropertyChanging(ShowPlanDetailPropertyName);
                _showPlanDetail = value;
                RaisePropertyChanged(ShowPlanDetailPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ShowPlanDetail" /> property's name.
        /// </summary>
        public const string ShowPlanDetailPropertyName = "ShowPlanDetail";

        bool _showPlanDetail;


        //  refresh tradeplan list
        void RefreshPlanList()
        {
            // Loads plans dated from 360 days ago through one day ahead, the same window the
            // gallery uses.
            DateTime planFromDateTime = DateTime.Now.Add(TimeSpan.FromDays(-360));
            DateTime planToDateTime = DateTime.Now.Add(TimeSpan.FromDays(1));

            _tradePlanList.Clear();
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Plan);
            ObservableCollection<Plan> plans = new ObservableCollection<Plan>(
                        from plan in journalEntities.Plan
                        where plan.DateTime >= planFromDateTime &&
                        plan.DateTime <= planToDateTime
                        select plan
                        );
            // A new collection replaces the one just cleared, so bindings pick it up only through
            // the PlanListPropertyName notification raised below.
            _tradePlanList = new ObservableCollection<TradePlan>();
            foreach (Plan p in plans)
            {
                // Each Plan is wrapped in a TradePlan for display.
                _tradePlanList.Add(new TradePlan(p));
            }
            RaisePropertyChanged(PlanListPropertyName);
        }

        void ShowPlanList()
        {
            // Rebuilds the list before the popup is shown.
            RefreshPlanList();

            IsShowPlanListPop = true;
        }
      
        /// <summary>
        /// Hides every open window of the application, not only this view's, so none of them
        /// appears in the screen capture.
        /// </summary>
        void WinMin()
        {
            foreach (Window win in System.Windows.Application.Current.Windows)
            {
                win.Hide();
            }
        }

        /// <summary>
        /// Shows every window in Application.Current.Windows, including any that were already
        /// hidden before the capture started.
        /// </summary>
        void WinMax()
        {
            foreach (Window win in System.Windows.Application.Current.Windows)
            {
                win.Show();
            }
        }
    }
}
