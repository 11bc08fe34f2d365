/*
 * Builds a trading-statistics report for a chosen date range and exposes the rendered pages for a
 * view to bind to. One JournalEntities context answers every query. CreateReportCommand runs the
 * steps in a fixed order: FillReportField turns database aggregates into formatted strings in the
 * str fields, initAccountChart builds a daily account-value chart, and then the C1Report
 * definition is loaded and rendered. During rendering, StartReport copies those strings into named
 * report fields and PrintSection colours figures by sign. ReportFromDate and ReportToDate are the
 * shared inputs that the queries read, and the remaining properties use MVVM Light change
 * notification so bindings stay current.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.Objects;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using C1.WPF.C1Chart;
using TraderPad.Model;
using System.Windows;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Data;
using C1.C1Report;

namespace TraderPad.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
	public class ReportViewModel : ViewModelBase
	{
        public const string Chart002DataPropertyName = "Chart002Data";

        public const string ReportDocumentPropertyName = "ReportDocument";

        /// <summary>
        /// Formatted report texts written by FillReportField and read by c1Report_StartReport.
        /// Several are only assigned when their divisor or data set is non-empty, so they can still
        /// be null (or hold a previous run's text) when the report renders.
        /// </summary>
        private string strTransactionCount;
        private string strTotalNetProfit;
        private string strCrossProfit;
        private string strCrossLoss;
        private string strExpectedPayoff;
        private string strProfitFactor;
        private string strMaximalDrawdown;
        private string strProfitTrades;
        private string strLossTrades;
        private string strLargestProfitTrade;
        private string strLargestLossTrade;
        private string strAverageProfitTrade;
        private string strAverageLossTrade;
        private string strLongTransactions;
        private string strShortTransactions;
        private string strMaxConsecutiveWins;
        private string strMaxConsecutiveLosses;
        private string strMaxConsecutiveProfit;
        private string strMaxConsecutiveLoss;
        private string strAverageConsecutiveWins;
        private string strAverageConsecutiveLosses;

        /// <summary>
        /// Rebuilt on every CreateReport call by initAccountChart, which replaces the previous
        /// instance.
        /// </summary>
        private C1Chart accountValueDateChart;

        /// <summary>
        /// A single context serves the whole lifetime of the view model, so each query below goes
        /// to the database through the same connection string.
        /// </summary>
        private JournalEntities journalEntities;

        /// <summary>
        /// Bound by the view. Executing it runs CreateReport synchronously on the calling thread.
        /// </summary>
        public RelayCommand CreateReportCommand { get; private set; }

        public ReportViewModel()
        {
            // The connection string comes from the application's current notebook, so a view model
            // created earlier keeps the database that was current at that time.
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
            CreateReportCommand = new RelayCommand(CreateReport);
        }

        /// <summary>
        /// The order matters here. Both FillReportField and initAccountChart must run before
        /// Render, because Render raises StartReport, and that handler only copies the str fields
        /// that FillReportField has already filled.
        /// </summary>
        private void CreateReport()
        {
            RenderingPanelVisibility = Visibility.Visible;
            FillReportField();
            initAccountChart();
            var c1Report = new C1.C1Report.C1Report();
            // Loads the report named by the second argument from the XML definition file. The file
            // is resolved against the application base directory, not the working directory.
            c1Report.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LoadReportName), "TraderTransactionStatisticalReport");
            // Both handlers must be attached before Render to take effect. A new C1Report is
            // created on each run, so handlers never pile up on one instance.
            c1Report.StartReport += c1Report_StartReport;
            c1Report.PrintSection += c1Report_PrintSection;
            c1Report.Render();
            // Assigning through the property raises PropertyChanged, so a bound document viewer
            // shows the new pages.
            ReportDocument = c1Report.FixedDocumentSequence;
            RenderingPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The property names double as the binding paths "TradeDate" and "AccountValue" in
        /// initAccountChart, so renaming either one breaks the chart series without a compile
        /// error.
        /// </summary>
        public struct Chart002DataItem
        {
            public DateTime TradeDate { get; set; }
            public decimal AccountValue { get; set; }
        }

        /// <summary>
        /// One run of consecutive trades with the same sign: how many trades it holds and the sum
        /// of their NetProfit.
        /// </summary>
        public struct ConseItem
        {
            public int TradeCount { get; set; }
            public decimal ProfitSum { get; set; }
        }

        /// <summary>
        /// Every read runs the database queries again and returns a new list. Nothing is cached
        /// between reads.
        /// </summary>
        public BindingList<Chart002DataItem> Chart002Data
        {
            get
            {
                return CreateChart002Data();
            }
        }

        /// <summary>
        /// Produces one point per calendar day that has trades, holding the account value at the
        /// end of that day. Days without trades get no point.
        /// </summary>
        private BindingList<Chart002DataItem> CreateChart002Data()
        {
            // Transactions in the range are read with OpenDate inclusive at both ends and sorted
            // ascending. Materialising them gives a Count, which the loop needs to spot the last
            // item.
            var list = new BindingList<Chart002DataItem>();

            //Read data from database
            var transactions = new ObservableCollection<Transaction>(
                (
                journalEntities.Transaction.Where(t => t.OpenDate >= ReportFromDate && t.OpenDate <= ReportToDate)).OrderBy(t => t.OpenDate));
            // The starting balance is the NetProfit sum of every transaction opened before
            // ReportFromDate.
            decimal currentDepositSum;

            //Read the original（史初) deposit
            if (journalEntities.Transaction.Any(o => o.OpenDate < ReportFromDate))
            {
                // The Any check comes first because Entity Framework cannot turn the sum of an
                // empty set into a non-nullable decimal.
                currentDepositSum =
                    journalEntities.Transaction.Where(o => o.OpenDate < ReportFromDate).Sum(o => o.NetProfit);
            }
            else
            {
                currentDepositSum = 0;
            }

            // Midnight of the day currently being accumulated. It is set from the first trade.
            var currentDate = DateTime.MinValue;    //当前统计的日期
            var isfirst = true;    //是否是第一个
            var i = 1;  //当前编号

            // Example: a starting balance of 100, then day-1 trades of +10 and +5, then a day-2
            // trade of -3. The first two trades bring the total to 115. The third trade stores the
            // point (day1, 115), brings the total to 112 and moves to day 2. Because it is also
            // the last trade, it stores (day2, 112).
            foreach (Transaction info in transactions)
            {
                //如果是第一个
                if (isfirst)
                {
                    // The date is truncated to midnight so that the same-day test below covers the
                    // whole calendar day.
                    currentDate = new DateTime(info.OpenDate.Year,
                        info.OpenDate.Month,
                        info.OpenDate.Day);
                    isfirst = false;
                }

                //如果是同一天
                if (info.OpenDate >= currentDate && info.OpenDate < currentDate.AddDays(1))
                {
                    // Same calendar day, meaning OpenDate falls within [midnight, next midnight).
                    // Otherwise the previous day's point is stored before this trade is added, so
                    // each point is the closing value of its day.
                    currentDepositSum += info.NetProfit;
                }
                else
                {
                    //如果是新的一天，则将上一天的数据存储起来
                    list.Add(new Chart002DataItem
                    {
                        TradeDate = currentDate,
                        AccountValue = currentDepositSum
                    });

                    //并且更新日期
                    currentDepositSum += info.NetProfit;
                    currentDate = new DateTime(info.OpenDate.Year,
                        info.OpenDate.Month,
                        info.OpenDate.Day);
                }

                // The last trade flushes the open day, because no later trade will trigger the
                // store in the else branch. If there are no transactions the loop never runs and
                // the list stays empty.
                if (i == transactions.Count)
                {
                    list.Add(new Chart002DataItem
                    {
                        TradeDate = currentDate,
                        AccountValue = currentDepositSum
                    });
                }

                i++;
            }

            return list;
        }

        /// <summary>
        /// Builds an off-screen 1024×500 line chart of Chart002Data. BeginUpdate and EndUpdate
        /// batch the configuration so the chart lays out once.
        /// </summary>
        private void initAccountChart()
        {
            accountValueDateChart = new C1Chart();
            accountValueDateChart.BeginUpdate();
            accountValueDateChart.Width = 1024;
            accountValueDateChart.Height = 500;
            // Reading Chart002Data here runs its queries, so the chart reflects the current
            // ReportFromDate and ReportToDate.
            accountValueDateChart.Data.ItemsSource = Chart002Data;

            //series01
            accountValueDateChart.Data.Children.Add(new XYDataSeries
            {
                Label = "Account",
                AxisY = "ay01",
                XValueBinding = new Binding("TradeDate"),
                ValueBinding = new Binding("AccountValue"),
                ChartType = ChartType.Line,
            });

            //axis ay01
            accountValueDateChart.View.Axes.Add(new Axis
            {
                AxisType = AxisType.Y,
                Name = "ay01",
                Title = "账户净值",
                MajorGridStroke = accountValueDateChart.View.AxisY.MinorGridStroke
            });

            // The X values are DateTime, so the axis is switched to time mode to label dates.
            accountValueDateChart.View.AxisX.IsTime = true;

            // Must pair with BeginUpdate above, or the chart stays in update mode.
            accountValueDateChart.EndUpdate();
        }

        /// <summary>
        /// Raised once by Render before any section prints. It fills the static report fields by
        /// name, and each name must exist in the loaded report definition.
        /// </summary>
        private void c1Report_StartReport(object sender, EventArgs e)
        {
            C1.C1Report.C1Report c1Report = (C1.C1Report.C1Report)sender;

            //init reportDateLabel
            C1.C1Report.Field field = c1Report.Fields["reportDateLabel"];
            // Both dates are formatted as yyyy-MM-dd. The time-of-day parts of the date properties
            // do not appear.
            field.Text = ReportFromDate.ToString("yyyy-MM-dd") + " 至 "
                + ReportToDate.ToString("yyyy-MM-dd");

            ///////////////////////////////////////////
            //综合数据
            ///////////////////////////////////////////
            field = c1Report.Fields["totalNetProfit"];
            // Each assignment copies a string that FillReportField prepared earlier. This handler
            // does no calculation of its own.
            field.Text = strTotalNetProfit;

            field = c1Report.Fields["crossProfit"];
            field.Text = strCrossProfit;

            field = c1Report.Fields["crossLoss"];
            field.Text = strCrossLoss;

            field = c1Report.Fields["expectedPayoff"];
            field.Text = strExpectedPayoff;

            field = c1Report.Fields["profitFactor"];
            field.Text = strProfitFactor;

            // The field name is spelled as the report definition expects, and the same name is
            // checked in c1Report_PrintSection.
            field = c1Report.Fields["transactinsCount"];
            field.Text = strTransactionCount;

            field = c1Report.Fields["maximalDrawdown"];
            field.Text = strMaximalDrawdown;

            ///////////////////////////////////////////
            //数据细目
            ///////////////////////////////////////////
            field = c1Report.Fields["profitTrades"];
            field.Text = strProfitTrades;

            field = c1Report.Fields["lossTrades"];
            field.Text = strLossTrades;

            field = c1Report.Fields["largestProfitTrade"];
            field.Text = strLargestProfitTrade;

            field = c1Report.Fields["largestLossTrade"];
            field.Text = strLargestLossTrade;

            field = c1Report.Fields["averageProfitTrade"];
            field.Text = strAverageProfitTrade;

            field = c1Report.Fields["averageLossTrade"];
            field.Text = strAverageLossTrade;

            field = c1Report.Fields["longTransactions"];
            field.Text = strLongTransactions;

            field = c1Report.Fields["shortTransactions"];
            field.Text = strShortTransactions;

            field = c1Report.Fields["maxConsecutiveWins"];
            field.Text = strMaxConsecutiveWins;

            field = c1Report.Fields["maxConsecutiveLosses"];
            field.Text = strMaxConsecutiveLosses;

            field = c1Report.Fields["maxConsecutiveProfit"];
            field.Text = strMaxConsecutiveProfit;

            field = c1Report.Fields["maxConsecutiveLoss"];
            field.Text = strMaxConsecutiveLoss;

            field = c1Report.Fields["averageConsecutiveWin"];
            field.Text = strAverageConsecutiveWins;

            field = c1Report.Fields["averageConsecutiveLoss"];
            field.Text = strAverageConsecutiveLosses;
        }

        /// <summary>
        /// Raised for each section as it prints. It colours numeric fields green when zero or
        /// positive and red when negative.
        /// </summary>
        private void c1Report_PrintSection(object sender, C1.C1Report.ReportEventArgs e)
        {
            C1.C1Report.C1Report c1Report = (C1.C1Report.C1Report)sender;

            // The colours are looked up on every section event. Each resource must exist, and its
            // string form must be an HTML colour (such as "#RRGGBB") that ColorTranslator.FromHtml
            // can parse; it is then copied channel by channel into a WPF Color, dropping alpha.
            System.Drawing.Color profitTextGreenColour =
                System.Drawing.ColorTranslator.FromHtml(Application.Current.TryFindResource("ProfitTextGreenColour").ToString());
            System.Windows.Media.Color profitTextGreenColourMedia = System.Windows.Media.Color.FromRgb(profitTextGreenColour.R,
                                                                 profitTextGreenColour.G,
                                                                 profitTextGreenColour.B);

            System.Drawing.Color lossTextRedColour =
                 System.Drawing.ColorTranslator.FromHtml(Application.Current.TryFindResource("LossTextRedColour").ToString());
            System.Windows.Media.Color lossTextRedColourMedia = System.Windows.Media.Color.FromRgb(lossTextRedColour.R,
                                                                 lossTextRedColour.G,
                                                                 lossTextRedColour.B);

            //-------------------------------------------------------------------
            //....set the color according to profit/loss
            if (e.Section == C1.C1Report.SectionTypeEnum.GroupHeader1)
            {
                // Every field in the first group header is checked. Only fields whose Value is a
                // decimal get a profit or loss colour.
                foreach (C1.C1Report.Field field in c1Report.Sections[C1.C1Report.SectionTypeEnum.GroupHeader1].Fields)
                {
                    // The transaction count is forced to black because a count is never a profit
                    // or loss.
                    if (field.Name == "transactinsCount")
                    {
                        field.ForeColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                    }
                    else if (field.Value is decimal)
                    {
                        // A value of zero falls into the green branch, since the test is value >=
                        // 0.
                        decimal value = (decimal)field.Value;

                        if (value < 0)
                        {
                            field.ForeColor = lossTextRedColourMedia;
                        }
                        else if (value >= 0)
                        {
                            field.ForeColor = profitTextGreenColourMedia;
                        }
                        else
                        {
                            field.ForeColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                        }
                    }
                }
            }


            //-------------------------------------------------------------------
            //....set the color according to profit/loss
            if (e.Section == C1.C1Report.SectionTypeEnum.Footer)
            {
                // Only the field named "netProfitField" is coloured in the footer, and only when
                // its value is a decimal at print time.
                C1.C1Report.Field field01 = c1Report.Fields["netProfitField"];

                if (field01.Value is decimal)
                {
                    decimal value = (decimal)field01.Value;

                    if (value < 0)
                    {
                        field01.ForeColor = lossTextRedColourMedia;
                    }
                    else if (value >= 0)
                    {
                        field01.ForeColor = profitTextGreenColourMedia;
                    }
                    else
                    {
                        field01.ForeColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                    }
                }
            }

            c1Report.EndInit();
        }

        /// <summary>
        /// Computes every summary figure and stores it as text in the str fields. Most counts and
        /// sums cover every transaction with TypeId 1, whatever its date. Only the streak and
        /// drawdown loop is limited to the date range and to StateId 2.
        /// </summary>
        private void FillReportField()
        {
            /////////////////////////////////////////
            //初始入金
            decimal originalDepositSum;
            // The balance carried in from before ReportFromDate, guarded by Any for the same
            // empty-sum reason as in CreateChart002Data.
            if (journalEntities.Transaction.Any(o => o.OpenDate < ReportFromDate))
            {
                originalDepositSum = journalEntities.Transaction.Where(o => o.OpenDate < ReportFromDate).Sum(o => o.NetProfit);
            }
            else
            {
                originalDepositSum = 0;
            }

            /////////////////////////////////////////
            //净（总）获利
            decimal totalNetProfit = originalDepositSum;
            // totalNetProfit and currentTotalNetProfit both start from the carried-in balance. The
            // loop below updates currentTotalNetProfit for every trade, but adds to totalNetProfit
            // only for the first trade.
            decimal currentTotalNetProfit = originalDepositSum;

            /////////////////////////////////////////
            //净获利额
            decimal netProfit = 0;
            // Each Any guard keeps Sum, Max or Min away from an empty set and leaves the default
            // of 0 when nothing matches.
            if (journalEntities.Transaction.Any(o => o.TypeId == 1))
            {
                netProfit =
                    journalEntities.Transaction.Where(o => o.TypeId == 1).Select(o => o.NetProfit).Sum();
            }

            /////////////////////////////////////////
            //总毛获利额, profitFactor相关的计算
            decimal grossProfit = 0;
            if (journalEntities.Transaction.Any(o => o.TypeId == 1 && o.NetProfit > 0))
            {
                grossProfit =
                    journalEntities.Transaction.Where(o => o.TypeId == 1 && o.NetProfit > 0).Select(o => o.NetProfit).Sum();
            }

            /////////////////////////////////////////
            //总毛亏损，profitFactor相关的计算
            decimal grossLoss = 0;
            // grossLoss is a sum of negative values, so it is zero or negative.
            if (journalEntities.Transaction.Any(o => o.TypeId == 1 && o.NetProfit < 0))
            {
                grossLoss =
                    journalEntities.Transaction.Where(o => o.TypeId == 1 && o.NetProfit < 0).Select(o => o.NetProfit).Sum();
            }

            /////////////////////////////////////////
            //总保证金
            decimal overheadSpends = 0;
            // Sums Fee over TypeId 1 transactions. This value is later formatted into
            // strExpectedPayoff.
            if (journalEntities.Transaction.Any(o => o.TypeId == 1))
            {
                overheadSpends =
                    journalEntities.Transaction.Where(o => o.TypeId == 1).Select(o => o.Fee).Sum();
            }

            /////////////////////////////////////////
            //最大盈利
            decimal largestProfitTrade = 0;
            if (journalEntities.Transaction.Any(o => o.TypeId == 1 && o.NetProfit > 0))
            {
                largestProfitTrade =
                    journalEntities.Transaction.Where(o => o.TypeId == 1 && o.NetProfit > 0).Max(o => o.NetProfit);
            }

            /////////////////////////////////////////
            //最大亏损
            decimal largestLossTrade = 0;
            // Min picks the most negative NetProfit, so the result is zero or negative.
            if (journalEntities.Transaction.Any(o => o.TypeId == 1 && o.NetProfit < 0))
            {
                largestLossTrade =
                    journalEntities.Transaction.Where(o => o.TypeId == 1 && o.NetProfit < 0).Min(o => o.NetProfit);
            }

            /////////////////////////////////////////
            //盈利总数
            int profitTrades = journalEntities.Transaction.Count(o => o.TypeId == 1 && o.NetProfit > 0);

            /////////////////////////////////////////
            //亏损总数
            int lossTrades = journalEntities.Transaction.Count(o => o.TypeId == 1 && o.NetProfit < 0);

            /////////////////////////////////////////
            //多单总数
            int longTransactions = journalEntities.Transaction.Count(o => o.OpenDirection.Equals("Buy"));

            /////////////////////////////////////////
            //空单总数
            int shortTransactions = journalEntities.Transaction.Count(o => o.OpenDirection.Equals("Sell"));

            /////////////////////////////////////////
            //多单赢利
            int longTransactionsWon =
                journalEntities.Transaction.Count(o => o.OpenDirection.Equals("Buy") && o.NetProfit > 0);

            /////////////////////////////////////////
            //空单赢利
            int shortTransactionsWon =
                journalEntities.Transaction.Count(o => o.OpenDirection.Equals("Sell") && o.NetProfit > 0);

            /////////////////////////////////////////
            //交易总次数
            int transactionCount = journalEntities.Transaction.Count(o => o.TypeId == 1);

            /////////////////////////////////////////
            //统计所有记录并按照时间排序
            var transactions = new ObservableCollection<Transaction>(
                (from o in journalEntities.Transaction
                 where o.OpenDate >= ReportFromDate && o.OpenDate <= ReportToDate
                 && o.TypeId == 1 && o.StateId == 2
                 orderby o.OpenDate ascending
                 select o));

            // Streak state: lastprofit is the sign of the run in progress, i its trade count and
            // sumall its NetProfit total.
            bool isfirst = true;    //是否是第一个
            bool lastprofit = false; //截至昨天为止,最后一笔交易是否是盈利
            int i = 0; //当前连续交易的笔数
            decimal sumall = 0;
            // Receives each finished run. The last run is added after the loop.
            var list = new System.Collections.ObjectModel.Collection<ConseItem>();

            //...遍历每笔交易并进行统计
            foreach (var info in transactions)
            {
                //如果是第一个
                if (isfirst)
                {
                    // The first trade sets the initial sign, so that the branches below extend the
                    // run rather than closing an empty one.
                    isfirst = false;
                    if (info.NetProfit > 0)
                        lastprofit = true;
                        
                    i = 0;
                    sumall = 0;
                    // From the first trade on, originalDepositSum serves as the lowest running
                    // balance seen. It starts at carried-in balance plus first trade, and
                    // totalNetProfit gets the same value.
                    originalDepositSum += info.NetProfit;
                    totalNetProfit += info.NetProfit;
                }

                ///////////////////////////////////////
                //最大盈利
                if (info.NetProfit > 0)
                {
                    // Example: trades +10, +20, -5, +7. The first two build a run (2, 30). The -5
                    // closes it and starts (1, -5). The +7 closes that and starts (1, 7), which is
                    // added after the loop. The list ends as (2, 30), (1, -5), (1, 7).
                    if (lastprofit)
                    {
                        // A profit continues an existing winning run.
                        i++;
                        sumall += info.NetProfit;
                    }
                    else
                    {
                        //记录亏损
                        list.Add(new ConseItem()
                        {
                            TradeCount = i,
                            ProfitSum = sumall,
                        });

                        lastprofit = true;
                        i = 1;
                        // A sign change starts a new run with this trade as its first member.
                        sumall = info.NetProfit;
                    }
                }

                ///////////////////////////////////////
                //最大亏损
                if (info.NetProfit < 0)
                {
                    // The loss branch mirrors the profit branch. A trade with NetProfit exactly 0
                    // takes neither branch and leaves the run unchanged.
                    if (!lastprofit)
                    {
                        i++;
                        sumall += info.NetProfit;
                    }
                    else
                    {
                        //记录盈利
                        list.Add(new ConseItem()
                        {
                            TradeCount = i,
                            ProfitSum = sumall,
                        });

                        lastprofit = false;
                        i = 1;
                        sumall = info.NetProfit;
                    }
                }

                /////////////////////////////////////////
                //计算最大回撤（%）
                currentTotalNetProfit += info.NetProfit;

                if (originalDepositSum > currentTotalNetProfit)
                {
                    // Only a lower running balance replaces the stored value, so after the loop it
                    // holds the minimum.
                    originalDepositSum = currentTotalNetProfit;
                }
            }

            //记录最后一段连续交易
            if (i > 0)
            {
                list.Add(new ConseItem()
                {
                    TradeCount = i,
                    ProfitSum = sumall,
                });
            }

            /////////////////////////////////////////
            //交易总次数
            strTransactionCount = transactionCount.ToString();

            /////////////////////////////////////////
            //净（总）获利额
            strTotalNetProfit = netProfit.ToString("F");

            /////////////////////////////////////////
            //总毛获利额
            strCrossProfit = grossProfit.ToString("F");

            /////////////////////////////////////////
            //总毛亏损
            strCrossLoss = grossLoss.ToString("F");

            /////////////////////////////////////////
            //数学期望值
            strExpectedPayoff = overheadSpends.ToString("F");

            /////////////////////////////////////////
            //盈利因子
            if (grossLoss != 0)
            {
                // With grossProfit 300 and grossLoss -120, this gives |300 / -120| = 2.5, written
                // as "2.50". The text is left unset when there are no losses.
                strProfitFactor = (Math.Abs(grossProfit / grossLoss)).ToString("F");
            }

            /////////////////////////////////////////
            //最大缩回
            if (totalNetProfit != 0)
            {
                // Continuing the drawdown example: 80 and 110 give "80.00 / 72.73 %", because 80 /
                // 110 × 100 ≈ 72.727. The guard avoids dividing by zero.
                strMaximalDrawdown = originalDepositSum.ToString("F") + " / "
                + (originalDepositSum / totalNetProfit * 100).ToString("F") + " %";
            }

            /////////////////////////////////////////
            //获利的交易
            strProfitTrades = profitTrades.ToString();

            /////////////////////////////////////////
            //亏损的交易
            strLossTrades = lossTrades.ToString();

            /////////////////////////////////////////
            //最大盈利的交易
            strLargestProfitTrade = largestProfitTrade.ToString("F");

            /////////////////////////////////////////
            //最大亏损的交易
            strLargestLossTrade = largestLossTrade.ToString("F");

            /////////////////////////////////////////
            //平均获利的交易
            if (profitTrades != 0)
            {
                // This is the mean NetProfit of winning trades. Both inputs cover all dates, not
                // only the report range.
                strAverageProfitTrade = (grossProfit / profitTrades).ToString("F");
            }

            /////////////////////////////////////////
            //平均亏损的交易
            if (lossTrades != 0)
            {
                // grossLoss is negative, so the average loss is negative too.
                strAverageLossTrade = (grossLoss / lossTrades).ToString("F");
            }

            /////////////////////////////////////////
            //多单交易
            if (longTransactions != 0)
            {
                // Example: 4 buys with 3 winners gives "4 (75.00 %)". The "P" format multiplies by
                // 100, and its exact symbol placement follows the current culture.
                strLongTransactions = longTransactions
                    + " ("
                    + ((float)longTransactionsWon / (float)longTransactions).ToString("P")
                    + ")";
            }

            /////////////////////////////////////////
            //空单交易
            if (shortTransactions != 0)
            {
                // Built the same way for sell trades, using the sell count and its winners.
                strShortTransactions = shortTransactions
                    + " ("
                    + ((float)shortTransactionsWon / (float)shortTransactions).ToString("P")
                    + ")";
            }

            // Streak figures come only from the runs collected in the date-limited loop. Each sign
            // is handled independently, so a range with only wins leaves the loss texts unset.
            if(list.Count > 0)
            {
                if(list.Any(t=>t.ProfitSum > 0))
                {
                    //最大（金额）盈利树木（金额）
                    var max = list.Where(t => t.ProfitSum > 0).OrderByDescending(t=>t.TradeCount).First();
                    // This is the run with the most trades. OrderByDescending is stable, so on a
                    // tie the earliest run in the list wins. Its count is followed by its amount.
                    strMaxConsecutiveWins = max.TradeCount.ToString() + "笔 (" + max.ProfitSum.ToString("F") + ")";

                    //0001最大（金额）盈利树木（金额）
                    max = list.Where(t => t.ProfitSum > 0).OrderByDescending(t => t.ProfitSum).First();
                    // This is the run with the largest total. Its amount is followed by its trade
                    // count.
                    strMaxConsecutiveProfit = max.ProfitSum.ToString("F") + "(" + max.TradeCount.ToString() + "笔)";

                    //平均连续盈利次数
                    decimal streakSum = list.Where(t => t.ProfitSum > 0).Select(t=>t.ProfitSum).Sum();
                    int streakCount = list.Where(t => t.ProfitSum > 0).Count();

                    if (streakCount != 0)
                    {
                        // This is the mean amount per winning run, not the mean run length. In the
                        // loop example, (30 + 7) / 2 gives "18.50".
                        strAverageConsecutiveWins = (streakSum / streakCount).ToString("F");

                    }
                }

                if (list.Any(t => t.ProfitSum < 0))
                {
                    //最大（金额）亏损树木（金额）
                    var max = list.Where(t => t.ProfitSum < 0).OrderByDescending(t => t.TradeCount).First();
                    strMaxConsecutiveLosses = max.TradeCount.ToString() + "笔 (" + max.ProfitSum.ToString("F") + ")";

                    //0001最大（金额）亏损树木（金额）
                    max = list.Where(t => t.ProfitSum < 0).OrderBy(t => t.ProfitSum).First();
                    strMaxConsecutiveLoss = max.ProfitSum.ToString("F") + " (" + max.TradeCount.ToString() + "笔)";

                    //平均连续亏损次数
                    decimal streakSum = list.Where(t => t.ProfitSum < 0).Select(t => t.ProfitSum).Sum();
                    int streakCount = list.Where(t => t.ProfitSum < 0).Count();

                    if (streakCount != 0)
                    {
                        // This is the mean amount per losing run, so it is negative.
                        strAverageConsecutiveLosses = (streakSum / streakCount).ToString("F");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ReportDocument property.
        /// </summary>
		private FixedDocumentSequence _reportDocument = null;
		/// <summary>
		/// Bound by the report viewer and set by CreateReport after each render.
		/// </summary>
		public FixedDocumentSequence ReportDocument
		{
			get
			{
				return _reportDocument;
			}

			set
			{
				// An equal value returns early, so nothing is raised when the same document is
				// assigned again.
				if (_reportDocument == value)
				{
					return;
				}

                RaisePropertyChanging(ReportDocumentPropertyName);
				_reportDocument = value;
                RaisePropertyChanged(ReportDocumentPropertyName);
			}
		}

        /// <summary>
        /// Gets the LoadReportName property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public const string LoadReportNamePropertyName = "LoadReportName";

        /// <summary>
        /// A file name resolved against AppDomain.CurrentDomain.BaseDirectory in CreateReport, so
        /// the XML definition must sit beside the executable.
        /// </summary>
        private string _loadReportName = "TraderTransactionStatisticalReport.xml";

        /// <summary>
        /// Sets and gets the LoadReportName property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string LoadReportName
        {
            get
            {
                return _loadReportName;
            }

            set
            {
                if (_loadReportName == value)
                {
                    return;
                }

                RaisePropertyChanging(LoadReportNamePropertyName);
                _loadReportName = value;
                RaisePropertyChanged(LoadReportNamePropertyName);
            }
        }

        /// <summary>
        /// Gets the ReportFromDate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public const string ReportFromDatePropertyName = "ReportFromDate";

        /// <summary>
        /// Defaults to the moment of construction, time of day included. Every lower-bound
        /// comparison against OpenDate uses this full value.
        /// </summary>
        private DateTime _reportFromDate = DateTime.Now;

        /// <summary>
        /// Sets and gets the ReportFromDate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public DateTime ReportFromDate
        {
            get
            {
                return _reportFromDate;
            }

            set
            {
                // Changing the date does not rebuild anything. The new range only takes effect the
                // next time the report command or Chart002Data is used.
                if (_reportFromDate == value)
                {
                    return;
                }

                RaisePropertyChanging(ReportFromDatePropertyName);
                _reportFromDate = value;
                RaisePropertyChanged(ReportFromDatePropertyName);
            }
        }

        /// <summary>
        /// Gets the ReportToDate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public const string ReportToDatePropertyName = "ReportToDate";

        /// <summary>
        /// Also defaults to construction time, so until it is set the range covers an instant and
        /// selects almost no transactions.
        /// </summary>
        private DateTime _reportToDate = DateTime.Now;

        /// <summary>
        /// Sets and gets the ReportToDate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public DateTime ReportToDate
        {
            get
            {
                return _reportToDate;
            }

            set
            {
                if (_reportToDate == value)
                {
                    return;
                }

                RaisePropertyChanging(ReportToDatePropertyName);
                _reportToDate = value;
                RaisePropertyChanged(ReportToDatePropertyName);
            }
        }

        /// <summary>
        /// Gets the RenderingProgress property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public const string RenderingProgressPropertyName = "RenderingProgress";

        private int _renderingProgress = 0;

        /// <summary>
        /// Sets and gets the RenderingProgress property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public int RenderingProgress
        {
            get
            {
                return _renderingProgress;
            }

            set
            {
                if (_renderingProgress == value)
                {
                    return;
                }

                RaisePropertyChanging(RenderingProgressPropertyName);
                _renderingProgress = value;
                RaisePropertyChanged(RenderingProgressPropertyName);
            }
        }

        /// <summary>
        /// Gets the RenderingPanelVisibility property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public const string RenderingPanelVisibilityPropertyName = "RenderingPanelVisibility";

        /// <summary>
        /// Collapsed by default. CreateReport makes it visible at the start and collapses it again
        /// after rendering, inside the same call.
        /// </summary>
        private Visibility _renderingPanelVisibility = Visibility.Collapsed;

        /// <summary>
        /// Sets and gets the RenderingPanelVisibility property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Visibility RenderingPanelVisibility
        {
            get
            {
                return _renderingPanelVisibility;
            }

            set
            {
                // Change notification is raised only when the value actually changes, the same
                // pattern every property here follows.
                if (_renderingPanelVisibility == value)
                {
                    return;
                }

                RaisePropertyChanging(RenderingPanelVisibilityPropertyName);
                _renderingPanelVisibility = value;
                RaisePropertyChanged(RenderingPanelVisibilityPropertyName);
            }
        }
	}
}
