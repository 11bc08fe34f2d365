using System;
using System.Linq;
using GalaSoft.MvvmLight;


namespace TraderPad.Model
{
    public class AppTransaction : ViewModelBase
    {
        /// <summary>
        /// The <see cref="TheTransaction" /> property's name.
        /// </summary>
        public const string TheTransactionPropertyName = "TheTransaction";

        private Transaction _transaction;

        /// <summary>
        /// Sets and gets the TheTransaction property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Transaction TheTransaction
        {
            get
            {
                return _transaction;
            }

            set
            {
                if (_transaction == value)
                {
                    return;
                }

                _transaction = value;
                RaisePropertyChanged(TheTransactionPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="TransactionSymbolName" /> property's name.
        /// </summary>
        public const string TransactionSymbolNamePropertyName = "TransactionSymbolName";

        private string _transactionSymbolName = String.Empty;

        /// <summary>
        /// Sets and gets the TransactionSymbolName property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string TransactionSymbolName
        {
            get
            {
                if (_transactionSymbolName.Equals(String.Empty))
                {
                    return TheTransaction.Symbol.Name;
                }
                return _transactionSymbolName;
            }

            set
            {
                if (_transactionSymbolName == value)
                {
                    return;
                }

                _transactionSymbolName = value;
                RaisePropertyChanged(TransactionSymbolNamePropertyName);
            }
        }

        /// <summary>
        /// 持仓价格
        /// </summary>
        public const string OpenPricePropertyName = "OpenPrice";

        public decimal OpenPrice
        {
            get
            {
                decimal price = new decimal(0);
                Order firstOrder = TheTransaction.Orders.OrderBy(o => o.DateTime).FirstOrDefault();
                if (firstOrder != null)
                {
                    price = firstOrder.ExePrice;
                }
                return price;
            }
        }
        /// <summary>
        /// 平仓价格
        /// </summary>
        public const string ClosePricePropertyName = "ClosePrice";

        public decimal ClosePrice
        {
            get
            {
                decimal price = new decimal(0);
                Order firstOrder = TheTransaction.Orders.Where(o => o.Direction != TheTransaction.OpenDirection).OrderBy(o => o.DateTime).FirstOrDefault();
                if (firstOrder != null)
                {
                    price = firstOrder.ExePrice;
                }
                return price;
            }
        }
        /// <summary>
        /// 交易或者测试
        /// </summary>
        public const string IsTradePropertyName = "IsTrade";

        private bool _isTrade = true;

        public bool IsTrade
        {
            get
            {
                if (TheTransaction.TypeId == 1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 是否处于持仓状态
        /// </summary>
        public const string IsOpenPropertyName = "IsOpen";

        private bool _isOpen = true;

        public bool IsOpen
        {
            get
            {
                if (TheTransaction.StateId == 1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The <see cref="DirectionColor" /> property's name.
        /// </summary>
        public const string DirectionColorPropertyName = "DirectionColor";

        private string _directionColor = string.Empty;

        public string DirectionColor
        {
            get
            {
                if (TheTransaction.OpenDirection != null)
                {
                    if (TheTransaction.OpenDirection.Equals("Buy"))
                    {
                        _directionColor = App.Current.TryFindResource("PressedBorderColor").ToString();
                    }
                    else
                    {
                        _directionColor = App.Current.TryFindResource("EmphasisOperatorColor").ToString();
                    }
                }
                return _directionColor;
            }

        }

        /// <summary>
        /// The <see cref="StateColor" /> property's name.
        /// </summary>
        public const string StateColorPropertyName = "StateColor";

        private string _stateColor = "#707070";

        /// <summary>
        /// Sets and gets the StateColor property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string StateColor
        {
            get
            {
                return _stateColor;
            }

            set
            {
                if (_stateColor.Equals(value))
                {
                    return;
                }

                _stateColor = value;
                RaisePropertyChanged(StateColorPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ProfitColor" /> property's name.
        /// </summary>
        public const string ProfitColorPropertyName = "ProfitColor";

        private string _profitColor = "#707070";

        public string ProfitColor
        {
            get
            {
                if (TheTransaction.NetProfit > 0)
                {
                    _profitColor = App.Current.TryFindResource("PressedBorderColor").ToString();
                }
                else if(TheTransaction.NetProfit < 0)
                {
                    _profitColor = App.Current.TryFindResource("EmphasisOperatorColor").ToString();
                }
                return _profitColor;
            }
        }

        /// <summary>
        /// The <see cref="MaxRiskRate" /> property's name.
        /// </summary>
        public const string MaxRiskRatePropertyName = "MaxRiskRate";

        private float _maxRiskRate = 1;

        /// <summary>
        /// Sets and gets the MaxRiskRate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public float MaxRiskRate
        {
            get
            {
                return _maxRiskRate;
            }

            set
            {
                if (_maxRiskRate.Equals(value))
                {
                    return;
                }

                _maxRiskRate = value;
                RaisePropertyChanged(MaxRiskRatePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="RiskReturnRate" /> property's name.
        /// </summary>
        public const string RiskReturnRatePropertyName = "RiskReturnRate";

        private float _riskReturnRate = 1;

        /// <summary>
        /// Sets and gets the RiskReturnRate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public float RiskReturnRate
        {
            get
            {
                return _riskReturnRate;
            }

            set
            {
                if (_riskReturnRate.Equals(value))
                {
                    return;
                }

                _riskReturnRate = value;
                RaisePropertyChanged(RiskReturnRatePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="HoldingTime" /> property's name.
        /// </summary>
        public const string HoldingTimePropertyName = "HoldingTime";

        private TimeSpan _holdingTime = TimeSpan.MinValue;

        /// <summary>
        /// 持有时间
        /// </summary>
        public TimeSpan HoldingTime
        {
            get
            {
                return _holdingTime;
            }

            set
            {
                if (_holdingTime == value)
                {
                    return;
                }

                _holdingTime = value;
                RaisePropertyChanged(HoldingTimePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ProfitRate" /> property's name.
        /// </summary>
        public const string ProfitRatePropertyName = "ProfitRate";

        private float _profitRate = 0;

        /// <summary>
        /// Sets and gets the ProfitRate property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public float ProfitRate
        {
            get
            {
                return _profitRate;
            }

            set
            {
                if (_profitRate.Equals(value))
                {
                    return;
                }

                _profitRate = value;
                RaisePropertyChanged(ProfitRatePropertyName);
            }
        }


        /// <summary>
        /// Initializes a new instance of the AppTransaction class.
        /// </summary>
        public AppTransaction(Transaction transaction)
        {
            _transaction = transaction;

            this._transaction.PropertyChanged += OnTransactionChanged;
        }

        private void OnTransactionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.RaisePropertyChanged(e.PropertyName);
        }

        public override void Cleanup()
        {
            this._transaction.PropertyChanged -= OnTransactionChanged;
            base.Cleanup();
        }
    }
}
