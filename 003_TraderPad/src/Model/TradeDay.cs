using System;
using TraderPad.Model;
using System.Drawing;


namespace TraderPad.Model
{
    public class TradeDay : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// The <see cref="TradeCount" /> property's name.
        /// </summary>
        public const string TradeCountPropertyName = "TradeCount";

        /// <summary>
        /// 交易统计
        /// </summary>
        string _tradeCount;
        public string TradeCount
        {
            get
            {
                return _tradeCount;
            }

            set
            {
                if (_tradeCount == value)
                {
                    return;
                }

                _tradeCount = value;
                RaisePropertyChanged(TradeCountPropertyName);
            }
        }
        /// <summary>
        /// The <see cref="NetProfit" /> property's name.
        /// </summary>
        public const string NetProfitPropertyName = "NetProfit";

        /// <summary>
        /// 净利润
        /// </summary>
        decimal _netProfit = 0;
        public decimal NetProfit
        {
            get
            {
                return _netProfit;
            }

            set
            {
                if (_netProfit == value)
                {
                    return;
                }

                _netProfit = value;
                RaisePropertyChanged(NetProfitPropertyName);
            }
        }
        /// <summary>
        /// TradesDate
        /// </summary>
        public const string TradesDatePropertyName = "TradesDate";
        DateTime _tradesDate = DateTime.MinValue;
        public DateTime TradesDate
        {
            get
            {
                return _tradesDate;
            }

            set
            {
                if (_tradesDate == value)
                {
                    return;
                }

                _tradesDate = value;
                RaisePropertyChanged(TradesDatePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TradeDayOfMonth" /> property's name.
        /// </summary>
        public const string TradeDayOfMonthPropertyName = "TradeDayOfMonth";

        string _tradeDayOfMonth;

        public string TradeDayOfMonth
        {
            get
            {
                return _tradeDayOfMonth;
            }

            set
            {
                if (_tradeDayOfMonth == value)
                {
                    return;
                }

                _tradeDayOfMonth = value;
                RaisePropertyChanged(TradeDayOfMonthPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ProfitColor" /> property's name.
        /// </summary>
        public const string ProfitColorPropertyName = "ProfitColor";


        string _profitColor;

        /// <summary>
        /// Sets and gets the ProfitColor property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string ProfitColor
        {
            get
            {
                return _profitColor;
            }

            set
            {
                if (_profitColor == value)
                {
                    return;
                }

                _profitColor = value;
                RaisePropertyChanged(ProfitColorPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="DayColor" /> property's name.
        /// </summary>
        public const string DayColorPropertyName = "DayColor";

        private string _dayColor;

        /// <summary>
        /// Sets and gets the DayColor property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string DayColor
        {
            get
            {
                return _dayColor;
            }

            set
            {
                if (_dayColor == value)
                {
                    return;
                }

                _dayColor = value;
                RaisePropertyChanged(DayColorPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="EmotionIcon" /> property's name.
        /// </summary>
        public const string EmotionIconPropertyName = "EmotionIcon";

        private Image _emotionIcon;

        /// <summary>
        /// Sets and gets the EmotionIcon property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Image EmotionIcon
        {
            get
            {
                return _emotionIcon;
            }

            set
            {
                if (_emotionIcon == value)
                {
                    return;
                }

                _emotionIcon = value;
                RaisePropertyChanged(EmotionIconPropertyName);
            }
        }

        /// <summary>
        /// Initializes a new instance of the TradeDay class.
        /// </summary>
        public TradeDay()
        {
        }
    }
}
