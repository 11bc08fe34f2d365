/*
 * Runs the trading journal screen. One entity context lives as long as the view model, and through
 * it the class offers a month calendar of trade days, a date- and tag-filtered list of trades, an
 * editor for one trade with its orders, tags and images, and a form for deposits and withdrawals.
 * The constructor builds the commands, and they switch panel visibility, change the selected trade
 * or order, and write through the shared context. Edits stay pending in that context until some
 * command calls SaveChanges or the cancel command reverts them with store-wins refreshes. Order
 * fields flow through the SelectOrder* properties into the selected Order, and
 * CalculateTransactionData then rolls all of a trade's orders up into its direction, dates, fees
 * and profit. After a save or delete, RefreshTransactionLists rebuilds whichever of the calendar
 * or the list is showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Windows;
using System.Globalization;

using System.Security;

using C1.WPF.C1Chart;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using TraderPad.Model;
using VisCapture;
using System.Windows.Interop;
using System.Collections;
using System.Windows.Media;
using System.Drawing;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel.DataAnnotations;
using System.Data;

using System.Data.Objects;
using TraderPad.Library;
using System.Windows.Controls;
using TraderPad.View;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    public class JournalViewModel : ValidationViewModelBase
    {
        #region Fields

        /// <summary>
        /// The one entity context for the open notebook. Every query, add, delete and save in this
        /// class goes through it, so edits left by one command stay pending until some later
        /// SaveChanges sends them or the cancel command reverts them. It is created only outside
        /// design mode, so in the designer it stays null.
        /// </summary>
        private JournalEntities journalEntities;
        /// <summary>
        /// The capture helper is created and wired in the constructor. Its captured and cancelled
        /// events both bring the hidden windows back through WinMax.
        /// </summary>
        private readonly ScreenCaputre _screenCaputre;

        ///CultureInfo用来控制界面可见的货币单位
        public const string CurrencyInfoPropertyName = "CurrencyInfo";
        private CultureInfo _thisCurrency;

        public const string JournalCalendarListGridVisibilityPropertyName = "JournalCalendarListGridVisibility";
        private Visibility _journalCalendarListGridVisibility;

        public const string JournalCalendarPanelVisibilityPropertyName = "JournalCalendarPanelVisibility";
        private Visibility _journalCalendarPanelVisibility;

        public const string JournalListGridVisibilityPropertyName = "JournalListGridVisibility";
        private Visibility _journalListGridVisibility;

        public const string JournalListPanelVisibilityPropertyName = "JournalListPanelVisibility";
        private Visibility _journalListPanelVisibility;

        public const string NewTradePanelVisibilityPropertyName = "NewTradePanelVisibility";
        private Visibility _newTradePanelVisibility;
        public const string AdjustMoneyPanelVisibilityPropertyName = "AdjustMoneyPanelVisibility";
        private Visibility _adjustMoneyPanelVisibility;

        public const string IsNewTransactionPropertyName = "IsNewTransaction";
        public const string EditPanelVisibilityPropertyName = "EditPanelVisibility";

        public const string ShowOrderPopPropertyName = "ShowOrderPop";
        public const string ShowTagPopPropertyName = "ShowTagPop";
        public const string ShowGalleryPopPropertyName = "ShowGalleryPop";

        public const string PreNDaysPropertyName = "PreNDays";
        public const string TradeDayListPropertyName = "TradeDayList";
        public const string CalendarDatePropertyName = "CalendarDate";
        public const string SelectTradeDayPropertyName = "SelectTradeDay";
        public const string CalendarSelectIndexPropertyName = "CalendarSelectIndex";

        public const string TransactionListPropertyName = "TransactionList";

        public const string TagListPropertyName = "TagList";
        public const string SelectTagFilterPropertyName = "SelectTagFilter";
        public const string SearchTextPropertyName = "SearchText";

        public const string JournalListFromDatePropertyName = "JournalListFromDate";
        public const string JournalListToDatePropertyName = "JournalListToDate";

        private bool _isNewTransaction;
        private Visibility _editPanelVisibility;

        private bool _showOrderPop;
        private bool _showTagPop;
        private bool _showGalleryPop;

        /// <summary>
        /// Backs PreNDays. FillTradeDayList writes this field directly and not through the
        /// property, so the CalendarDate setter raises PreNDays itself once the list is rebuilt.
        /// </summary>
        private int _perNDays;
        /// <summary>
        /// This same collection instance is kept for the view model's whole life. FillTradeDayList
        /// clears and refills it, so a bound view keeps its reference.
        /// </summary>
        private ObservableCollection<TradeDay> _tradeDayList;
        private DateTime _calendarDate;
        private TradeDay _selectTradeDay;
        private int _calendarSelectIndex;

        /// <summary>
        /// Like the day list, this instance is only cleared and refilled by the
        /// RefreshTransactionList overloads, never replaced.
        /// </summary>
        private ObservableCollection<AppTransaction> _transactionList;

        /// <summary>
        /// RefreshTagList fills this list. Its first three entries are pseudo-tags with IDs -1, -2
        /// and -3, which the switch in RefreshTransactionList treats as "all", "Buy only" and "Sell
        /// only". Real tags from the store follow them.
        /// </summary>
        private ObservableCollection<Tag> _tagList;
        private Tag _selectTagFilter;
        private string _searchText;

        /// <summary>
        /// Start of the list's date range. RefreshTransactionList keeps trades whose OpenDate lies
        /// between this value and _journalListToDate, with both ends included.
        /// </summary>
        private DateTime _journalListFromDate;
        private DateTime _journalListToDate;

        public const string MoneyTransactionPropertyName = "MoneyTransaction";
        /// <summary>
        /// The deposit or withdrawal open in the adjust panel. It is a Transaction with TypeId 2,
        /// created by NewMoneyAdjustCommand or taken from the selected row by EditJournalCommand.
        /// </summary>
        private Transaction _moneyTransaction;

        /// <summary>
        /// The constant's value is "IsWithdraw", the name the IsWithdraw setter raises, so bindings
        /// to IsWithdraw see the change.
        /// </summary>
        public const string IsDepositPropertyName = "IsWithdraw";
        private bool _isWithdraw;

        public const string AdjustMoneyDatePropertyName = "AdjustMoneyDate";
        private DateTime _adjustMoneyDate;

        public const string AdjustHowMuchPropertyName = "AdjustHowMuch";
        private decimal _adjustHowMuch;

        public const string SelectTradeSymbolPropertyName = "SelectTradeSymbol";

        private string _selectTradeSymbol;

        public const string SymbolEnablePropertyName = "SymbolEnable";
        private bool _symbolEnable;

        public const string EmotionListPropertyName = "EmotionList";
        private ObservableCollection<Emotion> _emotionList;

        public const string StrategyListPropertyName = "StrategyList";
        private ObservableCollection<Strategy> _strategyList;

        public const string SymbolListPropertyName = "SymbolList";
        private ObservableCollection<Symbol> _symbolList;

        public const string TradeOrderListPropertyName = "TradeOrderList";
        private IOrderedEnumerable<Order> _tradeOrderList;

        public const string TradeImageListPropertyName = "TradeImageList";
        private ObservableCollection<TPImage> _tradeImageList;

        public const string AddTagPropertyName = "AddTag";
        private Tag _addTag;

        public const string DeleteTagPropertyName = "DeleteTag";
        private Tag _deleteTag;

        public const string LinkedTagListPropertyName = "LinkedTagList";
        private ObservableCollection<Tag> _linkedTagList;
        public const string UnUsedTagListPropertyName = "UnUsedTagList";
        /// <summary>
        /// Holds the tags that are not yet linked to the selected trade. RefreshUnUsedTag rebuilds
        /// it just before the tag pop-up opens.
        /// </summary>
        private ObservableCollection<Tag> _unusedtaglist;

        public const string SelectTransactionPropertyName = "SelectTransaction";
        public const string SelectTransactionNotePropertyName = "SelectTransactionNote";
        public const string SelectTransactionGrossProfitPropertyName = "SelectTransactionGrossProfit";
        public const string SelectTransactionFeePropertyName = "SelectTransactionFee";
        public const string SelectTransactionNetProfitPropertyName = "SelectTransactionNetProfit";

        private AppTransaction _selectTransaction;
        private string _selectTransactionNote;

        public const string SelectImagePropertyName = "SelectImage";
        private TPImage _selectImage;

        public const string SelectOrderPropertyName = "SelectOrder";

        public const string SelectOrderDatetimePropertyName = "SelectOrderDatetime";
        public const string SelectOrderDirectionPropertyName = "SelectOrderDirection";
        public const string SelectOrderQuantityPropertyName = "SelectOrderQuantity";
        public const string SelectOrderPricePropertyName = "SelectOrderPrice";
        public const string SelectOrderStopPropertyName = "SelectOrderStop";
        public const string SelectOrderTPPropertyName = "SelectOrderTP";
        public const string SelectOrderFeePropertyName = "SelectOrderFee";
        public const string SelectOrderNotePropertyName = "SelectOrderNote";

        /// <summary>
        /// The order being edited in the order pop-up. The SelectOrder* properties read and write
        /// straight into this entity and keep no copy, so edits land on the order at once.
        /// </summary>
        private Order _selectOrder;
        private bool _selectOrderDirection;
        private double _selectOrderQuantity;
        private decimal _selectOrderPrice;
        private decimal? _selectOrderStop;
        private decimal? _selectOrderTP;
        private decimal _selectOrderFee;
        private string _selectOrderNote;

        #endregion Fields

        #region Commands Defines

        public RelayCommand ShowCalendarViewCommand { get; set; }
        public RelayCommand PreMonthCommand { get; set; }
        public RelayCommand NextMonthCommand { get; set; }

        public RelayCommand ShowCalendarDetailListCommand { get; set; }
        public RelayCommand ShowListViewCommand { get; set; }

        public RelayCommand NewJournalCommand { get; set; }
        public RelayCommand EditJournalCommand { get; set; }

        public RelayCommand CaptureScreenCommand { get; set; }
        public RelayCommand SelectGalleryImageCommand { get; set; }
        public RelayCommand ImportImageCommand { get; set; }
        public RelayCommand EditImageCommand { get; set; }
        public RelayCommand DeleteImageCommand { get; set; }
        public RelayCommand SaveTransactionCommand { get; set; }
        public RelayCommand CancelTransactionCommand { get; set; }
        public RelayCommand DeleteJournalCommand { get; set; }
        public RelayCommand NewMoneyAdjustCommand { get; set; }
        public RelayCommand SaveMoneyAdjustCommand { get; set; }
        public RelayCommand CancelMoneyAdjustCommand { get; set; }

        public RelayCommand NewOrderCommand { get; set; }
        public RelayCommand AddOrderCommand { get; set; }
        public RelayCommand EditOrderCommand { get; set; }
        public RelayCommand DelOrderCommand { get; set; }
        public RelayCommand CancelOrderCommand { get; set; }

        public RelayCommand PickTagCommand { get; set; }
        public RelayCommand RemoveTagCommand { get; set; }
        public RelayCommand ShowTagPopCommand { get; set; }

        #endregion Commands Defines
        /// <summary>
        /// Initializes a new instance of the JournalViewModel class.
        /// </summary>
        public JournalViewModel()
        {
            // The collections are created before the design-mode check, so bound lists are never
            // null, even in the designer where no data is loaded.
            _tradeDayList = new ObservableCollection<TradeDay>();
            _transactionList = new ObservableCollection<AppTransaction>();
            _tagList = new ObservableCollection<Tag>();
            _linkedTagList = new ObservableCollection<Tag>();
            _unusedtaglist = new ObservableCollection<Tag>();
            // In design mode no context is created, so nothing that touches journalEntities may
            // run on that path.
            if (IsInDesignMode)
            {
                // Code runs in Blend --> create design time data.
            }
            else
            {
                // Code runs "for real"
                journalEntities = new JournalEntities(App.CurrentNotebookConnString);
                _screenCaputre = new ScreenCaputre();
                _screenCaputre.ScreenCaputred += new EventHandler<ScreenCaputredEventArgs>(onScreenCaputred);
                _screenCaputre.ScreenCaputreCancelled += new EventHandler(onScreenCaputreCancelled);
                // RefreshTagList has to run before any list command, because those commands take
                // TagList[0] as the "all" filter.
                RefreshTagList();
                // Setting CalendarDate runs its setter. The setter builds the current month's day
                // list from the context created above and selects today's index in the calendar.
                CalendarDate = DateTime.Today;
            }

            // Switches from the list view to the calendar and rebuilds the day list from the
            // store, so trades saved while the list was showing appear in the calendar.
            ShowCalendarViewCommand = new RelayCommand(() =>
                {
                    JournalListGridVisibility = System.Windows.Visibility.Collapsed;
                    JournalListPanelVisibility = System.Windows.Visibility.Collapsed;

                    JournalCalendarListGridVisibility = System.Windows.Visibility.Visible;
                    JournalCalendarPanelVisibility = System.Windows.Visibility.Visible;

                    FillTradeDayList();

                });

            // AddMonths keeps the day of month where it can and clamps it where it can't; the 31st
            // moved into a 30-day month becomes the 30th. The CalendarDate setter then rebuilds
            // the day list for the new month.
            PreMonthCommand = new RelayCommand(() =>
                {
                    CalendarDate = CalendarDate.AddMonths(-1);
                });

            NextMonthCommand = new RelayCommand(() =>
                {
                    CalendarDate = CalendarDate.AddMonths(1);
                });

            #region List From Date 到 Date 绑定List

            // Opens the list view over the current month so far, from 00:00 on the 1st up to the
            // present moment.
            ShowListViewCommand = new RelayCommand(() =>
                {
                    JournalCalendarListGridVisibility = System.Windows.Visibility.Collapsed;
                    JournalCalendarPanelVisibility = System.Windows.Visibility.Collapsed;

                    JournalListGridVisibility = System.Windows.Visibility.Visible;
                    JournalListPanelVisibility = System.Windows.Visibility.Visible;

                    // The range goes into the backing fields and not the setters, so the setters'
                    // clamping and their own refreshes don't run. Both names are raised by hand
                    // and a single refresh follows.
                    _journalListFromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    _journalListToDate = DateTime.Now;

                    RaisePropertyChanged(JournalListFromDatePropertyName);
                    RaisePropertyChanged(JournalListToDatePropertyName);
                    // TagList[0] is the "all" pseudo-tag (ID -1). Its setter refreshes only when
                    // the filter actually changes, so the explicit RefreshTransactionList below
                    // covers the case where "all" was already selected.
                    SelectTagFilter = TagList[0];
                    RefreshTransactionList();


                });

            // Opens the list view for the single calendar day in SelectTradeDay, which must be
            // non-null here.
            ShowCalendarDetailListCommand = new RelayCommand(() =>
                {
                    JournalCalendarListGridVisibility = System.Windows.Visibility.Collapsed;
                    JournalCalendarPanelVisibility = System.Windows.Visibility.Collapsed;

                    JournalListGridVisibility = System.Windows.Visibility.Visible;
                    JournalListPanelVisibility = System.Windows.Visibility.Visible;

                    // The range runs from 00:00 of the chosen day to 00:00 of the next day; a day
                    // with TradesDate at midnight gives exactly those 24 hours. The fields are
                    // written directly for the same reason as in ShowListViewCommand.
                    _journalListFromDate = new DateTime(SelectTradeDay.TradesDate.Year, SelectTradeDay.TradesDate.Month, SelectTradeDay.TradesDate.Day);
                    _journalListToDate = JournalListFromDate.AddDays(1);


                    RaisePropertyChanged(JournalListFromDatePropertyName);
                    RaisePropertyChanged(JournalListToDatePropertyName);
                    SelectTagFilter = TagList[0];
                    RefreshTransactionList();

                });
            #endregion

            #region 编辑
            // Starts a blank trade. The emotion and strategy lists are reloaded from the store
            // first, so the editor's choices are current.
            NewJournalCommand = new RelayCommand(() =>
                {
                    RefreshEmotionList();
                    RefreshStrategyList();
                    Transaction iTransaction = new Transaction();
                    iTransaction.OpenDate = DateTime.Now;
                    // The SelectTransaction setter refreshes the editor only when the edit panel
                    // is already visible, and it may not be yet. That is why RefresTransactionUI
                    // is called explicitly below. SelectOrder gets a blank Order so the order
                    // properties have an entity to read.
                    SelectTransaction = new AppTransaction(iTransaction);
                    SelectOrder = new Order();
                    SelectTradeSymbol = string.Empty;
                    // The symbol box stays editable until the first order is added.
                    // AddOrderCommand locks it, and DelOrderCommand unlocks it when the last order
                    // goes.
                    SymbolEnable = true;
                    RefresTransactionUI();
                    AdjustMoneyPanelVisibility = System.Windows.Visibility.Collapsed;
                    EditPanelVisibility = System.Windows.Visibility.Visible;
                });

            // Opens the selected row for editing. The panel depends on TypeId, and a row with any
            // other TypeId only reloads the emotion and strategy lists.
            EditJournalCommand = new RelayCommand(() =>
                {
                    RefreshEmotionList();
                    RefreshStrategyList();
                    // TypeId 1 is a trade. It opens in the edit panel with its symbol shown and
                    // its totals recomputed from its orders before the editor's bindings are
                    // refreshed.
                    if (SelectTransaction.TheTransaction.TypeId == 1)
                    {
                        SelectTradeSymbol = SelectTransaction.TheTransaction.Symbol.Name;
                        SymbolEnable = true;
                        AdjustMoneyPanelVisibility = System.Windows.Visibility.Collapsed;
                        EditPanelVisibility = System.Windows.Visibility.Visible;
                        CalculateTransactionData(_selectTransaction);
                        RefresTransactionUI();
                        return;
                    }
                    // TypeId 2 is a money adjustment. The sign of NetProfit chooses deposit or
                    // withdrawal: NetProfit -50 gives IsWithdraw true and AdjustHowMuch 50.
                    // SaveMoneyAdjustCommand turns the pair back into a signed amount.
                    if (SelectTransaction.TheTransaction.TypeId == 2)
                    {
                        MoneyTransaction = SelectTransaction.TheTransaction;
                        IsWithdraw = MoneyTransaction.NetProfit < 0;
                        AdjustMoneyDate = MoneyTransaction.OpenDate;
                        AdjustHowMuch = Math.Abs(MoneyTransaction.NetProfit);
                        EditPanelVisibility = System.Windows.Visibility.Collapsed;
                        AdjustMoneyPanelVisibility = System.Windows.Visibility.Visible;
                    }
                });

            #region 画布操作  截屏，选择图像编辑操作
            // Hides every application window, then blocks the UI thread for 100 ms before the
            // capture starts. The capture's captured or cancelled event shows the windows again.
            CaptureScreenCommand = new RelayCommand(() =>
                {
                    WinMin();
                    Thread.Sleep(100);
                    _screenCaputre.StartCaputre(30);
                });

            // Loads every stored image into the gallery. GalleryImageList has no setter, so the
            // backing field is filled and its name raised here. Nothing happens unless a trade is
            // selected, because a picked image is linked to that trade.
            SelectGalleryImageCommand = new RelayCommand(() =>
                {
                    if (SelectTransaction == null) return;
                    _galleryImageList = new ObservableCollection<TPImage>(journalEntities.TPImage);
                    RaisePropertyChanged(GalleryImageListPropertyName);
                    ShowGalleryPop = true;
                });

            // Imports an image file into the marker editor. The editor is created and wired before
            // the file dialog, and if the dialog is cancelled it is simply never shown.
            ImportImageCommand = new RelayCommand(() =>
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    VisMarkerView markerView = new VisMarkerView();
                    markerView.MarkerFinished += new EventHandler<MarkerFinishEventArgs>(visMarkerView_MarkerFinished);
                    // ShowDialog returns a nullable bool. Value is false on cancel, so only a
                    // confirmed file is loaded.
                    if (openFileDialog.ShowDialog().Value)
                    {
                        try
                        {
                            // The file is read into a Bitmap and turned into bytes on a new
                            // TPImage, and the Bitmap is then disposed. The TPImage holds only the
                            // bytes and is not yet in the context; the MarkerFinished handler adds
                            // it.
                            Bitmap image = (Bitmap)System.Drawing.Image.FromFile(openFileDialog.FileName);
                            TPImage tPImage = new TPImage { AddDateTime = DateTime.Now, Img = ImageManager.imageToByteArray(image) };
                            image.Dispose();
                            markerView.EditImage(tPImage);
                            markerView.Show();
                        }
                        catch (Exception ex)
                        {
                            // Any failure while loading or converting the file is shown in a
                            // message box, and nothing is added.
                            MessageBox.Show(ex.Message);
                        }
                    }

                });

            // Opens the selected stored image in the marker editor. The editor is created before
            // the null check, but with no image selected it is never shown.
            EditImageCommand = new RelayCommand(() =>
                {
                    VisMarkerView markerView = new VisMarkerView();
                    markerView.MarkerFinished += new EventHandler<MarkerFinishEventArgs>(visMarkerView_MarkerFinished);
                    if (SelectImage == null) return;
                    markerView.EditImage(SelectImage);
                    markerView.Show();

                });

            DeleteImageCommand = new RelayCommand(() =>
                {
                    // An image without an EntityKey has not been stored yet, so only its link to
                    // this trade (matched on TransactionId) is removed. A stored image is deleted
                    // itself.
                    if (SelectImage.EntityKey == null)
                    {
                        IEnumerable<ImageLink> ie = SelectImage.ImageLink.Where<ImageLink>(il => il.TransactionId == SelectTransaction.TheTransaction.TransactionID);
                        SelectTransaction.TheTransaction.ImageLink.Remove(ie.FirstOrDefault());
                    }
                    else
                    {
                        journalEntities.TPImage.DeleteObject(SelectImage);
                    }
                    // SaveChanges sends this delete together with any other edits pending in the
                    // shared context. Raising TradeImageList makes the strip re-read its getter,
                    // which rebuilds the list.
                    journalEntities.SaveChanges();
                    RaisePropertyChanged(TradeImageListPropertyName);
                }, CanDeleteImage);
            #endregion
            /// <summary>
            /// 保存交易
            /// 分新建还是修改，新建即添加一个新交易
            /// </summary>
            SaveTransactionCommand = new RelayCommand(() =>
                {
                    // Symbol is still null when no order has been added, because AddOrderCommand
                    // sets it on the first order. The typed name is then matched
                    // case-insensitively: " abc " is trimmed and upper-cased to "ABC" and found
                    // even if stored as "abc".
                    if (SelectTransaction.TheTransaction.Symbol == null)
                    {
                        string symbolName = SelectTradeSymbol.Trim().ToUpper();
                        Symbol iSymbol = journalEntities.Symbol.Where(s => s.Name.ToUpper().Equals(symbolName)).FirstOrDefault();
                        if (iSymbol == null)
                        {
                            // An unknown symbol is created with ChangeUnit 0.01, UnitValue 0.01
                            // and no lot fee, and added to the Symbol set.
                            // CalculateTransactionData later divides by ChangeUnit and multiplies
                            // by UnitValue.
                            iSymbol = new Symbol();
                            iSymbol.Name = symbolName;
                            iSymbol.ChangeUnit = 0.01;
                            iSymbol.UnitValue = 0.01;
                            iSymbol.LotOneWayFee = 0d;
                            iSymbol.TypeId = 1;
                            journalEntities.Symbol.AddObject(iSymbol);
                        }
                        SelectTransaction.TheTransaction.Symbol = iSymbol;
                        // A trade saved with no orders gets type 1, state 1 and account 1. It is
                        // dated now, with zero fee and zero gross profit.
                        SelectTransaction.TheTransaction.StateId = 1;
                        SelectTransaction.TheTransaction.TypeId = 1;
                        SelectTransaction.TheTransaction.AccontId = 1;
                        SelectTransaction.TheTransaction.OpenDate = DateTime.Now;
                        SelectTransaction.TheTransaction.Fee = 0;
                        SelectTransaction.TheTransaction.GrossProfit = 0;
                    }
                    else
                    {
                        // With orders present, the symbol came from AddOrderCommand and may be a
                        // new object that was never added. It is added only when no stored symbol
                        // has exactly this name, and this comparison does not ignore case.
                        string symbolName = SelectTransaction.TheTransaction.Symbol.Name;
                        if (journalEntities.Symbol.Where(s => s.Name.Equals(symbolName)).FirstOrDefault() == null)
                        {
                            journalEntities.Symbol.AddObject(SelectTransaction.TheTransaction.Symbol);
                        }
                    }
                    // Detached means the transaction never entered the context, as with one made
                    // by NewJournalCommand. A stored trade is already tracked and needs no add.
                    if (SelectTransaction.TheTransaction.EntityState == EntityState.Detached)
                    {
                        journalEntities.Transaction.AddObject(SelectTransaction.TheTransaction);
                    }
                    journalEntities.SaveChanges();

                    // RefreshTransactionLists rebuilds the calendar or the list, whichever is
                    // showing, so the saved row appears there.
                    RefreshTransactionLists();
                    
                    EditPanelVisibility = System.Windows.Visibility.Collapsed;
                },
                CanSaveTransaction);

            /// <summary>
            /// 刷新数据库里交易集的方法
            /// </summary>
            CancelTransactionCommand = new RelayCommand(() =>
                {
                    // Clearing the selection also empties the linked tag list through the setter.
                    // The StoreWins refreshes that follow overwrite local edits on loaded trades,
                    // links, images, orders and symbols with the store's values.
                    SelectTransaction = null;
                    journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Transaction);
                    journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.ImageLink);
                    journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.TPImage);
                    journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Orders);
                    journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Symbol);
                    // What was added and not saved is dropped, not accepted.
                    foreach (var added in journalEntities.ObjectStateManager.GetObjectStateEntries(EntityState.Added).Where(e => !e.IsRelationship).ToList())
                        journalEntities.Detach(added.Entity);
                    // AcceptAllChanges marks whatever is still pending, such as a deleted order or
                    // tag link, as unchanged, so a later SaveChanges won't send it.
                    journalEntities.AcceptAllChanges();

                    RefreshTransactionLists();

                    EditPanelVisibility = System.Windows.Visibility.Collapsed;
                });

            // Deletes the selected trade and saves at once. canDeleteJournal enables the command
            // only for a trade that has an EntityKey, meaning one already stored.
            DeleteJournalCommand = new RelayCommand(() =>
                {
                    journalEntities.Transaction.DeleteObject(SelectTransaction.TheTransaction);
                    journalEntities.SaveChanges();
                    RefreshTransactionLists();
                }, canDeleteJournal);

            #endregion
            #region Money Adjust
            // Starts a new deposit or withdrawal with TypeId 2 and account 1. It gets StateId 2,
            // the state CalculateTransactionData gives a trade whose bought and sold quantities
            // balance. AdjustHowMuch is reset to 0, which lies outside its Range attribute.
            // AdjustMoneyDate keeps whatever value it last had.
            NewMoneyAdjustCommand = new RelayCommand(() =>
                {
                    MoneyTransaction = new Transaction();
                    MoneyTransaction.AccontId = 1;
                    MoneyTransaction.TypeId = 2;
                    MoneyTransaction.StateId = 2;
                    AdjustHowMuch = 0;
                    AdjustMoneyPanelVisibility = System.Windows.Visibility.Visible;
                    EditPanelVisibility = System.Windows.Visibility.Collapsed;
                });

            // Nothing happens when no money transaction is open. Open and close dates are both set
            // to the chosen date, so the entry spans no time.
            SaveMoneyAdjustCommand = new RelayCommand(() =>
                {
                    if (MoneyTransaction == null) return;
                    MoneyTransaction.OpenDate = AdjustMoneyDate;
                    MoneyTransaction.CloseDate = AdjustMoneyDate;



                    // The amount is stored signed in both GrossProfit and NetProfit: withdrawing
                    // 200 stores -200, depositing 200 stores 200. EditJournalCommand reads the
                    // sign back into IsWithdraw.
                    if (IsWithdraw)
                    {
                        MoneyTransaction.GrossProfit = -AdjustHowMuch;
                        MoneyTransaction.NetProfit = -AdjustHowMuch;
                    }
                    else
                    {
                        MoneyTransaction.GrossProfit = AdjustHowMuch;
                        MoneyTransaction.NetProfit = AdjustHowMuch;
                    }
                    // A new adjustment enters the context only here. Cancelling before a save
                    // therefore leaves nothing to revert.
                    if (MoneyTransaction.EntityState == EntityState.Detached)
                    {
                        journalEntities.Transaction.AddObject(MoneyTransaction);
                    }
                    journalEntities.SaveChanges();
                    RefreshTransactionLists();
                    AdjustMoneyPanelVisibility = System.Windows.Visibility.Collapsed;
                }, CanSaveMoneyAdjust);

            // Only hides the panel. An edited stored adjustment keeps its in-memory values until a
            // refresh or save touches it.
            CancelMoneyAdjustCommand = new RelayCommand(() =>
                {
                    AdjustMoneyPanelVisibility = System.Windows.Visibility.Collapsed;
                });
            #endregion

            #region 委托相关命令
            // Prepares a new order in the pop-up, timed now with direction "Buy". It stays outside
            // the trade's Orders until AddOrderCommand confirms it.
            NewOrderCommand = new RelayCommand(() =>
            {
                if (SelectTransaction == null) return;
                ShowOrderPop = true;
                Order iOrder = new Order();
                iOrder.DateTime = DateTime.Now;
                iOrder.Direction = "Buy";
                SelectOrder = iOrder;
            });

            AddOrderCommand = new RelayCommand(() =>
                {
                    try
                    {
                        // The Symbol set is reloaded from the store before the lookup below, so a
                        // symbol saved meanwhile is found.
                        journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Symbol);
                        #region 新增委托，将委托加入到此交易集中，如果为首次创建交易集，要封装ini交易内容
                        // The Contains check lets this one command both add a new order and
                        // confirm edits to an order already in the trade, which EditOrderCommand
                        // opens.
                        if (!SelectTransaction.TheTransaction.Orders.Contains(_selectOrder))
                        {
                            SelectTransaction.TheTransaction.Orders.Add(_selectOrder);
                        }
                        // Once the trade has any order, the symbol can no longer be changed.
                        if (SelectTransaction.TheTransaction.Orders.Count > 0) SymbolEnable = false;
                        #endregion
                        //如果是第一个委托
                        if (SelectTransaction.TheTransaction.Orders.Count == 1)
                        {
                            #region 判断交易集是否已存在，相同的品种名称
                            // On the first order, the typed symbol is resolved case-insensitively.
                            // An unknown symbol gets the same defaults as in the save command but
                            // is not added to the Symbol set here; the save command's else branch
                            // adds it when no stored symbol has its name.
                            Symbol iSymbol = journalEntities.Symbol.Where(s => s.Name.ToUpper().Equals(SelectTradeSymbol.Trim().ToUpper())).FirstOrDefault();
                            if (iSymbol == null)
                            {
                                iSymbol = new Symbol();
                                iSymbol.Name = SelectTradeSymbol.Trim().ToUpper();
                                iSymbol.ChangeUnit = 0.01;
                                iSymbol.UnitValue = 0.01;
                                iSymbol.LotOneWayFee = 0d;
                                iSymbol.TypeId = 1;
                            }
                            SelectTransaction.TheTransaction.Symbol = iSymbol;
                            #endregion
                        }
                        // Recomputes direction, dates, fees and profit from all orders now in the
                        // trade. The pop-up closes, and the order grid is told to re-read its
                        // sorted list.
                        CalculateTransactionData(_selectTransaction);
                        RaisePropertyChanged(TransactionListPropertyName);
                        ShowOrderPop = false;
                        RaisePropertyChanged(TradeOrderListPropertyName);
                    }
                    catch (Exception iInner)
                    {
                        // On any error the inner exception's text is shown when one exists,
                        // otherwise the exception's own.
                        MessageBox.Show((iInner.InnerException ?? iInner).ToString());
                    }
                }, CanAddOrder);

            // Reopens the pop-up on the current SelectOrder. Raising price, time and direction
            // makes the form re-read them from the order.
            EditOrderCommand = new RelayCommand(() =>
                {
                    ShowOrderPop = true;
                    if (SelectOrder != null)
                    {
                        RaisePropertyChanged(SelectOrderPricePropertyName);
                        RaisePropertyChanged(SelectOrderDatetimePropertyName);
                        RaisePropertyChanged(SelectOrderDirectionPropertyName);
                    }
                });

            CancelOrderCommand = new RelayCommand(() =>
                {
                    ShowOrderPop = false;
                });

            DelOrderCommand = new RelayCommand(() =>
                {
                    // Nothing happens without a selected order.
                    if (_selectOrder == null) return;
                    if (SelectTransaction.TheTransaction.Orders.Contains(_selectOrder))
                    {
                        SelectTransaction.TheTransaction.Orders.Remove(_selectOrder);
                        // An order the context tracks is also marked deleted and is removed from
                        // the store on the next SaveChanges. A detached order was never stored, so
                        // taking it out of the collection is enough.
                        if (_selectOrder.EntityState != EntityState.Detached) journalEntities.Orders.DeleteObject(_selectOrder);
                    }
                    // With the last order gone, the symbol box becomes editable again.
                    // CalculateTransactionData then returns at once, because there are no orders,
                    // so the trade's totals keep their last values.
                    if (SelectTransaction.TheTransaction.Orders.Count == 0) SymbolEnable = true;
                    CalculateTransactionData(_selectTransaction);
                    RaisePropertyChanged(TradeOrderListPropertyName);
                    RaisePropertyChanged(SelectOrderPropertyName);
                });
            #endregion

            #region 标签命令
            // The list of tags not yet linked is rebuilt before the pop-up opens, so it leaves out
            // tags picked since the last time.
            ShowTagPopCommand = new RelayCommand(() =>
                {
                    RefreshUnUsedTag();
                    ShowTagPop = true;
                });

            #endregion


            PickTagCommand = new RelayCommand(() =>
                {
                    if (AddTag == null) return;
                    // TagLink's Id is not generated by the store: one past the tag's highest keeps it unique for the tag.
                    SelectTransaction.TheTransaction.TagLink.Add(new TagLink { Tag = AddTag, Id = AddTag.TagLink.Select(l => l.Id).DefaultIfEmpty().Max() + 1 });
                    // A stored trade's link is saved at once; a new trade's goes in with the trade's Save.
                    if (SelectTransaction.TheTransaction.TransactionID != 0) journalEntities.SaveChanges();
                    RefreshLinkedTagList();
                    ShowTagPop = false;

                });

            RemoveTagCommand = new RelayCommand(() =>
                {
                    if (DeleteTag == null) return;
                    // First throws if the trade has no link to DeleteTag. The link object is
                    // deleted from the context, and it is saved at once only for a trade already
                    // stored (TransactionID not 0).
                    journalEntities.TagLinks.DeleteObject(SelectTransaction.TheTransaction.TagLink.First(l => l.TagId == DeleteTag.TagID));
                    if (SelectTransaction.TheTransaction.TransactionID != 0) journalEntities.SaveChanges();
                    RefreshLinkedTagList();
                });

        }

        #region Panels

        /// <summary>
        /// Gets the CurrencyInfo property.
        /// </summary>
        public CultureInfo CurrencyInfo
        {
            get
            {
                return _thisCurrency;
            }

            set
            {
                if (_thisCurrency == value)
                {
                    return;
                }

                _thisCurrency = value;
                RaisePropertyChanged(CurrencyInfoPropertyName);
            }
        }

        /// <summary>
        /// Gets the JournalCalendarListGridVisibility property.
        /// </summary>
        public Visibility JournalCalendarListGridVisibility
        {
            get
            {
                return _journalCalendarListGridVisibility;
            }

            set
            {
                if (_journalCalendarListGridVisibility == value)
                {
                    return;
                }

                _journalCalendarListGridVisibility = value;
                RaisePropertyChanged(JournalCalendarListGridVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the JournalCalendarPanelVisibility property.
        /// </summary>
        public Visibility JournalCalendarPanelVisibility
        {
            get
            {
                return _journalCalendarPanelVisibility;
            }

            set
            {
                if (_journalCalendarPanelVisibility == value)
                {
                    return;
                }

                _journalCalendarPanelVisibility = value;
                RaisePropertyChanged(JournalCalendarPanelVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the JournalListGridVisibility property.
        /// </summary>
        public Visibility JournalListGridVisibility
        {
            get
            {
                return _journalListGridVisibility;
            }

            set
            {
                if (_journalListGridVisibility == value)
                {
                    return;
                }

                _journalListGridVisibility = value;
                RaisePropertyChanged(JournalListGridVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the JournalListPanelVisibility property.
        /// </summary>
        public Visibility JournalListPanelVisibility
        {
            get
            {
                return _journalListPanelVisibility;
            }

            set
            {
                if (_journalListPanelVisibility == value)
                {
                    return;
                }

                _journalListPanelVisibility = value;
                RaisePropertyChanged(JournalListPanelVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the NewTradePanelVisibility property.
        /// </summary>
        public Visibility NewTradePanelVisibility
        {
            get
            {
                return _newTradePanelVisibility;
            }

            set
            {
                if (_newTradePanelVisibility == value)
                {
                    return;
                }

                _newTradePanelVisibility = value;
                RaisePropertyChanged(NewTradePanelVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the AdjustMoneyPanelVisibility property.
        /// </summary>
        public Visibility AdjustMoneyPanelVisibility
        {
            get
            {
                return _adjustMoneyPanelVisibility;
            }

            set
            {
                if (_adjustMoneyPanelVisibility == value)
                {
                    return;
                }

                _adjustMoneyPanelVisibility = value;
                RaisePropertyChanged(AdjustMoneyPanelVisibilityPropertyName);
            }
        }

        /// <summary>
        /// Gets the IsNewTransaction property.
        /// </summary>
        public bool IsNewTransaction
        {
            get
            {
                return _isNewTransaction;
            }

            set
            {
                if (_isNewTransaction == value)
                {
                    return;
                }

                _isNewTransaction = value;
                RaisePropertyChanged(IsNewTransactionPropertyName);
            }
        }

        /// <summary>
        /// Gets the EditPanelVisibility property.
        /// </summary>
        public Visibility EditPanelVisibility
        {
            get
            {
                return _editPanelVisibility;
            }

            set
            {
                if (_editPanelVisibility == value)
                {
                    return;
                }

                _editPanelVisibility = value;
                RaisePropertyChanged(EditPanelVisibilityPropertyName);
            }
        }

        #endregion

        #region Calendar

        /// <summary>
        /// Gets the PreNDays property.
        /// </summary>
        public int PreNDays
        {
            get
            {
                return _perNDays;
            }

            set
            {
                if (_perNDays == value)
                {
                    return;
                }

                _perNDays = value;
                RaisePropertyChanged(PreNDaysPropertyName);
            }
        }

        /// <summary>
        /// Gets the TradeDayList property.
        /// </summary>
        public ObservableCollection<TradeDay> TradeDayList
        {
            get
            {
                return _tradeDayList;
            }

            set
            {
                if (_tradeDayList == value)
                {
                    return;
                }

                _tradeDayList = value;
                RaisePropertyChanged(TradeDayListPropertyName);
            }
        }

        /// <summary>
        /// Setting the month date rebuilds that month's days and moves the calendar selection to
        /// the date's day. Day 15 gives CalendarSelectIndex 14, a zero-based index into
        /// TradeDayList.
        /// </summary>
        public DateTime CalendarDate
        {
            get { return _calendarDate; }
            set
            {
                if (_calendarDate == value) return;
                _calendarDate = value;
                RaisePropertyChanged(CalendarDatePropertyName);
                // FillTradeDayList reads this new value, so the field must be set before the call.
                // It also writes _perNDays directly, which is why PreNDays is raised afterwards.
                FillTradeDayList();
                RaisePropertyChanged(PreNDaysPropertyName);
                RaisePropertyChanged(TradeDayListPropertyName);
                CalendarSelectIndex = CalendarDate.Day - 1;
            }
        }

        /// <summary>
        /// Rebuilds TradeDayList with one entry per day of CalendarDate's month. Each entry holds
        /// that day's trade count, net profit, first trade's emotion icon, weekend color and profit
        /// color.
        /// </summary>
        private void FillTradeDayList()
        {
            // Transactions are reloaded from the store first, so values saved by other commands
            // show in the calendar.
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Transaction);
            _perNDays = PreDays(CalendarDate);
            int days = DaysOfMonth(CalendarDate);
            DateTime calendarFromDate = new DateTime(CalendarDate.Year, CalendarDate.Month, 1);
            // The upper bound is exclusive and falls at midnight after the month's last day. For a
            // 30-day month the query keeps OpenDate from 00:00 on the 1st up to, but not
            // including, 00:00 on the next month's 1st.
            DateTime calendarToDate = new DateTime(CalendarDate.Year, CalendarDate.Month, days).Add(new TimeSpan(1, 0, 0, 0));

            // Emotion is included in the query, so each day's icon can be read from the loaded
            // trades without another query.
            var transList = new ObservableCollection<Transaction>(
                                          journalEntities.Transaction.Include("Emotion").Where(
                                          trans => trans.OpenDate >= calendarFromDate && trans.OpenDate < calendarToDate));

            _tradeDayList.Clear();
            for (int i = 0; i < days; i++)
            {
                // The collection constructor enumerates this Where at once, while the loop
                // variable still holds this pass's value. Day i + 1 gets the trades whose OpenDate
                // falls on that day of the month.
                var dayTransactions = new ObservableCollection<Transaction>(transList.Where(trans => trans.OpenDate.Day == (i + 1)));

                int tradeCount = dayTransactions.Count();

                System.Drawing.Image emotionIcon;

                if (tradeCount > 0)
                {
                    // The icon comes from the day's first trade in query order, when that trade
                    // has an emotion with an icon. Otherwise, and on days without trades, a blank
                    // 16 by 16 bitmap keeps every cell the same shape.
                    if (dayTransactions.First().Emotion != null && dayTransactions.First().Emotion.Icon != null)
                    {
                        emotionIcon = ImageManager.byteArrayToImage(dayTransactions.First().Emotion.Icon);
                    }
                    else
                    {
                        emotionIcon = new Bitmap(16, 16);
                    }
                }
                else
                {
                    emotionIcon = new Bitmap(16, 16);
                }

                // The day's net profit sums NetProfit over its trades. Trades of +30 and -50 give
                // -20, which the color rule below shows as Orange.
                decimal netProfit = dayTransactions.Where(trans => trans.OpenDate.Day == (i + 1)).Select(trans => trans.NetProfit).Sum();

                DateTime tradeDate = new DateTime(CalendarDate.Year, CalendarDate.Month, i + 1);

                string iWeekColor;
                // Saturdays and Sundays get "Red", all other days "Black".
                if (tradeDate.DayOfWeek == DayOfWeek.Sunday || tradeDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    iWeekColor = "Red";
                }
                else
                {
                    iWeekColor = "Black";
                }

                // Zero counts as a gain here, so a day without trades gets "WhiteSmoke" and only a
                // negative total gets "Orange".
                string profitColor = netProfit >= 0 ? "WhiteSmoke" : "Orange";
                _tradeDayList.Add(new TradeDay
                {
                    TradeCount = tradeCount.ToString(CultureInfo.InvariantCulture),
                    NetProfit = netProfit,
                    DayColor = iWeekColor,
                    EmotionIcon = emotionIcon,
                    ProfitColor = profitColor,
                    TradeDayOfMonth = (i + 1).ToString(CultureInfo.InvariantCulture),
                    TradesDate = tradeDate
                });
            }
        }

        /// <summary>
        /// Picking a calendar day sets _calendarDate directly and raises CalendarDate without
        /// running its setter. The day list is therefore not rebuilt and the selected index stays
        /// where it is.
        /// </summary>
        public TradeDay SelectTradeDay
        {
            get { return _selectTradeDay; }
            set
            {
                if (_selectTradeDay == value) return;
                _selectTradeDay = value;
                RaisePropertyChanged(SelectTradeDayPropertyName);
                if (_selectTradeDay != null)
                {
                    _calendarDate = _selectTradeDay.TradesDate;
                    RaisePropertyChanged(CalendarDatePropertyName);
                }
            }
        }


        /// <summary>
        /// Zero-based index of the selected cell in TradeDayList, which the CalendarDate setter
        /// sets to Day - 1.
        /// </summary>
        public int CalendarSelectIndex
        {
            get
            {
                return _calendarSelectIndex;
            }
            set
            {
                if (_calendarSelectIndex == value)
                    return;
                _calendarSelectIndex = value;
                RaisePropertyChanged(CalendarSelectIndexPropertyName);
            }
        }
        #endregion

        #region List
        /// <summary>
        /// Gets the TransactionList property.
        /// </summary>
        public ObservableCollection<AppTransaction> TransactionList
        {
            get
            {
                return _transactionList;
            }

            set
            {
                if (_transactionList == value)
                {
                    return;
                }

                _transactionList = value;
                RaisePropertyChanged(TransactionListPropertyName);
            }
        }

        /// <summary>
        /// Gets the TagList property.
        /// </summary>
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

        /// <summary>
        /// Gets the SelectTagFilter property.
        /// </summary>
        public Tag SelectTagFilter
        {
            get
            {
                return _selectTagFilter;
            }

            // The list is refreshed before the name is raised, so a view reacting to the filter
            // change already sees the filtered rows.
            set
            {
                if (_selectTagFilter == value)
                {
                    return;
                }

                _selectTagFilter = value;
                RefreshTransactionList();
                RaisePropertyChanged(SelectTagFilterPropertyName);
            }
        }
        /// <summary>
        /// Gets the SearchText property.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;

            }
            // There is no equal-value check, so every write searches again. The list grid is shown
            // while the list panel stays collapsed.
            set
            {
                _searchText = value;
                JournalCalendarListGridVisibility = System.Windows.Visibility.Collapsed;
                JournalCalendarPanelVisibility = System.Windows.Visibility.Collapsed;

                JournalListGridVisibility = System.Windows.Visibility.Visible;
                JournalListPanelVisibility = System.Windows.Visibility.Collapsed;

                // The search overload ignores the date range and the tag filter, except that it
                // does nothing while no filter is selected.
                RefreshTransactionList(_searchText);
                RaisePropertyChanged(SearchTextPropertyName);
            }
        }
        /// <summary>
        /// Gets the JournalListFromDate property.
        /// </summary>
        public DateTime JournalListFromDate
        {
            get
            {
                return _journalListFromDate;
            }
            // Setting From on or after To pushes To one day past it. With To on the 10th and From
            // set to the 12th, To becomes the 13th. The To setter then finds From before To and
            // stops, and each setter that runs refreshes the list, so this can refresh twice.
            set
            {
                if (_journalListFromDate == value)
                {
                    return;
                }
                _journalListFromDate = value;
                if (JournalListToDate <= value)
                    JournalListToDate = value.Add(TimeSpan.FromDays(1));
                RefreshTransactionList();
                RaisePropertyChanged(JournalListFromDatePropertyName);
            }
        }

        /// <summary>
        /// Gets the JournalListToDate property.
        /// </summary>
        public DateTime JournalListToDate
        {
            get
            {
                return _journalListToDate;
            }
            // The mirror rule of From: setting To on or before From pulls From to one day before
            // To. With From on the 12th and To set to the 10th, From becomes the 9th.
            set
            {
                if (_journalListToDate == value)
                {
                    return;
                }
                _journalListToDate = value;
                if (JournalListFromDate >= value)
                    JournalListFromDate = value.Add(TimeSpan.FromDays(-1));
                RefreshTransactionList();
                RaisePropertyChanged(JournalListToDatePropertyName);

            }
        }
        ///只有当筛选为全部时，才会按照时间来给出记录
        ///根据筛选条件来生成记录清单
        private void RefreshTransactionList()
        {
            // The store is reloaded even when no filter is set. With a null filter the method
            // returns before touching the list, so the old rows stay.
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Transaction);
            if (SelectTagFilter == null) return;
            ObservableCollection<Transaction> query;
            // The pseudo-tags from RefreshTagList select by opening direction: -1 keeps all trades
            // in range, -2 only "Buy" and -3 only "Sell". Any real TagID goes to the default case.
            switch (SelectTagFilter.TagID)
            {
                case -1:
                    query = new ObservableCollection<Transaction>(journalEntities.Transaction
                        .Where(trans => trans.OpenDate >= JournalListFromDate && trans.OpenDate <= JournalListToDate));
                    break;
                case -2:
                    query = new ObservableCollection<Transaction>(journalEntities.Transaction
                        .Where(trans => trans.OpenDate >= JournalListFromDate && trans.OpenDate <= JournalListToDate && trans.OpenDirection == "Buy"));
                    break;
                case -3:
                    query = new ObservableCollection<Transaction>(journalEntities.Transaction
                        .Where(trans => trans.OpenDate >= JournalListFromDate && trans.OpenDate <= JournalListToDate && trans.OpenDirection == "Sell"));
                    break;
                default:
                    // Each trade is paired with every tag. A pair is kept when the tag is the
                    // selected one and one of its links points at the trade, and since only one
                    // tag has the selected ID, each trade appears at most once.
                    query = new ObservableCollection<Transaction>(journalEntities.Transaction.SelectMany(trans => journalEntities.Tags,
                        (trans, tag) => new { trans, tag })
                        .Where(e => e.trans.OpenDate >= JournalListFromDate && e.trans.OpenDate <= JournalListToDate && e.tag.TagID == SelectTagFilter.TagID && e.tag.TagLink.Any(l => l.TransactionId == e.trans.TransactionID))
                        .Select(e => e.trans));

                    break;
            }

            // Each entity is wrapped in a new AppTransaction, so wrapper-only values such as
            // RiskReturnRate and HoldingTime start over on every refresh.
            _transactionList.Clear();
            foreach (var item in query)
            {
                _transactionList.Add(new AppTransaction(item));
            }
            RaisePropertyChanged(TransactionListPropertyName);

        }


        private void RefreshTransactionList(string searchText)
        {
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Transaction);
            if (SelectTagFilter == null) return;

            // DefaultIfEmpty makes this a left join, so a trade without orders is still searched
            // on its symbol, emotion and note. Distinct folds a trade that matched through several
            // orders back into one row.
            ObservableCollection<Transaction> query = new ObservableCollection<Transaction>(journalEntities.Transaction
                    .SelectMany(trans => trans.Orders.DefaultIfEmpty(), (trans, orders) => new { trans, orders })
                    .Where(e => e.trans.Symbol.Name.Contains(searchText) ||
                                e.trans.Emotion.Name.Contains(searchText) ||
                                e.trans.Emotion.Description.Contains(searchText) ||
                                e.trans.Note.Content.Contains(searchText) ||
                                e.orders.Note.Content.Contains(searchText))
                    .Select(e => e.trans)
                    .Distinct());

            _transactionList.Clear();
            foreach (var item in query)
            {
                _transactionList.Add(new AppTransaction(item));
            }

            RaisePropertyChanged(TransactionListPropertyName);
        }

        /// <summary>
        /// Enables deleting only for a selected trade that has an EntityKey, meaning one already
        /// stored. A trade made by NewJournalCommand and never saved has none.
        /// </summary>
        private bool canDeleteJournal()
        {
            if (SelectTransaction != null)
            {
                if (SelectTransaction.TheTransaction.EntityKey != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the MoneyTransaction property.
        /// </summary>
        public Transaction MoneyTransaction
        {
            get
            {
                return _moneyTransaction;
            }

            set
            {
                if (_moneyTransaction == value)
                {
                    return;
                }
                _moneyTransaction = value;
                RaisePropertyChanged(MoneyTransactionPropertyName);
            }
        }
        #endregion


        /// <summary>
        /// Gets the IsWithDraw property.
        /// </summary>
        public bool IsWithdraw
        {
            get
            {
                return _isWithdraw;
            }

            set
            {
                if (_isWithdraw == value)
                {
                    return;
                }

                _isWithdraw = value;
                RaisePropertyChanged(IsDepositPropertyName);
            }
        }
        /// <summary>
        /// Gets the AdjustMoneyDate property.
        /// </summary>
        public DateTime AdjustMoneyDate
        {
            get
            {
                return _adjustMoneyDate;
            }

            set
            {
                if (_adjustMoneyDate == value)
                {
                    return;
                }

                _adjustMoneyDate = value;
                RaisePropertyChanged(AdjustMoneyDatePropertyName);
            }
        }
        /// <summary>
        /// Gets the AdjustHowMuch property.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal AdjustHowMuch
        {
            get
            {
                return _adjustHowMuch;
            }

            set
            {
                if (_adjustHowMuch == value)
                {
                    return;
                }

                _adjustHowMuch = value;
                RaisePropertyChanged(AdjustHowMuchPropertyName);
            }
        }

        private bool CanSaveMoneyAdjust()
        {
            // Saving is allowed when every validated property passes. It is also allowed when the
            // indexer returns an empty message for AdjustHowMuch, so an error on another validated
            // property does not block this form.
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
                return true;
            if (this["AdjustHowMuch"].Length == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Gets the SelectTradeSymbol property.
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
                // The static string.Equals accepts null on either side, so clearing the symbol box
                // to null compares without throwing.
                if (string.Equals(_selectTradeSymbol, value))
                {
                    return;
                }

                _selectTradeSymbol = value;
                RaisePropertyChanged(SelectTradeSymbolPropertyName);
            }
        }

        /// <summary>
        /// Gets the SymbolEnable property.
        /// </summary>
        public bool SymbolEnable
        {
            get
            {
                return _symbolEnable;
            }

            set
            {
                if (_symbolEnable == value)
                {
                    return;
                }

                _symbolEnable = value;
                RaisePropertyChanged(SymbolEnablePropertyName);
            }
        }

        /// <summary>
        /// Gets the EmotionList property.
        /// </summary>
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



        /// <summary>
        /// Gets the StrategyList property.
        /// </summary>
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

        /// <summary>
        /// Gets the SymbolList property.
        /// </summary>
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

        /// <summary>
        /// Gets the TradeOrderList property.
        /// </summary>
        public IOrderedEnumerable<Order> TradeOrderList
        {
            get
            {
                // The orders are recomputed on each read from the selected trade and sorted by
                // DateTime, so raising TradeOrderListPropertyName is enough to refresh the grid.
                // With no trade selected the getter returns null.
                if (_selectTransaction != null)
                {
                    return _selectTransaction.TheTransaction.Orders.OrderBy(orders => orders.DateTime);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                if (_tradeOrderList == value)
                {
                    return;
                }

                _tradeOrderList = value;
                RaisePropertyChanged(TradeOrderListPropertyName);
            }
        }

        /// <summary>
        /// Gets the TradeImageList property.
        /// </summary>
        public ObservableCollection<TPImage> TradeImageList
        {
            // Each read clears and refills the one cached collection from the selected trade's
            // image links, which is why raising the name updates the strip. Null is returned when
            // no trade is selected or it has no link collection.
            get
            {
                if (SelectTransaction != null)
                {
                    if (SelectTransaction.TheTransaction.ImageLink != null)
                    {
                        if (_tradeImageList == null)
                            _tradeImageList = new ObservableCollection<TPImage>();
                        else
                            _tradeImageList.Clear();
                        foreach (ImageLink il in SelectTransaction.TheTransaction.ImageLink)
                        {
                            _tradeImageList.Add(il.Image);
                        }
                        return _tradeImageList;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the AddTag property.
        /// </summary>
        public Tag AddTag
        {
            get
            {
                return _addTag;
            }

            set
            {
                if (_addTag == value)
                {
                    return;
                }

                _addTag = value;
                RaisePropertyChanged(AddTagPropertyName);
            }
        }

        /// <summary>
        /// Gets the DeleteTag property.
        /// </summary>
        public Tag DeleteTag
        {
            get
            {
                return _deleteTag;
            }

            set
            {
                if (_deleteTag == value)
                {
                    return;
                }

                _deleteTag = value;
                RaisePropertyChanged(DeleteTagPropertyName);
            }
        }

        /// <summary>
        /// Gets the LinkedTagList property.
        /// </summary>
        public ObservableCollection<Tag> LinkedTagList
        {
            get
            {
                return _linkedTagList;
            }

            set
            {
                if (_linkedTagList == value)
                {
                    return;
                }

                _linkedTagList = value;
                RaisePropertyChanged(LinkedTagListPropertyName);
            }
        }
        public ObservableCollection<Tag> UnUsedTagList
        {
            get
            {
                return _unusedtaglist;

            }
            set
            {
                if (_unusedtaglist == value)
                {
                    return;
                }

                _unusedtaglist = value;
                RaisePropertyChanged(UnUsedTagListPropertyName);
            }
        }
        #region 交易+ 详情
        /// <summary>
        /// Gets the SelectTransaction property.
        /// </summary>
        public AppTransaction SelectTransaction
        {
            get
            {
                return _selectTransaction;
            }

            set
            {
                if (_selectTransaction == value)
                {
                    return;
                }

                // The symbol text and editor bindings are refreshed only while the edit panel is
                // visible. The linked tags are refreshed for every change, including a change to
                // null, which empties them.
                _selectTransaction = value;
                if (value != null && EditPanelVisibility == System.Windows.Visibility.Visible)
                {
                    if (SelectTransaction.TheTransaction.Symbol != null)
                    {
                        SelectTradeSymbol = SelectTransaction.TheTransaction.Symbol.Name;
                    }
                    RefresTransactionUI();
                }
                RefreshLinkedTagList();
                RaisePropertyChanged(SelectTransactionPropertyName);
            }
        }

        /// <summary>
        /// Raises every editor property derived from the selected trade, so bindings re-read note,
        /// profits, fee, orders and images. It also rebuilds the linked tag list.
        /// </summary>
        private void RefresTransactionUI()
        {
            RaisePropertyChanged(SelectTransactionNotePropertyName);
            if (SelectTransaction != null)
            {
                RaisePropertyChanged(SelectTransactionGrossProfitPropertyName);
                RaisePropertyChanged(SelectTransactionFeePropertyName);
            }
            RaisePropertyChanged(TradeOrderListPropertyName);
            RaisePropertyChanged(TradeImageListPropertyName);
            RefreshLinkedTagList();
            RaisePropertyChanged(SelectTransactionNotePropertyName);
            RaisePropertyChanged(SelectTransactionNetProfitPropertyName);
            RaisePropertyChanged(SelectTransactionFeePropertyName);
        }


        /// <summary>
        /// 直接从UI编辑的记录，必须绑定就地更新
        /// </summary>
        public string SelectTransactionNote
        {
            get
            {
                if (_selectTransaction != null && _selectTransaction.TheTransaction.Note != null)
                {
                    return _selectTransaction.TheTransaction.Note.Content;
                }
                return string.Empty;
            }

            // The first note text creates a Note on the trade, and later writes change its
            // Content. This setter needs a selected trade.
            set
            {
                if (_selectTransaction.TheTransaction.Note == null)
                {
                    _selectTransaction.TheTransaction.Note = new Note { Content = value };
                }
                else
                {
                    _selectTransaction.TheTransaction.Note.Content = value;
                }
                RaisePropertyChanged(SelectTransactionNotePropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectTransactionGrossProfit property.
        /// </summary>
        public decimal SelectTransactionGrossProfit
        {
            get
            {
                if (_selectTransaction != null)
                {
                    return _selectTransaction.TheTransaction.GrossProfit;
                }
                return 0;
            }

            // These profit and fee setters write straight into the trade entity and do nothing
            // while no trade is selected. CalculateTransactionData overwrites the values again
            // whenever the orders change.
            set
            {
                if (_selectTransaction != null)
                {
                    if (_selectTransaction.TheTransaction.GrossProfit == value)
                    {
                        return;
                    }
                    _selectTransaction.TheTransaction.GrossProfit = value;
                    RaisePropertyChanged(SelectTransactionGrossProfitPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the SelectTransactionFee property.
        /// </summary>
        public decimal SelectTransactionFee
        {
            get
            {
                if (_selectTransaction != null)
                {
                    return _selectTransaction.TheTransaction.Fee;
                }
                return 0;
            }

            set
            {
                if (_selectTransaction != null)
                {
                    if (_selectTransaction.TheTransaction.Fee == value)
                    {
                        return;
                    }
                    _selectTransaction.TheTransaction.Fee = value;
                    RaisePropertyChanged(SelectTransactionFeePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the SelectTransactionNetProfit property.
        /// </summary>
        public decimal SelectTransactionNetProfit
        {
            get
            {
                if (_selectTransaction != null)
                {
                    return _selectTransaction.TheTransaction.NetProfit;
                }
                return 0;
            }

            set
            {
                if (_selectTransaction != null)
                {
                    if (_selectTransaction.TheTransaction.NetProfit == value)
                    {
                        return;
                    }
                    _selectTransaction.TheTransaction.NetProfit = value;
                    RaisePropertyChanged(SelectTransactionNetProfitPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets the SelectImage property.
        /// </summary>
        public TPImage SelectImage
        {
            get
            {
                return _selectImage;
            }

            set
            {
                if (_selectImage == value)
                {
                    return;
                }

                _selectImage = value;
                RaisePropertyChanged(SelectImagePropertyName);
            }
        }

        #endregion
        /// <summary>
        /// Gets the SelectOrder property.
        /// </summary>
        public Order SelectOrder
        {
            get
            {
                return _selectOrder;
            }

            set
            {
                // Null is ignored, so clearing a grid selection keeps the last order. The
                // SelectOrder* getters read _selectOrder without a null check.
                if (value == null)
                    return;
                if (_selectOrder == value)
                {
                    return;
                }

                _selectOrder = value;

                RaisePropertyChanged(SelectOrderPropertyName);
                RaisePropertyChanged(SelectOrderDatetimePropertyName);
                RaisePropertyChanged(SelectOrderDirectionPropertyName);
                RaisePropertyChanged(SelectOrderQuantityPropertyName);
                RaisePropertyChanged(SelectOrderPricePropertyName);
                RaisePropertyChanged(SelectOrderStopPropertyName);
                RaisePropertyChanged(SelectOrderTPPropertyName);
                RaisePropertyChanged(SelectOrderFeePropertyName);
                RaisePropertyChanged(SelectOrderNotePropertyName);
            }
        }


        /// <summary>
        /// Gets the SelectOrderDatetime property.
        /// </summary>
        public DateTime SelectOrderDatetime
        {
            get
            {
                if (_selectOrder != null)
                {
                    return _selectOrder.DateTime;
                }
                return DateTime.Now;
            }

            set
            {
                if (_selectOrder.DateTime == value)
                {
                    return;
                }

                _selectOrder.DateTime = value;
                RaisePropertyChanged(SelectOrderDatetimePropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderDirection property.
        /// </summary>
        public bool SelectOrderDirection
        {
            // The bool maps onto the order's Direction string: true is "Buy" and false is "Sell".
            // A missing order or direction reads as true, so the Buy option starts selected.
            get
            {
                if (_selectOrder == null || _selectOrder.Direction == null)
                {
                    return true;
                }
                if (_selectOrder.Direction.Equals("Buy"))
                {
                    return true;
                }
                return false;
            }

            set
            {
                // Writing true stores "Buy" and false stores "Sell". If the order already has that
                // direction, nothing is raised.
                if (value)
                {
                    if (_selectOrder.Direction == "Buy")
                    {
                        return;
                    }
                    _selectOrder.Direction = "Buy";
                }
                else
                {
                    if (_selectOrder.Direction == "Sell")
                    {
                        return;
                    }
                    _selectOrder.Direction = "Sell";
                }

                RaisePropertyChanged(SelectOrderDirectionPropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderQuantity property.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public double SelectOrderQuantity
        {
            // Quantity is the order's Position. CalculateTransactionData multiplies it by
            // ExePrice, so a Position of 2 at 100 adds 200 to its side's value.
            get
            {
                return _selectOrder.Position;
            }

            set
            {
                if (_selectOrder.Position.Equals(value))
                {
                    return;
                }

                _selectOrder.Position = value;
                RaisePropertyChanged(SelectOrderQuantityPropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderPrice property.
        /// </summary>
        [Required(ErrorMessage = "Required.")]
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal SelectOrderPrice
        {
            get
            {
                return _selectOrder.ExePrice;
            }

            set
            {
                if (_selectOrder.ExePrice.Equals(value))
                {
                    return;
                }

                _selectOrder.ExePrice = value;
                RaisePropertyChanged(SelectOrderPricePropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderStop property.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal? SelectOrderStop
        {
            get
            {
                return _selectOrder.StopLossPrice;
            }

            set
            {
                // Nullable Equals treats two nulls as equal, so clearing an empty stop box raises
                // nothing. A null stop also leaves the risk rate uncomputed.
                if (_selectOrder.StopLossPrice.Equals(value))
                {
                    return;
                }

                _selectOrder.StopLossPrice = value;
                RaisePropertyChanged(SelectOrderStopPropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderTP property.
        /// </summary>
        [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal? SelectOrderTP
        {
            get
            {
                return _selectOrder.TakeProfitPrice;
            }

            set
            {
                if (_selectOrder.TakeProfitPrice.Equals(value))
                {
                    return;
                }

                _selectOrder.TakeProfitPrice = value;
                RaisePropertyChanged(SelectOrderTPPropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderFee property.
        /// </summary>
        [Range(0d, double.MaxValue, ErrorMessage = "must > 0")]
        public decimal SelectOrderFee
        {
            // Unlike the other order fields, the fee's range starts at 0, so a zero fee passes.
            get
            {
                return _selectOrder.Fee;
            }

            set
            {
                if (_selectOrder.Fee == value)
                {
                    return;
                }

                _selectOrder.Fee = value;
                RaisePropertyChanged(SelectOrderFeePropertyName);
            }
        }

        /// <summary>
        /// Gets the SelectOrderNote property.
        /// </summary>
        public string SelectOrderNote
        {
            get
            {
                if (_selectOrder.Note != null)
                {
                    return _selectOrder.Note.Content;
                }
                return string.Empty;
            }

            set
            {
                if (_selectOrder.Note == null)
                {
                    _selectOrder.Note = new Note { Content = value };
                }
                else
                {
                    _selectOrder.Note.Content = value;
                }
                RaisePropertyChanged(SelectOrderNotePropertyName);
            }
        }
        private bool CanAddOrder()
        {
            // Adding an order is allowed when every validated property passes. It is also allowed
            // when all five order fields return empty messages, so an AdjustHowMuch error
            // elsewhere does not block the order pop-up.
            if (ValidPropertiesCount == TotalPropertiesWithValidationCount)
                return true;
            if (this["SelectOrderFee"].Length == 0 && this["SelectOrderStop"].Length == 0 && this["SelectOrderTP"].Length == 0 && this["SelectOrderQuantity"].Length == 0 && this["SelectOrderPrice"].Length == 0)
                return true;
            return false;
        }
        private bool CanSaveTransaction()
        {
            // Only the symbol's validation decides whether a trade can be saved; an empty message
            // means it passes.
            if (this["SelectTradeSymbol"].Length == 0) return true;
            return false;
        }
        private bool CanDeleteImage()
        {
            // Deleting an image requires a selected image.
            if (SelectImage == null) return false;
            return true;
        }


        /// <summary>
        /// ShowOrderPop, ShowTagPop and ShowGalleryPop open and close the three pop-ups. The
        /// commands set them, and equal values raise nothing.
        /// </summary>
        public bool ShowOrderPop
        {
            get
            {
                return _showOrderPop;
            }

            set
            {
                if (_showOrderPop == value)
                {
                    return;
                }

                _showOrderPop = value;
                RaisePropertyChanged(ShowOrderPopPropertyName);
            }
        }

        public bool ShowTagPop
        {
            get
            {
                return _showTagPop;
            }

            set
            {
                if (_showTagPop == value)
                {
                    return;
                }

                _showTagPop = value;
                RaisePropertyChanged(ShowTagPopPropertyName);
            }
        }

        public bool ShowGalleryPop
        {
            get
            {
                return _showGalleryPop;
            }

            set
            {
                if (_showGalleryPop == value)
                {
                    return;
                }

                _showGalleryPop = value;
                RaisePropertyChanged(ShowGalleryPopPropertyName);
            }
        }

        public const string GalleryImageListPropertyName = "GalleryImageList";
        private ObservableCollection<TPImage> _galleryImageList;

        /// <summary>
        /// The notebook's stored images, shown in the gallery pop-up.
        /// </summary>
        public ObservableCollection<TPImage> GalleryImageList
        {
            // Read-only for the view. SelectGalleryImageCommand fills the backing field and raises
            // the name.
            get
            {
                return _galleryImageList;
            }
        }

        /// <summary>
        /// The image picked in the gallery is linked to the trade, as a captured or imported one is.
        /// </summary>
        public TPImage SelectGalleryImage
        {
            get
            {
                // The getter always returns null, so the gallery never keeps a selection and the
                // same image can be picked again.
                return null;
            }

            set
            {
                if (value == null) return;
                // Each pick adds a new link to the selected trade. Picking one image twice makes
                // two links, and the links are stored with the next SaveChanges.
                SelectTransaction.TheTransaction.ImageLink.Add(new ImageLink { Image = value });
                ShowGalleryPop = false;
                RaisePropertyChanged(TradeImageListPropertyName);
            }
        }


        private void RefreshTagList()
        {
            // Tags are reloaded from the store before the list is rebuilt.
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Tags);
            _tagList.Clear();
            // The three pseudo-tags come first, with the negative IDs that
            // RefreshTransactionList's switch expects. Their text is looked up as an application
            // resource named from the prefix and the TabKey member, and TryFindResource yields
            // null when no such resource exists.
            _tagList.Add(new Tag
            {
                TagID = -1,
                Text = (string)Application.Current.TryFindResource("TraderPad.Properties.Resources" + TabKey.SelectAll.ToString())
            });
            _tagList.Add(new Tag
            {
                TagID = -2,
                Text = (string)Application.Current.TryFindResource("TraderPad.Properties.Resources" + TabKey.SelectBuyOnly.ToString())
            });
            _tagList.Add(new Tag
            {
                TagID = -3,
                Text = (string)Application.Current.TryFindResource("TraderPad.Properties.Resources" + TabKey.SelectSellOnly.ToString())
            });

            // Real tags follow the pseudo-tags, so TagList[0] is always the "all" entry.
            foreach (Tag item in journalEntities.Tags)
            {
                _tagList.Add(item);
            }
            RaisePropertyChanged(TagListPropertyName);
        }

        private void RefreshStrategyList()
        {
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Strategy);
            // Each refresh replaces the whole collection, and the raised name makes the pickers
            // bind to the new one.
            _strategyList = new ObservableCollection<Strategy>(from d in journalEntities.Strategy select d);
            RaisePropertyChanged(StrategyListPropertyName);

        }

        private void RefreshEmotionList()
        {
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Emotion);
            _emotionList = new ObservableCollection<Emotion>(from d in journalEntities.Emotion select d);
            RaisePropertyChanged(EmotionListPropertyName);
        }

        private void RefreshLinkedTagList()
        {
            // Rebuilt from the selected trade's links, so the list holds one entry per link. With
            // no trade selected it stays empty.
            _linkedTagList.Clear();
            if (SelectTransaction != null)
                foreach (TagLink link in SelectTransaction.TheTransaction.TagLink)
                    _linkedTagList.Add(link.Tag);
            RaisePropertyChanged(LinkedTagListPropertyName);
        }

        private void RefreshUnUsedTag()
        {
            if (SelectTransaction == null) return;
            // The selected trade's links are taken from the store first.
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.TagLinks);
            // Pairs each of the trade's links with every tag and keeps the tags whose own links
            // contain that link. The result is the set of tags already on the trade.
            var query = new ObservableCollection<Tag>(SelectTransaction.TheTransaction.TagLink.SelectMany(
                taglinks => journalEntities.Tags,
                (taglinks, tags) => new { taglinks, tags })
                .Where(e => e.tags.TagLink.Contains(e.taglinks))
                .Select(e => e.tags));
            // Except compares by default equality, so removing linked tags relies on the context
            // handing back the same Tag objects for both queries.
            var items = journalEntities.Tags.ToList().Except(query);
            if (_unusedtaglist != null && _unusedtaglist.Count > 0)
                _unusedtaglist.Clear();
            foreach (var item in items)
            {
                _unusedtaglist.Add(item);
            }

            RaisePropertyChanged(UnUsedTagListPropertyName);
        }





        /// <summary>
        /// Only the visible view is rebuilt: the calendar when its grid shows, otherwise the
        /// filtered list. A stale view is rebuilt when its show command runs.
        /// </summary>
        private void RefreshTransactionLists()
        {
            if (JournalCalendarListGridVisibility == Visibility.Visible)
            {
                FillTradeDayList();
                RaisePropertyChanged(TradeDayListPropertyName);
                RaisePropertyChanged(CalendarDatePropertyName);
            }
            else
            {
                RefreshTransactionList();
            }

        }

        #region 相关改变视图方法 /PRIVATE

        /// <summary>
        /// 根据交易集和所以它的委托计算各种数值
        /// </summary>
        private void CalculateTransactionData(AppTransaction iTransaction)
        {
            #region 集完整性判断
            // Nothing is computed without orders or without a symbol, so the trade keeps its
            // previous totals.
            if (iTransaction.TheTransaction.Orders.Count == 0) return;
            if (iTransaction.TheTransaction.Symbol == null) return;
            #endregion

            Symbol iSymbol = iTransaction.TheTransaction.Symbol;
            double boughtQty = 0.0;
            decimal boughtValue = 0.0m;
            decimal boughtAvg = 0.0m;
            double soldQty = 0.0;
            decimal soldValue = 0.0m;
            decimal soldAvg = 0.0m;
            decimal grossProfit = 0.0m;
            decimal feesPaid = 0.0m;
            decimal closeFeesPaid = 0.0m;
            decimal totalFees = 0.0m;
            decimal netProfit = 0.0m;

            // Orders sorted by DateTime. Every caller passes _selectTransaction, so these are
            // iTransaction's own orders. The earliest order sets the trade's direction, emotion
            // (when it has one) and open date.
            var query = from e in SelectTransaction.TheTransaction.Orders
                        orderby e.DateTime
                        select e;
            //此循环只控制一个交易里Order数，>1表示加仓，减仓,
            iTransaction.TheTransaction.OpenDirection = query.ElementAt(0).Direction;
            if (query.ElementAt(0) != null && query.ElementAt(0).Emotion != null)
            {
                iTransaction.TheTransaction.Emotion = query.ElementAt(0).Emotion;
            }
            iTransaction.TheTransaction.OpenDate = query.ElementAt(0).DateTime;
            iTransaction.TheTransaction.StateId = 1;//状态  交易已开
            iTransaction.TheTransaction.AccontId = 1;//帐户-银行账户
            iTransaction.TheTransaction.TypeId = 1;//交易类型：真实交易

            #region 计算风险率
            // A risk rate is stored only when the first order has both a stop and a target. It is
            // the absolute ratio of stop distance to target distance: entry 100, stop 98, target
            // 104 gives |-2 / 4| = 0.5. A zero target distance is skipped.
            if (query.ElementAt(0).StopLossPrice != null && query.ElementAt(0).TakeProfitPrice != null)
            {
                decimal? stopRe = query.ElementAt(0).StopLossPrice - query.ElementAt(0).ExePrice;
                decimal? profitRe = query.ElementAt(0).TakeProfitPrice - query.ElementAt(0).ExePrice;
                if (stopRe.HasValue && profitRe.HasValue)
                {
                    if (profitRe != 0 && profitRe != null)
                    {
                        query.ElementAt(0).RiskReturnRate = Math.Abs((float)((stopRe / profitRe).Value));
                        double? d = query.ElementAt(0).RiskReturnRate;
                        if (d != null)
                            iTransaction.RiskReturnRate = (float)d.Value;
                    }
                }
            }
            #endregion
           
            // "Bought" here means the opening side and "sold" the closing side. For a trade opened
            // with "Sell", the sell orders add to boughtQty. The first order always lands on the
            // opening side, so boughtQty holds its Position before the first division.
            foreach (Order iOrder in query)
            {
                if (iOrder.Direction.Equals(iTransaction.TheTransaction.OpenDirection))
                {
                    boughtQty += iOrder.Position;
                    boughtValue += iOrder.ExePrice * (decimal)iOrder.Position;
                    feesPaid += iOrder.Fee;
                }
                else
                {
                    soldQty += iOrder.Position;
                    soldValue += iOrder.ExePrice * (decimal)iOrder.Position;
                    closeFeesPaid += iOrder.Fee;
                }
                // The averages are recomputed on each pass, and only the final values are used.
                // Buying 1 at 100 and 1 at 102 gives boughtAvg 101.
                boughtAvg = boughtValue / (decimal)boughtQty;
                if (soldQty > 0)
                {
                    soldAvg = soldValue / (decimal)soldQty;
                }
            }
            //净仓时费用统计
            totalFees = feesPaid + closeFeesPaid;
            //平仓时毛利润
            if (soldQty > 0 && boughtQty > 0)
            {
                // Gross profit counts only the closed quantity, in price steps of ChangeUnit worth
                // UnitValue each. Buying 3 at 100 and selling 1 at 103, with both values 0.01,
                // gives (3 / 0.01) * 0.01 * 1 = 3. Rounding is to 4 decimals.
                grossProfit = iTransaction.TheTransaction.OpenDirection.Equals("Buy") ? Math.Round(((soldAvg - boughtAvg) / (decimal)iSymbol.ChangeUnit) * (decimal)iSymbol.UnitValue * (decimal)soldQty, 4) :
                    Math.Round(((boughtAvg - soldAvg) / (decimal)iSymbol.ChangeUnit) * (decimal)iSymbol.UnitValue * (decimal)soldQty, 4);
                // Net profit subtracts all fees. While nothing is closed, grossProfit and
                // netProfit stay 0 even though totalFees already counts the opening fees.
                netProfit = grossProfit - totalFees;

            }
            // The quantities are doubles, so they count as balanced within 1e-8 rather than by
            // exact equality. A balanced trade takes its close date from the last order, gets its
            // holding time and is set to state 2.
            if (Math.Abs(soldQty - boughtQty) < 1e-8)
            {
                iTransaction.TheTransaction.CloseDate = query.Last().DateTime;
                iTransaction.HoldingTime = (TimeSpan)(iTransaction.TheTransaction.CloseDate - iTransaction.TheTransaction.OpenDate);
                iTransaction.TheTransaction.StateId = 2;
            }

            iTransaction.TheTransaction.GrossProfit = grossProfit;
            iTransaction.TheTransaction.NetProfit = netProfit;
            iTransaction.TheTransaction.Fee = totalFees;
            RaisePropertyChanged(TradeOrderListPropertyName);
            RaisePropertyChanged(TransactionListPropertyName);
            RaisePropertyChanged(SelectTransactionPropertyName);
        }
        #endregion

        /// <summary>
        /// 重置3面板的显示情况
        /// </summary>
        public void ResetPanels()
        {
            // Brings back the calendar view and closes both editing panels.
            JournalListGridVisibility = System.Windows.Visibility.Collapsed;
            JournalListPanelVisibility = System.Windows.Visibility.Collapsed;

            JournalCalendarListGridVisibility = System.Windows.Visibility.Visible;
            JournalCalendarPanelVisibility = System.Windows.Visibility.Visible;

            EditPanelVisibility = Visibility.Collapsed;
            AdjustMoneyPanelVisibility = Visibility.Collapsed;
        }
        #region 三种月份天数解决方法
        /// <summary>
        /// Returns the number of days in the date's month, with February taking 29 days in leap
        /// years. The default branch is never reached, because Month is always between 1 and 12.
        /// </summary>
        private int DaysOfMonth(DateTime dateTime)
        {
            int year = dateTime.Year;
            int month = dateTime.Month;
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return 31;
                case 2:
                    return DateTime.IsLeapYear(year) ? 29 : 28;
                case 4:
                case 6:
                case 9:
                case 11:
                    return 30;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Returns the weekday of the month's 1st as a number from 0 for Sunday to 6 for Saturday.
        /// A month whose 1st falls on a Wednesday gives 3.
        /// </summary>
        private int PreDays(DateTime dateTime)
        {
            int year = dateTime.Year;
            int month = dateTime.Month;
            DateTime tempDate = new DateTime(year, month, 1);
            switch (tempDate.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 0;
            }
        }
        #endregion



        /// <summary>
        /// Hides every open application window, including the one showing this view, so the capture
        /// doesn't include them.
        /// </summary>
        private void WinMin()
        {
            foreach (Window obj in Application.Current.Windows)
            {
                obj.Hide();
            }
        }

        /// <summary>
        /// Shows every application window again after a capture ends or is cancelled.
        /// </summary>
        private void WinMax()
        {
            foreach (Window obj in Application.Current.Windows)
            {
                obj.Show();
            }
        }

        #region ScreenCaptrue/MarkerViewModel Events

        private void onScreenCaputreCancelled(object sender, EventArgs e)
        {
            WinMax();
        }

        private void onScreenCaputred(object sender, ScreenCaputredEventArgs e)
        {
            // The windows come back first, then the captured bitmap opens in a new marker editor
            // whose finish event links the result to the trade.
            WinMax();
            VisMarkerView markerView = new VisMarkerView();
            markerView.MarkerFinished += new EventHandler<MarkerFinishEventArgs>(visMarkerView_MarkerFinished);
            markerView.EditImage(e.Bmp);
            markerView.Show();
        }

        void visMarkerView_MarkerFinished(object sender, MarkerFinishEventArgs e)
        {
            // A detached image is new, from a capture or an import. It is added to the context and
            // linked to the selected trade, which must be non-null here, and both are stored with
            // the next SaveChanges. An image already stored only refreshes the strip.
            if (e.TpImage.EntityState == EntityState.Detached)
            {
                journalEntities.TPImage.AddObject(e.TpImage);
                ImageLink imageLink;
                imageLink = new ImageLink { Image = e.TpImage };
                SelectTransaction.TheTransaction.ImageLink.Add(imageLink);
            }
            RaisePropertyChanged(TradeImageListPropertyName);
        }

        #endregion

    }
}
