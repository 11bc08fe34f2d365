/*
 * Backs an analysis screen that turns journal trade records into eleven chart views. Each view has
 * its own date range, a data builder and, for some, summary texts. One Entity Framework context
 * serves every query; it is opened in the constructor and disposed in Cleanup. Selecting a chart
 * through ChartSelectedCommand reloads the trade, order and strategy sets from the store,
 * collapses the visible chart, shows the chosen one and raises its data property. The bound view
 * then reads that data getter, which runs the queries again and, as a side effect, updates the
 * chart's summary properties. The RefreshChartNNN commands repeat only that last step, so an
 * edited date range takes effect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using C1.WPF;
using C1.WPF.C1Chart;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using TraderPad.Model;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// Derives from MvvmLight's ViewModelBase for RaisePropertyChanged and RaisePropertyChanging.
    /// Each chart has a FromDate/ToDate pair that only notifies and a data getter that queries and
    /// rebuilds on every read. Charts 1 to 5 and 7 also have summary or axis properties, which the
    /// builder assigns while it runs.
    /// </summary>
    public class AnalyzeViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds one Visibility per ShowChartNNN property, by position: index 0 backs ShowChart001
        /// and index 12 backs ShowChart013. The constructor fills it with 13 Collapsed entries
        /// before anything reads it, because every ShowChart getter indexes straight into this
        /// list.
        /// </summary>
        private List<Visibility> _chartVisibility;

        /// <summary>
        /// Bound with an int parameter. ChartSelect maps 0 to the first chart through 10 to the
        /// eleventh; any other value only reloads the context from the store.
        /// </summary>
        public RelayCommand<int> ChartSelectedCommand { get; private set; }

        /// <summary>
        /// Each RefreshChartNNN command only re-raises the matching data property name, so the
        /// bound view re-reads the getter and the chart is rebuilt with the current date range.
        /// Unlike ChartSelect, it does not refresh the context's tracked rows from the store.
        /// </summary>
        public RelayCommand RefreshChart001 { get; private set; }
        public RelayCommand RefreshChart002 { get; private set; }
        public RelayCommand RefreshChart003 { get; private set; }
        public RelayCommand RefreshChart004 { get; private set; }
        public RelayCommand RefreshChart005 { get; private set; }
        public RelayCommand RefreshChart006 { get; private set; }
        public RelayCommand RefreshChart007 { get; private set; }
        public RelayCommand RefreshChart008 { get; private set; }
        public RelayCommand RefreshChart009 { get; private set; }
        public RelayCommand RefreshChart010 { get; private set; }
        public RelayCommand RefreshChart011 { get; private set; }

        #region Properties

        /// <summary>
        /// The setter raises a change only when the value differs. Assigning Visible right after
        /// HideAllChart therefore always notifies, because HideAllChart has just set the slot to
        /// Collapsed.
        /// </summary>
        public Visibility ShowChart001
        {
            get { return _chartVisibility[0]; }
            set
            {
                if (_chartVisibility[0] != value)
                {
                    _chartVisibility[0] = value;
                    RaisePropertyChanged(ShowChart001PropertyName);
                }
            }
        }

        public Visibility ShowChart002
        {
            get { return _chartVisibility[1]; }
            set
            {
                if (_chartVisibility[1] != value)
                {
                    _chartVisibility[1] = value;
                    RaisePropertyChanged(ShowChart002PropertyName);
                }
            }
        }

        public Visibility ShowChart003
        {
            get { return _chartVisibility[2]; }
            set
            {
                if (_chartVisibility[2] != value)
                {
                    _chartVisibility[2] = value;
                    RaisePropertyChanged(ShowChart003PropertyName);
                }
            }
        }

        public Visibility ShowChart004
        {
            get { return _chartVisibility[3]; }
            set
            {
                if (_chartVisibility[3] != value)
                {
                    _chartVisibility[3] = value;
                    RaisePropertyChanged(ShowChart004PropertyName);
                }
            }
        }

        public Visibility ShowChart005
        {
            get { return _chartVisibility[4]; }
            set
            {
                if (_chartVisibility[4] != value)
                {
                    _chartVisibility[4] = value;
                    RaisePropertyChanged(ShowChart005PropertyName);
                }
            }
        }

        public Visibility ShowChart006
        {
            get { return _chartVisibility[5]; }
            set
            {
                if (_chartVisibility[5] != value)
                {
                    _chartVisibility[5] = value;
                    RaisePropertyChanged(ShowChart006PropertyName);
                }
            }
        }

        public Visibility ShowChart007
        {
            get { return _chartVisibility[6]; }
            set
            {
                if (_chartVisibility[6] != value)
                {
                    _chartVisibility[6] = value;
                    RaisePropertyChanged(ShowChart007PropertyName);
                }
            }
        }

        public Visibility ShowChart008
        {
            get { return _chartVisibility[7]; }
            set
            {
                if (_chartVisibility[7] != value)
                {
                    _chartVisibility[7] = value;
                    RaisePropertyChanged(ShowChart008PropertyName);
                }
            }
        }

        public Visibility ShowChart009
        {
            get { return _chartVisibility[8]; }
            set
            {
                if (_chartVisibility[8] != value)
                {
                    _chartVisibility[8] = value;
                    RaisePropertyChanged(ShowChart009PropertyName);
                }
            }
        }

        public Visibility ShowChart010
        {
            get { return _chartVisibility[9]; }
            set
            {
                if (_chartVisibility[9] != value)
                {
                    _chartVisibility[9] = value;
                    RaisePropertyChanged(ShowChart010PropertyName);
                }
            }
        }

        /// <summary>
        /// Reads and writes index ChartCount, which is 10, so this is the eleventh slot and the
        /// last one that HideAllChart resets.
        /// </summary>
        public Visibility ShowChart011
        {
            get { return _chartVisibility[ChartCount]; }
            set
            {
                if (_chartVisibility[ChartCount] != value)
                {
                    _chartVisibility[ChartCount] = value;
                    RaisePropertyChanged(ShowChart011PropertyName);
                }
            }
        }

        /// <summary>
        /// Slots 11 and 12 start Collapsed from the constructor. HideAllChart's loop stops at index
        /// 10 and ChartSelect never sets these two, so they change only when set from outside this
        /// class.
        /// </summary>
        public Visibility ShowChart012
        {
            get { return _chartVisibility[11]; }
            set
            {
                if (_chartVisibility[11] != value)
                {
                    _chartVisibility[11] = value;
                    RaisePropertyChanged(ShowChart012PropertyName);
                }
            }
        }

        public Visibility ShowChart013
        {
            get { return _chartVisibility[12]; }
            set
            {
                if (_chartVisibility[12] != value)
                {
                    _chartVisibility[12] = value;
                    RaisePropertyChanged(ShowChart013PropertyName);
                }
            }
        }

        #endregion

        #region Chart 001 - 淨值與獲利統計

        /// <summary>
        /// Used both as an index and as a loop bound. HideAllChart walks 0 through ChartCount
        /// inclusive (11 slots), ShowChart011 uses it as its index, and CreateChart010Data uses it
        /// as the cap on collected streaks. Changing it therefore affects all three.
        /// </summary>
        private const int ChartCount = 10;

        /// <summary>
        /// Property name strings passed to RaisePropertyChanged. HideAllChart builds the same names
        /// from "ShowChart" plus a three-digit number, so the two spellings have to stay in step.
        /// </summary>
        public const string ShowChart001PropertyName = "ShowChart001";
        public const string ShowChart002PropertyName = "ShowChart002";
        public const string ShowChart003PropertyName = "ShowChart003";
        public const string ShowChart004PropertyName = "ShowChart004";
        public const string ShowChart005PropertyName = "ShowChart005";
        public const string ShowChart006PropertyName = "ShowChart006";
        public const string ShowChart007PropertyName = "ShowChart007";
        public const string ShowChart008PropertyName = "ShowChart008";
        public const string ShowChart009PropertyName = "ShowChart009";
        public const string ShowChart010PropertyName = "ShowChart010";
        public const string ShowChart011PropertyName = "ShowChart011";
        public const string ShowChart012PropertyName = "ShowChart012";
        public const string ShowChart013PropertyName = "ShowChart013";

        /// <summary>
        /// The single EF context behind every query in the class. It is created from
        /// App.CurrentNotebookConnString in the constructor, refreshed from the store in
        /// ChartSelect and disposed in Cleanup; after that, no data getter can run.
        /// </summary>
        private JournalEntities journalEntities;

        public const string Chart001FromDatePropertyName = "Chart001FromDate";
        public const string Chart001ToDatePropertyName = "Chart001ToDate";
        public const string Chart001DataPropertyName = "Chart001Data";
        public const string Chart001MaxPropertyName = "Chart001Max";
        public const string Chart001MinPropertyName = "Chart001Min";
        public const string Chart001DetailAccountChangePropertyName = "Chart001DetailAccountChange";
        public const string Chart001DetailAccountChangeColorPropertyName = "Chart001DetailAccountChangeColor";
        public const string Chart001DetailAccountMinPropertyName = "Chart001DetailAccountMin";
        public const string Chart001DetailAccountMinColorPropertyName = "Chart001DetailAccountMinColor";
        public const string Chart001DetailAccountMaxPropertyName = "Chart001DetailAccountMax";
        public const string Chart001DetailAccountMaxColorPropertyName = "Chart001DetailAccountMaxColor";
        /// <summary>
        /// Date bounds for chart 1, both inclusive in the queries. They hold DateTime's default
        /// value until something assigns them.
        /// </summary>
        private DateTime _chart001FromDate;
        private DateTime _chart001ToDate;
        /// <summary>
        /// Setting a date only raises this property's own notification. The chart is rebuilt only
        /// when RefreshChart001 or ChartSelect raises Chart001Data.
        /// </summary>
        public DateTime Chart001FromDate
        {
            get
            {
                return _chart001FromDate;
            }

            set
            {
                // Returns before notifying when the ticks match. A value on the same date but at
                // another time of day counts as a change and moves the inclusive range bound.
                if (_chart001FromDate.Equals(value))
                {
                    return;
                }

                _chart001FromDate = value;
                RaisePropertyChanged(Chart001FromDatePropertyName);
            }
        }
        /// <summary>
        /// Uses == where the FromDate setter uses Equals. For DateTime both compare ticks only, not
        /// Kind, so a Local and a Utc value with the same ticks count as equal.
        /// </summary>
        public DateTime Chart001ToDate
        {
            get { return _chart001ToDate; }
            set
            {
                if (_chart001ToDate == value)
                    return;

                _chart001ToDate = value;
                RaisePropertyChanged(Chart001ToDatePropertyName);
            }
        }

        private BindingList<Chart001DataItem> _chart001Data;
        /// <summary>
        /// No caching: each read runs CreateChart001Data, which queries the database and also
        /// rewrites Chart001Max, Chart001Min and the detail strings. A binding that reads it twice
        /// does all the work twice.
        /// </summary>
        public BindingList<Chart001DataItem> Chart001Data { get { return CreateChart001Data(); } }
        /// <summary>
        /// Builds an equity curve over trades numbered in open order. The starting equity is the
        /// summed NetProfit of all trades opened before Chart001FromDate, and each trade in range
        /// adds its NetProfit and yields one point. Example: 100 earned before the range, then
        /// trades of +20, −50 and +30, give points (1,120), (2,70) and (3,100).
        /// </summary>
        private BindingList<Chart001DataItem> CreateChart001Data()
        {
            var result = new BindingList<Chart001DataItem>();
            // change, max and min stay 0 when the range holds no trades, and the detail strings
            // are then formatted from these zeros.
            decimal firstAccountValue = 0, change = 0, minAccountValue = 0, maxAccountValue = 0, accountValue;


            #region 決定初始權益值

            //取得起算時間點之前的累積損益
            var filterQuery = from t in journalEntities.Transaction
                where t.OpenDate < Chart001FromDate
                select t;
            // The sum runs only when at least one earlier trade exists; with none, the start is 0.
            // Checking Any first keeps the store-side Sum of a non-nullable decimal from running
            // over no rows, which LINQ to Entities cannot turn into a value.
            if (filterQuery.Any())
            {
                var lastQuery = from t in journalEntities.Transaction
                    where t.OpenDate < Chart001FromDate
                    select t;
                // Sum adds the NetProfit of every trade opened strictly before Chart001FromDate. A
                // trade opened exactly at FromDate belongs to the range instead.
                firstAccountValue = lastQuery.Sum(t => t.NetProfit);
            }
            else
            {
                firstAccountValue = 0;
            }
            accountValue = firstAccountValue;

            #endregion

            #region 設定淨值變化表

            // The range is inclusive at both ends. A ToDate at midnight therefore leaves out
            // trades opened later that same day.
            var query = from t in journalEntities.Transaction
                where t.OpenDate >= Chart001FromDate && t.OpenDate <= Chart001ToDate
                select t;
                // Wrapping the ordered query in an ObservableCollection runs it once and keeps the
                // rows in memory, so Count and the indexer below do not go back to the database.
                var sortedHistoryQuery = new ObservableCollection<Transaction>(query.OrderBy(t => t.OpenDate));

            var count = sortedHistoryQuery.Count;
            for (var i = 0; i < count; i++)
            {
                // accountValue carries on from the pre-range sum, so each point is cumulative
                // equity, not the result of that single trade.
                accountValue += sortedHistoryQuery[i].NetProfit;
                // TradeNumber is 1-based (i + 1), so the first in-range trade plots at x = 1.
                result.Add(new Chart001DataItem
                {
                    TradeNumber = i + 1,
                    AccountValue = accountValue,
                });
                //決定changevalue、最大權益數、最小權益數
                if (i == 0)
                {
                    // From here on, firstAccountValue is the equity after the first in-range
                    // trade, not the pre-range total. change and the percentages below are
                    // measured from that point. In the example, first becomes 120, and max and min
                    // both start at 120.
                    firstAccountValue = accountValue;
                    maxAccountValue = accountValue;
                    minAccountValue = accountValue;
                }
                // change is set only on the last iteration: 100 − 120 = −20 in the example. A
                // single trade gives change 0, because the first and last points are the same.
                if (i == count - 1)
                {
                    change = accountValue - firstAccountValue;
                }
                // Running extremes over all points. In the example, max stays 120 and min drops to
                // 70.
                if (maxAccountValue < accountValue)
                {
                    maxAccountValue = accountValue;
                }
                if (minAccountValue > accountValue)
                {
                    minAccountValue = accountValue;
                }
            }

            #endregion
            
            // The axis bounds are updated only when there is at least one point; an empty range
            // keeps the previous bounds. Max is scaled by 1.1 and min by 0.9 as padding, so 120
            // becomes 132 and 70 becomes 63.
            if (result.Count != 0)
            {
                // Writes the backing fields directly because Chart001Max and Chart001Min have no
                // setters. That is why the change events are raised by hand just after.
                _chart001Max =
                    result.Select(t => t.AccountValue).Max() * (decimal)1.1;
                _chart001Min =
                    result.Select(t => t.AccountValue).Min() * (decimal)0.9;
                RaisePropertyChanged(Chart001MaxPropertyName);
                RaisePropertyChanged(Chart001MinPropertyName);
            }

            #region 帳戶變動明細

            // The ratios divide by firstAccountValue only when it is non-zero. Otherwise the three
            // texts show "∞" in place of a percentage, and the three color properties keep
            // whatever they held before.
            if (firstAccountValue != 0)
            {
                // C2 and P2 follow the current culture. Example: change −20 over a first value of
                // 120 gives a ratio of −0.1667, which P2 shows as about −16.67%.
                Chart001DetailAccountChange = "淨值變化：" + string.Format("{0:C2}", change) +
                    "  ，報酬率：" + string.Format("{0:P2}", change / firstAccountValue);
                Chart001DetailAccountMax = "最大淨值：" + string.Format("{0:C2}", maxAccountValue) +
                    "  ，期間漲幅：" + string.Format("{0:P2}", (maxAccountValue - firstAccountValue) / firstAccountValue);
                Chart001DetailAccountMin = "最小淨值：" + string.Format("{0:C2}", minAccountValue) +
                    "  ，期間跌幅：" + string.Format("{0:P2}", (minAccountValue - firstAccountValue) / firstAccountValue);
                // Color keys come from application resources: CTextMoney for a positive difference
                // and CTextRed for a negative one. A difference of exactly zero sets neither,
                // leaving the earlier color in place. Both keys must exist, since ToString is
                // called on the lookup result.
                if (change > 0)
                    Chart001DetailAccountChangeColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (change < 0)
                    Chart001DetailAccountChangeColor = Application.Current.TryFindResource("CTextRed").ToString();
                // The max and min colors compare against the same first point. In the example, max
                // − first = 0, so the max color is left unchanged, while min − first = −50 selects
                // CTextRed.
                if (maxAccountValue - firstAccountValue > 0)
                    Chart001DetailAccountMaxColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (maxAccountValue - firstAccountValue < 0)
                    Chart001DetailAccountMaxColor = Application.Current.TryFindResource("CTextRed").ToString();
                if (minAccountValue - firstAccountValue > 0)
                    Chart001DetailAccountMinColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (minAccountValue - firstAccountValue < 0)
                    Chart001DetailAccountMinColor = Application.Current.TryFindResource("CTextRed").ToString();
            }
            else
            {
                // Taken whenever firstAccountValue is zero: for instance with no trades before or
                // inside the range, or when the first in-range trade brings equity to exactly
                // zero. The amounts are still formatted; only the ratios become "∞".
                Chart001DetailAccountChange = "淨值變化：" + string.Format("{0:C2}", change) +
                    "  ，報酬率：" + string.Format("∞");
                Chart001DetailAccountMax = "最大淨值：" + string.Format("{0:C2}", maxAccountValue) +
                    "  ，期間漲幅：" + string.Format("∞");
                Chart001DetailAccountMin = "最小淨值：" + string.Format("{0:C2}", minAccountValue) +
                    "  ，期間跌幅：" + string.Format("∞");
            }
            #endregion

            return result;
        }

        private decimal _chart001Max;
        /// <summary>
        /// Read-only axis bound, filled only by CreateChart001Data. Reading it before the data
        /// getter has run gives 0.
        /// </summary>
        public decimal Chart001Max
        {
            get
            {
                return _chart001Max;
            }
        }

        private decimal _chart001Min;
        /// <summary>
        /// Lower axis bound, 0.9 times the lowest point. Like Chart001Max, it changes only inside
        /// CreateChart001Data and keeps its last value when the range is empty.
        /// </summary>
        public decimal Chart001Min
        {
            get
            {
                return _chart001Min;
            }
        }

        private string _chart001DetailAccountChange;
        /// <summary>
        /// Summary text for net change and return ratio. The setter does nothing when the string is
        /// unchanged.
        /// </summary>
        public string Chart001DetailAccountChange
        {
            get
            {
                return _chart001DetailAccountChange;
            }

            set
            {
                if (_chart001DetailAccountChange == value)
                {
                    return;
                }
                // PropertyChanging is raised while the old text is still stored, and
                // PropertyChanged after the new one is in place. Listeners to the first event can
                // still read the previous value.
                RaisePropertyChanging(Chart001DetailAccountChangePropertyName);
                _chart001DetailAccountChange = value;
                RaisePropertyChanged(Chart001DetailAccountChangePropertyName);
            }
        }

        private string _chart001DetailAccountChangeColor;
        /// <summary>
        /// Holds the ToString of the resource found under CTextMoney or CTextRed, not the resource
        /// object itself, so the view receives that string.
        /// </summary>
        public string Chart001DetailAccountChangeColor
        {
            get
            {
                return _chart001DetailAccountChangeColor;
            }

            set
            {
                if (_chart001DetailAccountChangeColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart001DetailAccountChangeColorPropertyName);
                _chart001DetailAccountChangeColor = value;
                RaisePropertyChanged(Chart001DetailAccountChangeColorPropertyName);
            }
        }

        private string _chart001DetailAccountMin;
        /// <summary>
        /// Text of the lowest equity and its drop from the first point. In the example it shows 70
        /// in currency format and −41.67%, from (70 − 120) / 120.
        /// </summary>
        public string Chart001DetailAccountMin
        {
            get
            {
                return _chart001DetailAccountMin;
            }

            set
            {
                if (_chart001DetailAccountMin == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart001DetailAccountMinPropertyName);
                _chart001DetailAccountMin = value;
                RaisePropertyChanged(Chart001DetailAccountMinPropertyName);
            }
        }

        private string _chart001DetailAccountMinColor;
        public string Chart001DetailAccountMinColor
        {
            get
            {
                return _chart001DetailAccountMinColor;
            }

            set
            {
                if (_chart001DetailAccountMinColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart001DetailAccountMinColorPropertyName);
                _chart001DetailAccountMinColor = value;
                RaisePropertyChanged(Chart001DetailAccountMinColorPropertyName);
            }
        }

        private string _chart001DetailAccountMax;
        /// <summary>
        /// Text of the highest equity and its rise from the first point. In the example it shows
        /// 120 and 0.00%.
        /// </summary>
        public string Chart001DetailAccountMax
        {
            get
            {
                return _chart001DetailAccountMax;
            }

            set
            {
                if (_chart001DetailAccountMax == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart001DetailAccountMaxPropertyName);
                _chart001DetailAccountMax = value;
                RaisePropertyChanged(Chart001DetailAccountMaxPropertyName);
            }
        }

        private string _chart001DetailAccountMaxColor;
        public string Chart001DetailAccountMaxColor
        {
            get
            {
                return _chart001DetailAccountMaxColor;
            }

            set
            {
                if (_chart001DetailAccountMaxColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart001DetailAccountMaxColorPropertyName);
                _chart001DetailAccountMaxColor = value;
                RaisePropertyChanged(Chart001DetailAccountMaxColorPropertyName);
            }
        }
        #endregion

        #region Chart002
        public const string Chart002FromDatePropertyName = "Chart002FromDate";
        public const string Chart002ToDatePropertyName = "Chart002ToDate";
        public const string Chart002DataPropertyName = "Chart002Data";
        public const string Chart002MaxPropertyName = "Chart002Max";
        public const string Chart002MinPropertyName = "Chart002Min";
        public const string Chart002DetailAccountChangePropertyName = "Chart002DetailAccountChange";
        public const string Chart002DetailAccountChangeColorPropertyName = "Chart002DetailAccountChangeColor";
        public const string Chart002DetailAccountMinPropertyName = "Chart002DetailAccountMin";
        public const string Chart002DetailAccountMinColorPropertyName = "Chart002DetailAccountMinColor";
        public const string Chart002DetailAccountMaxPropertyName = "Chart002DetailAccountMax";
        public const string Chart002DetailAccountMaxColorPropertyName = "Chart002DetailAccountMaxColor";
        private DateTime _chart002FromDate;
        private DateTime _chart002ToDate;
        /// <summary>
        /// Same rules as chart 1: both bounds are inclusive, and setting them only notifies.
        /// RefreshChart002 or selecting chart 2 rebuilds the chart.
        /// </summary>
        public DateTime Chart002FromDate
        {
            get
            {
                return _chart002FromDate;
            }

            set
            {
                if (_chart002FromDate.Equals(value))
                {
                    return;
                }

                _chart002FromDate = value;
                RaisePropertyChanged(Chart002FromDatePropertyName);
            }
        }
        public DateTime Chart002ToDate
        {
            get { return _chart002ToDate; }
            set
            {
                if (_chart002ToDate == value)
                    return;

                _chart002ToDate = value;
                RaisePropertyChanged(Chart002ToDatePropertyName);
            }
        }

        /// <summary>
        /// Rebuilt from the database on every read, with the side effect of setting Chart002Max,
        /// Chart002Min and the detail strings.
        /// </summary>
        public BindingList<Chart002DataItem> Chart002Data { get { return CreateChart002Data(); } }

        /// <summary>
        /// Builds a daily equity curve. Trades are grouped by the calendar day of OpenDate, and one
        /// point per day carries the cumulative equity after that day's trades. Example with
        /// nothing before the range: day 1 has +10 at 10:00 and +5 at 14:00, and day 2 has −8 at
        /// 09:00. The points are (day 1, 15) and (day 2, 7).
        /// </summary>
        private BindingList<Chart002DataItem> CreateChart002Data()
        {
            var result = new BindingList<Chart002DataItem>();
            decimal firstAccountValue = 0, change = 0, minAccountValue = 0, maxAccountValue = 0, accountValue;



            #region 決定初始權益值

            //取得起算時間點之前的累積損益
            var lastQuery = from t in journalEntities.Transaction
                where t.OpenDate >= Chart002FromDate && t.OpenDate <= Chart002ToDate
                select t;
            // The in-range rows are loaded and sorted before the starting equity is computed. The
            // two queries do not depend on each other.
            var sortedQuery = new ObservableCollection<Transaction>(lastQuery.OrderBy(t => t.OpenDate));

            // The starting equity is the NetProfit sum of trades opened strictly before
            // Chart002FromDate, or 0 when there are none. Any keeps the store-side Sum away from
            // an empty set.
            if (journalEntities.Transaction.Any(t => t.OpenDate < Chart002FromDate))
            {
                var query = from t in journalEntities.Transaction
                            where t.OpenDate < Chart002FromDate
                            select t;
                firstAccountValue = query.Sum(t => t.NetProfit);
            }
            else
            {
                firstAccountValue = 0;
            }
            accountValue = firstAccountValue;

            #endregion

            #region 設定淨值變化表

            // day holds midnight of the day being accumulated; MinValue is only a placeholder
            // until the first trade sets it. count is 1-based so that it equals sortedQuery.Count
            // on the last trade.
            var day = DateTime.MinValue;
            var isFirst = true;
            var count = 1;
            foreach (var t in sortedQuery)
            {
                // Runs on the first trade only. day becomes that trade's date at midnight, and
                // firstAccountValue becomes the starting equity plus this trade; that sum is the
                // base for change and the seed for max and min. In the example, first becomes 10
                // and max = min = 10. accountValue is still the pre-range total here and gets this
                // trade added in the branch below.
                if (isFirst)
                {
                    day = new DateTime(t.OpenDate.Year, t.OpenDate.Month, t.OpenDate.Day);
                    isFirst = false;
                    firstAccountValue += t.NetProfit;
                    maxAccountValue = firstAccountValue;
                    minAccountValue = firstAccountValue;
                }

                // Both bounds are strict. A later trade on the current day adds to the running
                // total without emitting a point. In the example, the 10:00 and 14:00 trades on
                // day 1 both land here, taking accountValue from 0 to 10 to 15.
                if (t.OpenDate > day && t.OpenDate < day.AddDays(1))
                {
                    accountValue += t.NetProfit;
                }
                else
                {
                    // A trade on a later day first closes the previous day: the point gets the old
                    // day and the equity before this trade. Then the total moves on and day
                    // switches to the new date. In the example, the day 2 trade emits (day 1, 15)
                    // and then accountValue becomes 7.
                    result.Add(new Chart002DataItem { TradeDate = day, AccountValue = accountValue });
                    accountValue += t.NetProfit;
                    day = new DateTime(t.OpenDate.Year, t.OpenDate.Month, t.OpenDate.Day);
                }

                // After the last trade, the still-open day is emitted as well, and change is taken
                // against the first-trade base: 7 − 10 = −3 in the example.
                if (count == sortedQuery.Count)
                {
                    result.Add(new Chart002DataItem { TradeDate = day, AccountValue = accountValue });
                    change = accountValue - firstAccountValue;
                }
                count++;
                // Extremes are tracked per trade, not per emitted point. An intraday high that is
                // later reduced on the same day still counts. In the example, max reaches 15 and
                // min 7.
                if (maxAccountValue < accountValue)
                {
                    maxAccountValue = accountValue;
                }
                if (minAccountValue > accountValue)
                {
                    minAccountValue = accountValue;
                }
            }
            #endregion


            // Uses the Chart002Max and Chart002Min setters, which notify only on a real change. As
            // in chart 1, the bounds are padded by 1.1 and 0.9 and left as they were when no point
            // was produced.
            if (result.Count != 0)
            {
                Chart002Max =
                    result.Select(t => t.AccountValue).Max() * (decimal)1.1;
                Chart002Min =
                    result.Select(t => t.AccountValue).Min() * (decimal)0.9;
            }


            #region 帳戶變動明細

            // Same report as chart 1, measured against the first-trade base. In the example, −3 /
            // 10 gives −30.00%. The max line shows +50.00% from (15 − 10) / 10, and the min line
            // shows −30.00%.
            if (firstAccountValue != 0)
            {
                Chart002DetailAccountChange = "淨值變化：" + string.Format("{0:C2}", change) +
                    "  ，報酬率：" + string.Format("{0:P2}", change / firstAccountValue);
                Chart002DetailAccountMax = "最大淨值：" + string.Format("{0:C2}", maxAccountValue) +
                    "  ，期間漲幅：" + string.Format("{0:P2}", (maxAccountValue - firstAccountValue) / firstAccountValue);
                Chart002DetailAccountMin = "最小淨值：" + string.Format("{0:C2}", minAccountValue) +
                    "  ，期間跌幅：" + string.Format("{0:P2}", (minAccountValue - firstAccountValue) / firstAccountValue);
                if (change > 0)
                    Chart002DetailAccountChangeColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (change < 0)
                    Chart002DetailAccountChangeColor = Application.Current.TryFindResource("CTextRed").ToString();
                if (maxAccountValue - firstAccountValue > 0)
                    Chart002DetailAccountMaxColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (maxAccountValue - firstAccountValue < 0)
                    Chart002DetailAccountMaxColor = Application.Current.TryFindResource("CTextRed").ToString();
                if (minAccountValue - firstAccountValue > 0)
                    Chart002DetailAccountMinColor = Application.Current.TryFindResource("CTextMoney").ToString();
                if (minAccountValue - firstAccountValue < 0)
                    Chart002DetailAccountMinColor = Application.Current.TryFindResource("CTextRed").ToString();
            }
            else
            {
                // A zero base, including an empty range with nothing before it, gives "∞" for the
                // three ratios and leaves the three colors untouched.
                Chart002DetailAccountChange = "淨值變化：" + string.Format("{0:C2}", change) +
                    "  ，報酬率：" + string.Format("∞");
                Chart002DetailAccountMax = "最大淨值：" + string.Format("{0:C2}", maxAccountValue) +
                    "  ，期間漲幅：" + string.Format("∞");
                Chart002DetailAccountMin = "最小淨值：" + string.Format("{0:C2}", minAccountValue) +
                    "  ，期間跌幅：" + string.Format("∞");
            }
            #endregion


            return result;
        }

        private decimal _chart002Max;
        /// <summary>
        /// Upper axis bound for chart 2. Unlike chart 1's, it has a setter, so CreateChart002Data
        /// assigns it and the change events come from the setter.
        /// </summary>
        public decimal Chart002Max
        {
            get
            {
                return _chart002Max;
            }
            set
            {
                if (_chart002Max == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart002MaxPropertyName);
                _chart002Max = value;
                RaisePropertyChanged(Chart002MaxPropertyName);
            }
        }

        private decimal _chart002Min;
        /// <summary>
        /// Lower bound for chart 2, 0.9 times the lowest daily point. An empty range leaves it
        /// unchanged.
        /// </summary>
        public decimal Chart002Min
        {
            get
            {
                return _chart002Min;
            }

            set
            {
                if (_chart002Min == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart002MinPropertyName);
                _chart002Min = value;
                RaisePropertyChanged(Chart002MinPropertyName);
            }
        }

        private string _chart002DetailAccountChange;
        public string Chart002DetailAccountChange
        {
            get
            {
                return _chart002DetailAccountChange;
            }

            set
            {
                if (_chart002DetailAccountChange == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountChangePropertyName);
                _chart002DetailAccountChange = value;
                RaisePropertyChanged(Chart002DetailAccountChangePropertyName);
            }
        }

        private string _chart002DetailAccountChangeColor;
        public string Chart002DetailAccountChangeColor
        {
            get
            {
                return _chart002DetailAccountChangeColor;
            }

            set
            {
                if (_chart002DetailAccountChangeColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountChangeColorPropertyName);
                _chart002DetailAccountChangeColor = value;
                RaisePropertyChanged(Chart002DetailAccountChangeColorPropertyName);
            }
        }

        private string _chart002DetailAccountMin;
        public string Chart002DetailAccountMin
        {
            get
            {
                return _chart002DetailAccountMin;
            }

            set
            {
                if (_chart002DetailAccountMin == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountMinPropertyName);
                _chart002DetailAccountMin = value;
                RaisePropertyChanged(Chart002DetailAccountMinPropertyName);
            }
        }

        private string _chart002DetailAccountMinColor;
        public string Chart002DetailAccountMinColor
        {
            get
            {
                return _chart002DetailAccountMinColor;
            }

            set
            {
                if (_chart002DetailAccountMinColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountMinColorPropertyName);
                _chart002DetailAccountMinColor = value;
                RaisePropertyChanged(Chart002DetailAccountMinColorPropertyName);
            }
        }

        private string _chart002DetailAccountMax;
        public string Chart002DetailAccountMax
        {
            get
            {
                return _chart002DetailAccountMax;
            }

            set
            {
                if (_chart002DetailAccountMax == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountMaxPropertyName);
                _chart002DetailAccountMax = value;
                RaisePropertyChanged(Chart002DetailAccountMaxPropertyName);
            }
        }

        private string _chart002DetailAccountMaxColor;
        public string Chart002DetailAccountMaxColor
        {
            get
            {
                return _chart002DetailAccountMaxColor;
            }

            set
            {
                if (_chart002DetailAccountMaxColor == value)
                {
                    return;
                }
                RaisePropertyChanging(Chart002DetailAccountMaxColorPropertyName);
                _chart002DetailAccountMaxColor = value;
                RaisePropertyChanged(Chart002DetailAccountMaxColorPropertyName);
            }
        }

        #endregion

        #region Chart003
        public const string Chart003FromDatePropertyName = "Chart003FromDate";
        public const string Chart003ToDatePropertyName = "Chart003ToDate";
        public const string Chart003DataPropertyName = "Chart003Data";
        public const string Chart003MaxRRPropertyName = "Chart003MaxRR";
        public const string Chart003MaxRRColorPropertyName = "Chart003MaxRRColor";
        public const string Chart003MinRRPropertyName = "Chart003MinRR";
        public const string Chart003MinRRColorPropertyName = "Chart003MinRRColor";
        public const string Chart003AvgRRPropertyName = "Chart003AvgRR";
        public const string Chart003AvgRRColorPropertyName = "Chart003AvgRRColor";
        private DateTime _chart003FromDate;
        private DateTime _chart003ToDate;
        public DateTime Chart003FromDate
        {
            get
            {
                return _chart003FromDate;
            }

            set
            {
                if (_chart003FromDate.Equals(value))
                {
                    return;
                }

                _chart003FromDate = value;
                RaisePropertyChanged(Chart003FromDatePropertyName);
            }
        }
        public DateTime Chart003ToDate
        {
            get { return _chart003ToDate; }
            set
            {
                if (_chart003ToDate == value)
                    return;

                _chart003ToDate = value;
                RaisePropertyChanged(Chart003ToDatePropertyName);
            }
        }

        private BindingList<Chart003DataItem> _chart003Data;
        /// <summary>
        /// Rebuilt on each read. Also rewrites the six Chart003 texts and colors for maximum,
        /// minimum and average.
        /// </summary>
        public BindingList<Chart003DataItem> Chart003Data { get { return CreateChart003Data(); } }
        /// <summary>
        /// Collects every risk-return rate recorded on the orders of type-1 transactions in range,
        /// one point per order. Reports the largest, smallest and mean rate. Example: rates 0.5,
        /// 2.0 and 1.5 give max "2.00", min "0.50" and average "1.33".
        /// </summary>
        private BindingList<Chart003DataItem> CreateChart003Data()
        {
            var result = new BindingList<Chart003DataItem>();
            // Declared as double, so the transaction count and rrCount are doubles too. rrCount
            // drives both the seeding on the first rate and the division for the average.
            double chart003MaxRR = 0, chart003MinRR = 0, chart003AvgRR = 0, count = 0, rrCount = 0;


            // Loads only transactions with TypeId 1 that have at least one order carrying a rate.
            var query = from t in journalEntities.Transaction
            where t.OpenDate >= Chart003FromDate && t.OpenDate <= Chart003ToDate
                  && t.TypeId == 1 && t.Orders.Any(o => o.RiskReturnRate != null)
            select t;
            var sortedHistoryQuery = new ObservableCollection<Transaction>(query.OrderBy(t => t.OpenDate));
            count = sortedHistoryQuery.Count;
            for (var i = 0; i < count; i++)
            {
                foreach (var order in sortedHistoryQuery[i].Orders)
                {
                    if (order.RiskReturnRate != null)
                    {
                        // TradeNumber is the 0-based position of the transaction in date order. A
                        // transaction with several rated orders therefore puts several points on
                        // the same x.
                        result.Add(new Chart003DataItem { TradeNumber = i, RRValue = (double)order.RiskReturnRate });
                        chart003AvgRR += (double)order.RiskReturnRate;
                        rrCount++;

                        // The first rate seeds both extremes. Starting from 0 instead would give a
                        // wrong max when all rates are negative and a wrong min when all are
                        // positive.
                        if (rrCount == 1)
                        {
                            chart003MaxRR = (double)order.RiskReturnRate;
                            chart003MinRR = (double)order.RiskReturnRate;
                        }
                        else
                        {
                            if (chart003MaxRR < (double)order.RiskReturnRate)
                                chart003MaxRR = (double)order.RiskReturnRate;
                            if (chart003MinRR > (double)order.RiskReturnRate)
                                chart003MinRR = (double)order.RiskReturnRate;
                        }
                    }
                }
            }

            // Formatted with two decimals under the invariant culture, so the separator is always
            // a period. With no rates at all, max, min and average stay 0 and show "0.00".
            Chart003MaxRR = chart003MaxRR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            // Colors are chosen against 1: above 1 gives CTextMoney and below 1 gives CTextRed. A
            // value of exactly 1 leaves the previous color. An empty range shows red for all
            // three, since 0 is below 1.
            if (chart003MaxRR > 1)
                Chart003MaxRRColor = Application.Current.TryFindResource("CTextMoney").ToString();
            if (chart003MaxRR < 1)
                Chart003MaxRRColor = Application.Current.TryFindResource("CTextRed").ToString();
            Chart003MinRR = chart003MinRR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            if (chart003MinRR > 1)
                Chart003MinRRColor = Application.Current.TryFindResource("CTextMoney").ToString();
            if (chart003MinRR < 1)
                Chart003MinRRColor = Application.Current.TryFindResource("CTextRed").ToString();
            // the average of the rates, over the orders that have one
            if (rrCount > 0) chart003AvgRR /= rrCount;
            // In the example the average is 4.0 / 3 = 1.333…, written as "1.33".
            Chart003AvgRR = chart003AvgRR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            if (chart003AvgRR > 1)
                Chart003AvgRRColor = Application.Current.TryFindResource("CTextMoney").ToString();
            if (chart003AvgRR < 1)
                Chart003AvgRRColor = Application.Current.TryFindResource("CTextRed").ToString();

            return result;
        }

        private string _chart003MaxRR;
        /// <summary>
        /// Holds the formatted maximum rate as text. The setter skips equal strings, so recomputing
        /// the same value raises no events.
        /// </summary>
        public string Chart003MaxRR
        {
            get
            {
                return _chart003MaxRR;
            }
            set
            {
                if (_chart003MaxRR == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003MaxRRPropertyName);
                _chart003MaxRR = value;
                RaisePropertyChanged(Chart003MaxRRPropertyName);
            }
        }

        private string _chart003MaxRRColor;
        public string Chart003MaxRRColor
        {
            get
            {
                return _chart003MaxRRColor;
            }
            set
            {
                if (_chart003MaxRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003MaxRRColorPropertyName);
                _chart003MaxRRColor = value;
                RaisePropertyChanged(Chart003MaxRRColorPropertyName);
            }
        }

        private string _chart003MinRR;
        public string Chart003MinRR
        {
            get
            {
                return _chart003MinRR;
            }
            set
            {
                if (_chart003MinRR == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003MinRRPropertyName);
                _chart003MinRR = value;
                RaisePropertyChanged(Chart003MinRRPropertyName);
            }
        }

        private string _chart003MinRRColor;
        public string Chart003MinRRColor
        {
            get
            {
                return _chart003MinRRColor;
            }
            set
            {
                if (_chart003MinRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003MinRRColorPropertyName);
                _chart003MinRRColor = value;
                RaisePropertyChanged(Chart003MinRRColorPropertyName);
            }
        }

        private string _chart003AvgRR;
        /// <summary>
        /// The average is taken over rated orders, not over transactions. A transaction with three
        /// rated orders weighs three times as much as one with a single rated order.
        /// </summary>
        public string Chart003AvgRR
        {
            get
            {
                return _chart003AvgRR;
            }
            set
            {
                if (_chart003AvgRR == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003AvgRRPropertyName);
                _chart003AvgRR = value;
                RaisePropertyChanged(Chart003AvgRRPropertyName);
            }
        }

        private string _chart003AvgRRColor;
        public string Chart003AvgRRColor
        {
            get
            {
                return _chart003AvgRRColor;
            }
            set
            {
                if (_chart003AvgRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart003AvgRRColorPropertyName);
                _chart003AvgRRColor = value;
                RaisePropertyChanged(Chart003AvgRRColorPropertyName);
            }
        }

        #endregion

        #region Chart004
        public const string Chart004FromDatePropertyName = "Chart004FromDate";
        public const string Chart004ToDatePropertyName = "Chart004ToDate";
        public const string Chart004DataPropertyName = "Chart004Data";
        public const string Chart004BadRRSumPropertyName = "Chart004BadRRSum";
        public const string Chart004BadRRColorPropertyName = "Chart004BadRRColor";
        public const string Chart004GoodRRSumPropertyName = "Chart004GoodRRSum";
        public const string Chart004GoodRRColorPropertyName = "Chart004GoodRRColor";
        public const string Chart004AvgBadRRPropertyName = "Chart004AvgBadRR";
        public const string Chart004AvgBadRRColorPropertyName = "Chart004AvgBadRRColor";
        public const string Chart004AvgGoodRRPropertyName = "Chart004AvgGoodRR";
        public const string Chart004AvgGoodRRColorPropertyName = "Chart004AvgGoodRRColor";
        private DateTime _chart004FromDate;
        private DateTime _chart004ToDate;
        /// <summary>
        /// Setting this alone does not redraw. RefreshChart004 or selecting chart 4 raises
        /// Chart004Data.
        /// </summary>
        public DateTime Chart004FromDate
        {
            get
            {
                return _chart004FromDate;
            }

            set
            {
                if (_chart004FromDate.Equals(value))
                {
                    return;
                }

                _chart004FromDate = value;
                RaisePropertyChanged(Chart004FromDatePropertyName);
            }
        }
        public DateTime Chart004ToDate
        {
            get { return _chart004ToDate; }
            set
            {
                if (_chart004ToDate == value)
                    return;

                _chart004ToDate = value;
                RaisePropertyChanged(Chart004ToDatePropertyName);
            }
        }

        private ChartData _chart004Data;
        /// <summary>
        /// Rebuilt on each read. Also sets the two counts and their colors.
        /// </summary>
        public ChartData Chart004Data { get { return CreateChart004Data(); } }
        /// <summary>
        /// Produces one series for type-1 transactions in range that have a rated order. x runs
        /// 0..count−1 and y holds one rate per transaction. The counts of transactions with a rate
        /// above 1 and below 1 go to Chart004BadRRSum and Chart004GoodRRSum.
        /// </summary>
        private ChartData CreateChart004Data()
        {
            var query = from t in journalEntities.Transaction
                        where t.OpenDate >= Chart004FromDate && t.OpenDate <= Chart004ToDate
                              && t.TypeId == 1 && t.Orders.Any(o => o.RiskReturnRate != null)
                        select t;
            var sortedHistoryQuery = new ObservableCollection<Transaction>(query.OrderBy(t => t.OpenDate));

            var count = sortedHistoryQuery.Count;
            // Both arrays are sized to the transaction count, one slot per transaction. Every y
            // slot starts at 0.
            var xData = new int[count];
            var yData = new double[count];

            for (var i = 0; i < count; i++)
            {
                xData[i] = i;
                foreach (var order in sortedHistoryQuery[i].Orders)
                {
                    // When several orders carry a rate, the last one in the Orders enumeration
                    // overwrites the earlier ones. Only one rate per transaction reaches the
                    // chart.
                    if (order.RiskReturnRate != null)
                        yData[i] = (double)order.RiskReturnRate;
                }
            }

            // Only yData is sorted, ascending, while xData stays 0..n−1. After this, x is the rank
            // of the rate rather than the transaction's position. Example: rates 2.0, 0.5 and 1.5
            // plot as (0, 0.5), (1, 1.5) and (2, 2.0).
            Array.Sort(yData);

            var series = new XYDataSeries { XValuesSource = xData, ValuesSource = yData };
            var chartData = new ChartData();
            chartData.Children.Add(series);
            // Counts transactions, not orders, that have any order with a rate above 1, and stores
            // the count as a string. A transaction with orders at 0.5 and 2.0 counts both here and
            // in the below-1 count. A rate of exactly 1 counts in neither, and comparisons on a
            // null rate are false, so unrated orders never count.
            Chart004BadRRSum =
                sortedHistoryQuery.Count(t => t.Orders.Any(o => o.RiskReturnRate > 1 && o.RiskReturnRate != null)).ToString();
            // The colors are fixed: the above-1 count always shows CTextRed and the below-1 count
            // always shows CTextMoney.
            Chart004BadRRColor = Application.Current.TryFindResource("CTextRed").ToString();
            Chart004GoodRRSum =
                sortedHistoryQuery.Count(t => t.Orders.Any(o => o.RiskReturnRate < 1 && o.RiskReturnRate != null)).ToString();
            Chart004GoodRRColor = Application.Current.TryFindResource("CTextMoney").ToString();

            return chartData;
        }


        private string _chart004BadRRSum;
        public string Chart004BadRRSum
        {
            get
            {
                return _chart004BadRRSum;
            }
            set
            {
                if (_chart004BadRRSum == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004BadRRSumPropertyName);
                _chart004BadRRSum = value;
                RaisePropertyChanged(Chart004BadRRSumPropertyName);
            }
        }

        private string _chart004BadRRColor;
        public string Chart004BadRRColor
        {
            get
            {
                return _chart004BadRRColor;
            }
            set
            {
                if (_chart004BadRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004BadRRColorPropertyName);
                _chart004BadRRColor = value;
                RaisePropertyChanged(Chart004BadRRColorPropertyName);
            }
        }

        private string _chart004GoodRRSum;
        /// <summary>
        /// Count text for transactions with some rate below 1, written by CreateChart004Data as an
        /// integer string.
        /// </summary>
        public string Chart004GoodRRSum
        {
            get
            {
                return _chart004GoodRRSum;
            }
            set
            {
                if (_chart004GoodRRSum == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004GoodRRSumPropertyName);
                _chart004GoodRRSum = value;
                RaisePropertyChanged(Chart004GoodRRSumPropertyName);
            }
        }

        private string _chart004GoodRRColor;
        public string Chart004GoodRRColor
        {
            get
            {
                return _chart004GoodRRColor;
            }
            set
            {
                if (_chart004GoodRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004GoodRRColorPropertyName);
                _chart004GoodRRColor = value;
                RaisePropertyChanged(Chart004GoodRRColorPropertyName);
            }
        }

        private string _chart004AvgBadRR;
        public string Chart004AvgBadRR
        {
            get
            {
                return _chart004AvgBadRR;
            }
            set
            {
                if (_chart004AvgBadRR == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004AvgBadRRPropertyName);
                _chart004AvgBadRR = value;
                RaisePropertyChanged(Chart004AvgBadRRPropertyName);
            }
        }

        private string _chart004AvgBadRRColor;
        public string Chart004AvgBadRRColor
        {
            get
            {
                return _chart004AvgBadRRColor;
            }
            set
            {
                if (_chart004AvgBadRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004AvgBadRRColorPropertyName);
                _chart004AvgBadRRColor = value;
                RaisePropertyChanged(Chart004AvgBadRRColorPropertyName);
            }
        }

        private string _chart004AvgGoodRR;
        public string Chart004AvgGoodRR
        {
            get
            {
                return _chart004AvgGoodRR;
            }
            set
            {
                if (_chart004AvgGoodRR == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004AvgGoodRRPropertyName);
                _chart004AvgGoodRR = value;
                RaisePropertyChanged(Chart004AvgGoodRRPropertyName);
            }
        }

        private string _chart004AvgGoodRRColor;
        public string Chart004AvgGoodRRColor
        {
            get
            {
                return _chart004AvgGoodRRColor;
            }
            set
            {
                if (_chart004AvgGoodRRColor == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart004AvgGoodRRColorPropertyName);
                _chart004AvgGoodRRColor = value;
                RaisePropertyChanged(Chart004AvgGoodRRColorPropertyName);
            }
        }

        #endregion

        #region Chart005

        public const string Chart005FromDatePropertyName = "Chart005FromDate";
        public const string Chart005ToDatePropertyName = "Chart005ToDate";
        public const string Chart005DataPropertyName = "Chart005Data";
        public const string Chart005AxisXItemSourcePropertyName = "Chart005AxisXItemSource";
        private DateTime _chart005FromDate;
        private DateTime _chart005ToDate;

        /// <summary>
        /// Weeks across the whole range fold into the same seven weekday buckets.
        /// </summary>
        public DateTime Chart005FromDate
        {
            get
            {
                return _chart005FromDate;
            }

            set
            {
                if (_chart005FromDate.Equals(value))
                {
                    return;
                }

                _chart005FromDate = value;
                RaisePropertyChanged(Chart005FromDatePropertyName);
            }
        }
        public DateTime Chart005ToDate
        {
            get { return _chart005ToDate; }
            set
            {
                if (_chart005ToDate == value)
                    return;

                _chart005ToDate = value;
                RaisePropertyChanged(Chart005ToDatePropertyName);
            }
        }

        /// <summary>
        /// Rebuilt on each read. Also replaces Chart005AxisXItemSource with a new list of day
        /// names.
        /// </summary>
        public ChartData Chart005Data { get { return CreateChart005Data(); } }

        /// <summary>
        /// Totals type-1 trades in range by the weekday of OpenDate, keeping gains and losses in
        /// two separate seven-slot arrays. Returns them as two series over the day names.
        /// </summary>
        private ChartData CreateChart005Data()
        {
            var query = from t in journalEntities.Transaction
                        where t.OpenDate >= Chart005FromDate && t.OpenDate <= Chart005ToDate
                              && t.TypeId == 1
                        select t;
            var sortedHistoryQuery = new ObservableCollection<Transaction>(query.OrderBy(t => t.OpenDate));

            var dayNames = new List<string>();
            // DayNames starts with Sunday, which matches slot 0 in the switch below. The names are
            // in the current culture's language.
            foreach (var value in System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames)
            {
                dayNames.Add(value);
            }

            // data2 gets positive NetProfit and data3 gets the rest, so a break-even trade adds 0
            // to the loss slot and changes nothing. Example: a Monday +50 and a Monday −20 leave
            // data2[1] = 50 and data3[1] = −20.
            var data2 = new decimal[7];
            var data3 = new decimal[7];
            foreach (var t in sortedHistoryQuery)
            {
                // Slot numbers follow DayOfWeek order, Sunday 0 through Saturday 6, which is also
                // the order of the day names on the axis.
                switch (t.OpenDate.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (t.NetProfit > 0)
                            data2[0] += t.NetProfit;
                        else
                            data3[0] += t.NetProfit;
                        break;
                    case DayOfWeek.Monday:
                        if (t.NetProfit > 0)
                            data2[1] += t.NetProfit;
                        else
                            data3[1] += t.NetProfit;
                        break;
                    case DayOfWeek.Tuesday:
                        if (t.NetProfit > 0)
                            data2[2] += t.NetProfit;
                        else
                            data3[2] += t.NetProfit;
                        break;
                    case DayOfWeek.Wednesday:
                        if (t.NetProfit > 0)
                            data2[3] += t.NetProfit;
                        else
                            data3[3] += t.NetProfit;
                        break;
                    case DayOfWeek.Thursday:
                        if (t.NetProfit > 0)
                            data2[4] += t.NetProfit;
                        else
                            data3[4] += t.NetProfit;
                        break;
                    case DayOfWeek.Friday:
                        if (t.NetProfit > 0)
                            data2[5] += t.NetProfit;
                        else
                            data3[5] += t.NetProfit;
                        break;
                    case DayOfWeek.Saturday:
                        if (t.NetProfit > 0)
                            data2[6] += t.NetProfit;
                        else
                            data3[6] += t.NetProfit;
                        break;
                }
            }

            var chartData = new ChartData();
            var series2 = new XYDataSeries { XValuesSource = dayNames, ValuesSource = data2 };
            // Labels are looked up in application resources by key, so their texts follow
            // whichever resource dictionary is loaded.
            series2.Label = Application.Current.TryFindResource("SPerWeekProfit").ToString();
            var series3 = new XYDataSeries { XValuesSource = dayNames, ValuesSource = data3 };
            series3.Label = Application.Current.TryFindResource("SPerWeekLoss").ToString();
            chartData.Children.Add(series2);
            chartData.Children.Add(series3);
            // A new list is created on each build, so the setter's reference check always passes
            // and the axis binding is notified every time.
            Chart005AxisXItemSource = dayNames;

            return chartData;
        }

        private List<string> _chart005AxisXItemSource;
        /// <summary>
        /// Day-name list for chart 5's x axis. The setter compares references, so only a new list
        /// instance notifies.
        /// </summary>
        public List<string> Chart005AxisXItemSource
        {
            get
            {
                return _chart005AxisXItemSource;
            }
            set
            {
                if (_chart005AxisXItemSource == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart005AxisXItemSourcePropertyName);
                _chart005AxisXItemSource = value;
                RaisePropertyChanged(Chart005AxisXItemSourcePropertyName);
            }
        }
        #endregion

        #region Chart006

        public const string Chart006FromDatePropertyName = "Chart006FromDate";
        public const string Chart006ToDatePropertyName = "Chart006ToDate";
        public const string Chart006DataPropertyName = "Chart006Data";
        private DateTime _chart006FromDate;
        private DateTime _chart006ToDate;

        /// <summary>
        /// The range may span several months, and all of them fold into the same 31 day-of-month
        /// buckets.
        /// </summary>
        public DateTime Chart006FromDate
        {
            get
            {
                return _chart006FromDate;
            }

            set
            {
                if (_chart006FromDate.Equals(value))
                {
                    return;
                }

                _chart006FromDate = value;
                RaisePropertyChanged(Chart006FromDatePropertyName);
            }
        }
        public DateTime Chart006ToDate
        {
            get { return _chart006ToDate; }
            set
            {
                if (_chart006ToDate == value)
                    return;

                _chart006ToDate = value;
                RaisePropertyChanged(Chart006ToDatePropertyName);
            }
        }

        private ChartData _chart006Data;
        /// <summary>
        /// Rebuilt on each read from type-1 trades in range.
        /// </summary>
        public ChartData Chart006Data { get { return CreateChart006Data(); } }

        /// <summary>
        /// Totals gains and losses by day of the month across the whole range. The 5th of every
        /// month in range falls into the same bucket.
        /// </summary>
        private ChartData CreateChart006Data()
        {
            var query = from t in journalEntities.Transaction
                        where t.OpenDate >= Chart006FromDate && t.OpenDate <= Chart006ToDate
                              && t.TypeId == 1
                        select t;
            var sortedHistoryQuery = new ObservableCollection<Transaction>(query.OrderBy(t => t.OpenDate));

            // x is fixed at 1..31 whatever the months in range, so a day that no month in range
            // has still gets a zero bar.
            var xData = new int[31];

            for (var i = 0; i < 31; i++)
            {
                xData[i] = i + 1;
            }

            var data2 = new decimal[31];
            var data3 = new decimal[31];
            foreach (var t in sortedHistoryQuery)
            {
                // Day 1..31 maps to index 0..30. Example: +40 on the 3rd and −15 on the 3rd of a
                // later month leave data2[2] = 40 and data3[2] = −15. Zero-profit trades go to
                // data3 and add nothing.
                if (t.NetProfit > 0)
                    data2[t.OpenDate.Day - 1] += t.NetProfit;
                else
                    data3[t.OpenDate.Day - 1] += t.NetProfit;
            }

            var chartData = new ChartData();
            var series2 = new XYDataSeries { XValuesSource = xData, ValuesSource = data2 };
            // Reuses the same label resources as the weekday chart.
            series2.Label = Application.Current.TryFindResource("SPerWeekProfit").ToString();
            var series3 = new XYDataSeries { XValuesSource = xData, ValuesSource = data3 };
            series3.Label = Application.Current.TryFindResource("SPerWeekLoss").ToString();
            chartData.Children.Add(series2);
            chartData.Children.Add(series3);

            return chartData;
        }
        #endregion

        #region Chart 007

        public const string Chart007FromDatePropertyName = "Chart007FromDate";
        public const string Chart007ToDatePropertyName = "Chart007ToDate";
        public const string Chart007DataPropertyName = "Chart007Data";
        public const string Chart007AxisXItemSourcePropertyName = "Chart007AxisXItemSource";
        private DateTime _chart007FromDate;
        private DateTime _chart007ToDate;
        /// <summary>
        /// Strategies are not limited by these dates; only the transactions that feed the totals
        /// are.
        /// </summary>
        public DateTime Chart007FromDate
        {
            get
            {
                return _chart007FromDate;
            }

            set
            {
                if (_chart007FromDate.Equals(value))
                {
                    return;
                }

                _chart007FromDate = value;
                RaisePropertyChanged(Chart007FromDatePropertyName);
            }
        }
        public DateTime Chart007ToDate
        {
            get { return _chart007ToDate; }
            set
            {
                if (_chart007ToDate == value)
                    return;

                _chart007ToDate = value;
                RaisePropertyChanged(Chart007ToDatePropertyName);
            }
        }

        private ChartData _chart007Data;
        /// <summary>
        /// Rebuilt on each read. Also replaces Chart007AxisXItemSource with the current strategy
        /// names.
        /// </summary>
        public ChartData Chart007Data { get { return CreateChart007Data(); } }

        /// <summary>
        /// Totals trade results per strategy. A type-1 transaction in range is counted once for
        /// each distinct StrategyId among its orders. Positive NetProfit goes to the profit series
        /// and negative NetProfit to the loss series.
        /// </summary>
        private ChartData CreateChart007Data()
        {
            // Strategies are loaded in StrategyID order. That order fixes both the axis names and
            // the x positions 0..n−1.
            var strategies = new ObservableCollection<Strategy>(journalEntities.Strategy.OrderBy(s => s.StrategyID));
            // The Any filter uses the Strategy navigation, while the grouping below uses the
            // StrategyId value. Only orders with a non-null StrategyId reach the totals.
            var query = new ObservableCollection<Transaction>(from t in journalEntities.Transaction
                                                              where t.OpenDate >= Chart007FromDate &&
                                                                t.OpenDate <= Chart007ToDate && t.TypeId == 1 &&
                                                                t.Orders.Any(order => order.Strategy != null)
                                                              select t);

            // Both dictionaries are keyed by StrategyID and pre-filled with 0 for every strategy.
            // Each strategy therefore has an entry even without trades, and the += below needs the
            // key to be present.
            var chartXValue = new Dictionary<int, decimal>();
            var chartYValue = new Dictionary<int, decimal>();
            var chartXAxis = new List<int>();

            // Names are taken in the same StrategyID order as the x indexes, so name k labels
            // position k.
            var chart007AxisXItemSource = strategies.Select(strategy => strategy.Name).ToList();
            var strategyIndexes = strategies.Select(strategy => strategy.StrategyID).ToList();


            // x positions are indexes, not IDs. IDs with gaps, say 1, 4 and 9, still plot at 0, 1
            // and 2.
            for (var i = 0; i < strategies.Count; i++)
            {
                chartXAxis.Add(i);
            }
            foreach (var i in strategyIndexes)
            {
                chartXValue.Add(i, 0);
                chartYValue.Add(i, 0);
            }

            foreach (var t in query)
            {
                // Grouping by StrategyId means a transaction counts once per strategy, however
                // many of its orders share it. The whole transaction NetProfit goes to each of its
                // strategies: +100 with orders under strategies 1 and 2 adds 100 to both.
                var orderGroupByStrategy = from order in t.Orders
                                           where order.StrategyId != null
                                           group order by order.StrategyId;

                foreach (var strategyGroup in orderGroupByStrategy)
                {
                    if (t.NetProfit > 0)
                    {
                        chartXValue[(int)strategyGroup.Key] += t.NetProfit;

                    }
                    else
                    {
                        // Break-even transactions (NetProfit 0) are added to neither series.
                        if (t.NetProfit < 0)
                        {
                            chartYValue[(int)strategyGroup.Key] += t.NetProfit;
                        }
                    }
                }
            }

            var chartData = new ChartData();
            // The series read the dictionaries' Values, paired with the x indexes. The axis text
            // comes from Chart007AxisXItemSource, which is set below.
            var series0 = new XYDataSeries { XValuesSource = chartXAxis, ValuesSource = chartXValue.Values };
            series0.Label = Application.Current.TryFindResource("SPerWeekProfit").ToString();
            var series1 = new XYDataSeries { XValuesSource = chartXAxis, ValuesSource = chartYValue.Values };
            series1.Label = Application.Current.TryFindResource("SPerWeekLoss").ToString();
            chartData.Children.Add(series0);
            chartData.Children.Add(series1);
            Chart007AxisXItemSource = chart007AxisXItemSource;

            return chartData;
        }

        private List<string> _chart007AxisXItemSource;
        public List<string> Chart007AxisXItemSource
        {
            get
            {
                return _chart007AxisXItemSource;
            }
            set
            {
                if (_chart007AxisXItemSource == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart007AxisXItemSourcePropertyName);
                _chart007AxisXItemSource = value;
                RaisePropertyChanged(Chart007AxisXItemSourcePropertyName);
            }
        }

        #endregion

        #region Chart 008

        public const string Chart008FromDatePropertyName = "Chart008FromDate";
        public const string Chart008ToDatePropertyName = "Chart008ToDate";
        public const string Chart008DataPropertyName = "Chart008Data";
        public const string Chart008AxisXItemSourcePropertyName = "Chart008AxisXItemSource";
        private DateTime _chart008FromDate;
        private DateTime _chart008ToDate;

        public DateTime Chart008FromDate
        {
            get
            {
                return _chart008FromDate;
            }

            set
            {
                if (_chart008FromDate.Equals(value))
                {
                    return;
                }

                _chart008FromDate = value;
                RaisePropertyChanged(Chart008FromDatePropertyName);
            }
        }

        public DateTime Chart008ToDate
        {
            get { return _chart008ToDate; }
            set
            {
                if (_chart008ToDate == value)
                    return;

                _chart008ToDate = value;
                RaisePropertyChanged(Chart008ToDatePropertyName);
            }
        }

        private ChartData _chart008Data;
        /// <summary>
        /// The getter rebuilds on every read. Assigning through the setter raises Chart008Data,
        /// which leads the view to read the getter again.
        /// </summary>
        public ChartData Chart008Data
        {
            get { return CreateChart008Data(); }
            set
            {
                if (Equals(_chart008Data, value))
                {
                    return;
                }
                _chart008Data = value;
                RaisePropertyChanged(Chart008DataPropertyName);
            }
        }

        /// <summary>
        /// Splits trades in range whose TypeId is not 2 into long and short by OpenDirection. For
        /// each side it computes five figures: number of trades, number of winners, gross gain,
        /// number of losers and gross loss.
        /// </summary>
        private ChartData CreateChart008Data()
        {
            var result = new ChartData();
            // Unlike charts 3 to 7, this filter keeps every TypeId except 2. The rows are loaded
            // once, so all later counting runs in memory.
            var transactions = new ObservableCollection<Transaction>(
                from t in journalEntities.Transaction
                where t.OpenDate >= Chart008FromDate && t.OpenDate <= Chart008ToDate
                      && t.TypeId != 2
                select t);
#region 依多空區分
            // Every array has slot 0 for long and slot 1 for short. Counts are int arrays and sums
            // are decimal arrays, and all start at 0.
            var valueNP = new[] { 0, 0 };
            var valueP = new[] { 0, 0 };
            var valueN = new decimal[2];
            var valueL = new[] { 0, 0 };
            var valueNL = new decimal[2];

            // Axis names are in the same order as the array slots: long first, short second.
            var chart008XAisx = new List<string>
            {
                Application.Current.TryFindResource("SPerWeekLong").ToString(),
                Application.Current.TryFindResource("SPerWeekShort").ToString()
            };
        

            // Direction must equal "Buy" exactly, since string Equals is ordinal and
            // case-sensitive. Any other direction, including "buy", falls into neither group.
            var openByLong = from tr in transactions where tr.OpenDirection.Equals("Buy") select tr;
            // The as-cast keeps the sequence when it is already a list; otherwise ToList copies it
            // once, so the five passes below do not re-filter the collection each time.
            var tranLong = openByLong as IList<Transaction> ?? openByLong.ToList();
            // Example for the long side: trades of +30, −10 and 0 give 3 trades, 1 winner, gain
            // 30, 1 loser and loss −10. The break-even trade counts only in the total.
            valueNP[0] = tranLong.Count();
            valueP[0] = tranLong.Count(lt => lt.NetProfit > 0);
            valueN[0] = tranLong.Where(lt => lt.NetProfit > 0).Sum(lt => lt.NetProfit);
            valueL[0] = tranLong.Count(lt => lt.NetProfit < 0);
            valueNL[0] = tranLong.Where(lt => lt.NetProfit < 0).Sum(lt => lt.NetProfit);


            // Same five figures for "Sell" trades, stored in slot 1.
            var openByShort = from tr in transactions where tr.OpenDirection.Equals("Sell") select tr;
            var tranShort = openByShort as IList<Transaction> ?? openByShort.ToList();
            valueNP[1] = tranShort.Count();
            valueP[1] = tranShort.Count(lt => lt.NetProfit > 0);
            valueN[1] = tranShort.Where(lt => lt.NetProfit > 0).Sum(lt => lt.NetProfit);
            valueL[1] = tranShort.Count(lt => lt.NetProfit < 0);
            valueNL[1] = tranShort.Where(lt => lt.NetProfit < 0).Sum(lt => lt.NetProfit);
#endregion
            // Each series holds two values, long and short. The labels name the figure, and the x
            // positions take their names from ItemNames, set below.
            var seriesValueNP = new XYDataSeries { ValuesSource = valueNP, Label = Application.Current.TryFindResource("SNP").ToString() };
            var seriesValueP = new XYDataSeries { ValuesSource = valueP, Label = Application.Current.TryFindResource("SWin").ToString() };
            var seriesValueN = new XYDataSeries { ValuesSource = valueN, Label = Application.Current.TryFindResource("SProfit").ToString() };
            var seriesValueL = new XYDataSeries { ValuesSource = valueL, Label = Application.Current.TryFindResource("SLose").ToString() };
            var seriesValueNL = new XYDataSeries { ValuesSource = valueNL, Label = Application.Current.TryFindResource("SLoss").ToString() };

            result.Children.Add(seriesValueNP);
            result.Children.Add(seriesValueP);
            result.Children.Add(seriesValueN);
            result.Children.Add(seriesValueL);
            result.Children.Add(seriesValueNL);

            //設定x軸文字
            result.ItemNames = chart008XAisx;
            return result;
        }

        private List<string> _chart008AxisXItemSource;
        public List<string> Chart008AxisXItemSource
        {
            get
            {
                return _chart008AxisXItemSource;
            }
            set
            {
                if (_chart008AxisXItemSource == value)
                {
                    return;
                }

                RaisePropertyChanging(Chart008AxisXItemSourcePropertyName);
                _chart008AxisXItemSource = value;
                RaisePropertyChanged(Chart008AxisXItemSourcePropertyName);
            }
        }

        #endregion

        #region Chart 009

        public const string Chart009FromDatePropertyName = "Chart009FromDate";
        public const string Chart009ToDatePropertyName = "Chart009ToDate";
        public const string Chart009DataPropertyName = "Chart009Data";
        private DateTime _chart009FromDate;
        private DateTime _chart009ToDate;

        /// <summary>
        /// Length of both chart 9 series, and therefore the cap on how many trades each side shows.
        /// </summary>
        private const int ChartData09Count = 10;

        /// <summary>
        /// Bounds the candidate trades before the top ten are picked, so the chart shows the
        /// largest results within this range only.
        /// </summary>
        public DateTime Chart009FromDate
        {
            get
            {
                return _chart009FromDate;
            }

            set
            {
                if (_chart009FromDate.Equals(value))
                {
                    return;
                }

                _chart009FromDate = value;
                RaisePropertyChanged(Chart009FromDatePropertyName);
            }
        }

        public DateTime Chart009ToDate
        {
            get { return _chart009ToDate; }
            set
            {
                if (_chart009ToDate == value)
                    return;

                _chart009ToDate = value;
                RaisePropertyChanged(Chart009ToDatePropertyName);
            }
        }

        private ChartData _chart009Data;
        /// <summary>
        /// The getter rebuilds on every read. Assigning raises Chart009Data, which makes the view
        /// read it again.
        /// </summary>
        public ChartData Chart009Data
        {
            get { return CreateChart009Data(); }
            set
            {
                if (Equals(_chart009Data, value))
                {
                    return;
                }

                _chart009Data = value;
                RaisePropertyChanged(Chart009DataPropertyName);
            }
        }

        /// <summary>
        /// Lists the ten largest gains and the ten largest losses, by size, among trades in range
        /// whose TypeId is not 2. Returns them as two series of ten values each.
        /// </summary>
        private ChartData CreateChart009Data()
        {
            var result = new ChartData();
            // Fixed length ChartData09Count. Slots that are not filled stay 0, so fewer than ten
            // winners leave zero bars at the end.
            var valueProfit = new decimal[ChartData09Count];
            var valuesLoss = new decimal[ChartData09Count];

            var transactions = new ObservableCollection<Transaction>(
                from t in journalEntities.Transaction
                where t.OpenDate >= Chart009FromDate && t.OpenDate <= Chart009ToDate
                      && t.TypeId != 2
                select t);

            //依照獲利及損失排序
            var transactionsP =
                transactions.Where(tr => tr.NetProfit > 0).OrderByDescending(tr => tr.NetProfit);
            // Sorted largest first: gains of 50, 20 and 80 fill valueProfit as 80, 50, 20 followed
            // by seven zeros.
            var tranP = transactionsP.ToList();

            // The bound is the smaller of the list length and ten, so the index never passes the
            // end of either the list or the array.
            for (var i = 0; i < (((tranP.Count < ChartData09Count)) ? tranP.Count : ChartData09Count); i++)
            {
                valueProfit[i] = tranP[i].NetProfit;
            }

            // Ascending order puts the most negative result first, so the biggest loss takes slot
            // 0.
            var transactionsN =
                transactions.Where(tr => tr.NetProfit < 0).OrderBy(tr => tr.NetProfit);
            var tranN = transactionsN.ToList();

            for (var i = 0; i < (((tranN.Count < ChartData09Count)) ? tranN.Count : ChartData09Count); i++)
            {
                // Losses are stored as positive magnitudes, so −80 and −30 appear as 80 and 30, on
                // the same scale as the gains.
                valuesLoss[i] = Math.Abs(tranN[i].NetProfit);
            }

            var seriesProfit = new XYDataSeries { ValuesSource = valueProfit };
            var seriesLoss = new XYDataSeries { ValuesSource = valuesLoss };
            result.Children.Add(seriesProfit);
            result.Children.Add(seriesLoss);

            var chart009XAisx =
                new List<string>
                        {
                            Application.Current.TryFindResource("SProfit").ToString(),
                            Application.Current.TryFindResource("SLoss").ToString()
                        };

            return result;
        }

        #endregion

        #region Chart010
        public const string Chart010FromDatePropertyName = "Chart010FromDate";
        public const string Chart010ToDatePropertyName = "Chart010ToDate";
        public const string Chart010DataListPropertyName = "Chart010DataList";
        private DateTime _chart010FromDate;
        private DateTime _chart010ToDate;
        /// <summary>
        /// Runs are built only from trades in this range. A streak that began before
        /// Chart010FromDate is counted from its first in-range trade.
        /// </summary>
        public DateTime Chart010FromDate
        {
            get
            {
                return _chart010FromDate;
            }

            set
            {
                if (_chart010FromDate.Equals(value))
                {
                    return;
                }

                _chart010FromDate = value;
                RaisePropertyChanged(Chart010FromDatePropertyName);
            }
        }
        public DateTime Chart010ToDate
        {
            get { return _chart010ToDate; }
            set
            {
                if (_chart010ToDate == value)
                    return;

                _chart010ToDate = value;
                RaisePropertyChanged(Chart010ToDatePropertyName);
            }
        }

        private List<ConPerformace> _chart010DataList;
        /// <summary>
        /// The getter builds a fresh list on each read. The setter stores the value and raises
        /// Chart010DataList, which makes the view read the getter again.
        /// </summary>
        public List<ConPerformace> Chart010DataList { get { return CreateChart010Data(); } set
            {
                if (_chart010DataList == value)
                {
                    return;
                }

                _chart010DataList = value;
                RaisePropertyChanged(Chart010DataListPropertyName);
            }
        }
        /// <summary>
        /// Splits type-1 trades in range, in open order, into runs of consecutive winners or
        /// consecutive losers. Each run records its length and summed NetProfit. At most ChartCount
        /// runs are kept, and they are returned ordered by run length.
        /// </summary>
        private List<ConPerformace> CreateChart010Data()
        {
            #region 依照連續連勝、連敗作圖
            // The cap shares its value with ChartCount, so changing ChartCount for the visibility
            // slots also changes how many runs are kept.
            const int cd10DataCount = ChartCount;
            // isProfit is 0 before any run starts, 1 during a winning run and −1 during a losing
            // run.
            var isProfit = 0;
            var result = new List<ConPerformace>();
            
            #region 連勝、連敗次數集合

            var transactionsFilter = journalEntities.Transaction.Where(
                t => t.OpenDate >= Chart010FromDate && t.OpenDate <= Chart010ToDate
                     && t.TypeId == 1);
            var sortedTransactionFilter = new ObservableCollection<Transaction>(transactionsFilter.OrderBy(t => t.OpenDate));

            // conP stays null until the first trade; the final check after the loop relies on that
            // when the range is empty.
            ConPerformace conP = null;
            foreach (var tran in sortedTransactionFilter)
            {
                // Stops once ten runs are stored. Later trades are not counted, and neither is the
                // run that was opened when the tenth run was stored.
                if (result.Count == cd10DataCount)
                    break;
                // While no direction is set, a fresh run is created for each trade. A leading
                // break-even trade leaves isProfit at 0, so the next trade starts over with
                // another fresh run.
                if(isProfit == 0)
                {
                    if (tran.NetProfit > 0)
                    {
                        isProfit = 1;
                    }
                    else if (tran.NetProfit < 0)
                    {
                        isProfit = -1;
                    }
                    conP = new ConPerformace();
                }
                // A trade in the same direction extends the current run; a change of direction
                // stores the current run and opens a new one with this trade. Once a direction is
                // set, break-even trades match neither branch, so they neither extend nor end a
                // run. Example: +10, +5, −3, +7 gives runs {2, 15}, {1, −3} and {1, 7}.
                if (tran.NetProfit > 0)
                {
                    if (isProfit == 1)
                    {
                        conP.Times += 1;
                        conP.Profit = conP.Profit + tran.NetProfit;
                    }
                    else
                    {
                        result.Add(conP);
                        conP = new ConPerformace();
                        conP.Times += 1;
                        conP.Profit = tran.NetProfit;
                        isProfit = 1;
                    }
                }
                else if (tran.NetProfit < 0)
                {
                    // Losing runs mirror winning ones, and their Profit sums are negative.
                    if (isProfit == -1)
                    {
                        conP.Times += 1;
                        conP.Profit = conP.Profit + tran.NetProfit;
                    }
                    else
                    {
                        result.Add(conP);
                        conP = new ConPerformace();
                        conP.Times += 1;
                        conP.Profit = tran.NetProfit;
                        isProfit = -1;
                    }

                }
            }
            // The run still open when the loop ends is added only if room remains and it holds at
            // least one trade. With no trades, conP stays null and the result is empty.
            if (result.Count < cd10DataCount)
            {
                if(conP != null)
                {
                    if(conP.Times != 0)
                    {
                        result.Add(conP);
                    }
                }
            }

            #endregion
            // OrderBy is stable, so runs of equal length keep their time order. The example
            // becomes {1, −3}, {1, 7}, {2, 15}.
            return new List<ConPerformace>(result.OrderBy(cp => cp.Times));
            #endregion
        }
        #endregion

        #region Chart011
        public const string Chart011FromDatePropertyName = "Chart011FromDate";
        public const string Chart011ToDatePropertyName = "Chart011ToDate";
        public const string Chart011DataPropertyName = "Chart011Data";
        /// <summary>
        /// Same inclusive range rules as the other charts. A trade opened in range counts even if
        /// it closed after Chart011ToDate.
        /// </summary>
        private DateTime _chart011FromDate; 
        private DateTime _chart011ToDate;
        public DateTime Chart011FromDate
        {
            get
            {
                return _chart011FromDate;
            }

            set
            {
                if (_chart011FromDate.Equals(value))
                {
                    return;
                }

                _chart011FromDate = value;
                RaisePropertyChanged(Chart011FromDatePropertyName);
            }
        }
        public DateTime Chart011ToDate
        {
            get 
            { 
                return _chart011ToDate; 
            }
            set
            {
                if (_chart011ToDate == value)
                    return;

                _chart011ToDate = value;
                RaisePropertyChanged(Chart011ToDatePropertyName);
            }
        }

        private ChartData _chart011Data;
        /// <summary>
        /// The getter rebuilds on every read. Assigning raises Chart011Data, so the view reads it
        /// again.
        /// </summary>
        public ChartData Chart011Data
        {
            get { 
                return CreateChart011Data(); 
            }
            set
            {
                if (Equals(_chart011Data, value))
                {
                    return;
                }

                _chart011Data = value;
                RaisePropertyChanged(Chart011DataPropertyName);
            }
        }

        /// <summary>
        /// Pairs holding time with result for type-1 trades in range, in open order. x is CloseDate
        /// minus OpenDate as a TimeSpan, and y is NetProfit.
        /// </summary>
        private ChartData CreateChart011Data() 
        {
            var result = new ChartData();
            var transactions = from t in journalEntities.Transaction
                               where t.OpenDate >= Chart011FromDate && t.OpenDate <= Chart011ToDate
                               && t.TypeId == 1
                               orderby t.OpenDate
                               select t;
            // Loading into the collection runs the query once, with the ordering already applied
            // by the store.
            var sotedTransaction = new ObservableCollection<Transaction>(transactions);

            var openTimes = new List<TimeSpan>();
            var profits = new List<decimal>();

            foreach (var tran in sotedTransaction)
            {
                // Trades without a CloseDate are left out, so both lists grow together and stay
                // the same length. Example: a trade opened at 09:00 and closed at 11:30 with +25
                // gives the point (2:30:00, 25).
                if(tran.CloseDate != null)
                {
                    openTimes.Add((tran.CloseDate.Value).Subtract(tran.OpenDate));
                    profits.Add(tran.NetProfit);
                }
            }

            var series = new XYDataSeries {XValuesSource = openTimes, ValuesSource = profits};
            result.Children.Add(series);
            return result;
        }

        #endregion

        /// <summary>
        /// Disposes the shared context and then runs the base cleanup. After this, any data getter,
        /// ChartSelect call or refresh command would work on a disposed context, so call it only
        /// when the view model is finished.
        /// </summary>
        public override void Cleanup()
        {
            journalEntities.Dispose();

            base.Cleanup();
        }

        /// <summary>
        /// Order matters here. The visibility list must exist before HideAllChart writes into it,
        /// and the context must exist before any command can run a query.
        /// </summary>
        public AnalyzeViewModel()
        {
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
            // Thirteen slots, one per ShowChart property, all starting Collapsed.
            _chartVisibility = Enumerable.Repeat(Visibility.Collapsed, 13).ToList();
            //Disable all charts
            HideAllChart();

            //register chart select command
            ChartSelectedCommand = new RelayCommand<int>(ChartSelect);

            //Binding command for refresh chart
            RefreshChart001 = new RelayCommand(Refresh001);
            RefreshChart002 = new RelayCommand(Refresh002);
            RefreshChart003 = new RelayCommand(Refresh003);
            RefreshChart004 = new RelayCommand(Refresh004);
            RefreshChart005 = new RelayCommand(Refresh005);
            RefreshChart006 = new RelayCommand(Refresh006);
            RefreshChart007 = new RelayCommand(Refresh007);
            RefreshChart008 = new RelayCommand(Refresh008);
            RefreshChart009 = new RelayCommand(Refresh009);
            RefreshChart010 = new RelayCommand(Refresh010);
            RefreshChart011 = new RelayCommand(Refresh011);
        }

        /// <summary>
        /// Reloads Transaction, Orders and Strategy from the store, then collapses every chart,
        /// shows the one at index i and raises its data property so the view rebuilds it. Any i
        /// outside 0..10 performs only the reload.
        /// </summary>
        private void ChartSelect(int i)
        {
            // StoreWins replaces the values the context holds for these entities with current
            // database values. The data getters then see those values on their next query.
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Transaction);
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Orders);
            journalEntities.Refresh(RefreshMode.StoreWins, journalEntities.Strategy);


            // The cases differ only in which ShowChart property and data name they use. Case 9
            // raises Chart010DataList, the one data property whose name does not end in Data.
            switch (i)
            {
                case 0:
                    // HideAllChart must come before the Visible assignment; in the reverse order
                    // it would collapse the chart just shown.
                    HideAllChart();
                    ShowChart001 = Visibility.Visible;
                    RaisePropertyChanged(Chart001DataPropertyName);
                    break;
                case 1:
                    HideAllChart();
                    ShowChart002 = Visibility.Visible;
                    RaisePropertyChanged(Chart002DataPropertyName);
                    break;
                case 2:
                    HideAllChart();
                    ShowChart003 = Visibility.Visible;
                    RaisePropertyChanged(Chart003DataPropertyName);
                    break;
                case 3:
                    HideAllChart();
                    ShowChart004 = Visibility.Visible;
                    RaisePropertyChanged(Chart004DataPropertyName);
                    break;
                case 4:
                    HideAllChart();
                    ShowChart005 = Visibility.Visible;
                    RaisePropertyChanged(Chart005DataPropertyName);
                    break;
                case 5:
                    HideAllChart();
                    ShowChart006 = Visibility.Visible;
                    RaisePropertyChanged(Chart006DataPropertyName);
                    break;
                case 6:
                    HideAllChart();
                    ShowChart007 = Visibility.Visible;
                    RaisePropertyChanged(Chart007DataPropertyName);
                    break;
                case 7:
                    HideAllChart();
                    ShowChart008 = Visibility.Visible;
                    RaisePropertyChanged(Chart008DataPropertyName);
                    break;
                case 8:
                    HideAllChart();
                    ShowChart009 = Visibility.Visible;
                    RaisePropertyChanged(Chart009DataPropertyName);
                    break;
                case 9:
                    HideAllChart();
                    ShowChart010 = Visibility.Visible;
                    RaisePropertyChanged(Chart010DataListPropertyName);
                    break;
                case 10:
                    HideAllChart();
                    ShowChart011 = Visibility.Visible;
                    RaisePropertyChanged(Chart011DataPropertyName);
                    break;
            }
        }

        /// <summary>
        /// The Refresh methods skip ChartSelect's store reload. Their queries still run against the
        /// database, but entities the context already tracks keep their cached values.
        /// </summary>
        private void Refresh001()
        {
            RaisePropertyChanged(Chart001DataPropertyName);
        }

        private void Refresh002()
        {
            RaisePropertyChanged(Chart002DataPropertyName);
        }

        private void Refresh003()
        {
            RaisePropertyChanged(Chart003DataPropertyName);
        }

        private void Refresh004()
        {
            RaisePropertyChanged(Chart004DataPropertyName);
        }

        private void Refresh005()
        {
            RaisePropertyChanged(Chart005DataPropertyName);
        }

        private void Refresh006()
        {
            RaisePropertyChanged(Chart006DataPropertyName);
        }

        private void Refresh007()
        {
            RaisePropertyChanged(Chart007DataPropertyName);
        }

        private void Refresh008()
        {
            RaisePropertyChanged(Chart008DataPropertyName);
        }

        private void Refresh009()
        {
            RaisePropertyChanged(Chart009DataPropertyName);
        }

        private void Refresh010()
        {
            RaisePropertyChanged(Chart010DataListPropertyName);

        }
        private void Refresh011()
        {
            RaisePropertyChanged(Chart011DataPropertyName);
        }

        /// <summary>
        /// Collapses slots 0 through ChartCount, eleven of the thirteen, and raises the matching
        /// names: i = 0 formats as "ShowChart001" and i = 10 as "ShowChart011". Writing the list
        /// directly bypasses the setters' equality checks, so every one of these names is raised on
        /// each call.
        /// </summary>
        private void HideAllChart()
        {
            for (int i = 0; i <= ChartCount; i++)
            {
                _chartVisibility[i] = Visibility.Collapsed;
                RaisePropertyChanged("ShowChart" + string.Format("{0:000}", Convert.ToInt16(i + 1)));
            }

        }

        /// <summary>
        /// Returns the largest element, or 0 for an empty array. Example: {3, −2, 5} gives 5.
        /// </summary>
        private decimal ArrayMax(decimal[] inputArray)
        {
            if (inputArray.Length > 0)
            {
                // Seeding with the first element rather than 0 keeps the result correct for
                // all-negative arrays.
                decimal max = inputArray[0];
                foreach (var value in inputArray)
                {
                    if (value > max)
                    {
                        max = value;
                    }
                }
                return max;
            }
            return 0;
        }

        /// <summary>
        /// Returns the smallest element, or 0 for an empty array; {3, −2, 5} gives −2. A 0 returned
        /// for an empty array cannot be told apart from a real 0.
        /// </summary>
        private decimal ArrayMin(decimal[] numbers)
        {
            if (numbers.Length > 0)
            {
                decimal min = numbers[0];
                foreach (var number in numbers)
                    if (number < min)
                        min = number;
                return min;
            }
            return 0;
        }

        /// <summary>
        /// One point of chart 1: the 1-based trade position and the cumulative equity after that
        /// trade.
        /// </summary>
        public struct Chart001DataItem
        {
            public int TradeNumber { get; set; }
            public decimal AccountValue { get; set; }
        }

        /// <summary>
        /// One point of chart 2: a calendar day at midnight and the equity after that day's trades.
        /// </summary>
        public struct Chart002DataItem
        {
            public DateTime TradeDate { get; set; }
            public decimal AccountValue { get; set; }
        }

        /// <summary>
        /// One point of chart 3: the 0-based transaction position and one order's risk-return rate.
        /// </summary>
        public struct Chart003DataItem
        {
            public int TradeNumber { get; set; }
            public double RRValue { get; set; }
        }

        public struct Chart004DataItem
        {
            public int TradeNumber { get; set; }
            public double RRValue { get; set; }
        }

        /// <summary>
        /// One streak from CreateChart010Data. Times is the number of trades in it and Profit is
        /// their summed NetProfit, negative for a losing streak.
        /// </summary>
        public class ConPerformace
        {
            private int _times;
            private decimal _profit;

            /// <summary>
            /// Number of trades in the streak. It starts at 0 and CreateChart010Data adds one per
            /// trade.
            /// </summary>
            public int Times
            {
                get { return _times; }
                set { _times = value; }
            }

            public decimal Profit
            {
                get { return _profit; }
                set { _profit = value; }
            }
        }
    }
}
