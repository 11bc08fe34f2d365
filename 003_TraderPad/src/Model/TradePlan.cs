using System;
using GalaSoft.MvvmLight;

namespace TraderPad.Model
{
    public class TradePlan : ViewModelBase
    {
        /// <summary>
        /// The <see cref="TheTradePlan" /> property's name.
        /// </summary>
        public const string TheTradePlanPropertyName = "TheTradePlan";

        private Plan _tradePlan;

        public TradePlan(Plan tradePlan)
        {
            _tradePlan = tradePlan;

            this._tradePlan.PropertyChanged += OnTradePlanChanged;
        }

        private void OnTradePlanChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Sets and gets the TheTradePlan property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Plan TheTradePlan
        {
            get
            {
                return _tradePlan;
            }

            set
            {
                if (_tradePlan == value)
                {
                    return;
                }

                _tradePlan.PropertyChanged -= OnTradePlanChanged;
                _tradePlan = value;
                _tradePlan.PropertyChanged += OnTradePlanChanged;
                RaisePropertyChanged(TheTradePlanPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="Id" /> property's name.
        /// </summary>
        public const string IdPropertyName = "Id";

        /// <summary>
        /// Sets and gets the Id property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public int Id
        {
            get
            {
                return _tradePlan.TradePlanID;
            }

            set
            {
                if (_tradePlan.TradePlanID == value)
                {
                    return;
                }

                _tradePlan.TradePlanID = value;
                RaisePropertyChanged(IdPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="LabelId" /> property's name.
        /// </summary>
        public const string LabelIdPropertyName = "LabelId";

        /// <summary>
        /// Sets and gets the LabelId property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public int LabelId
        {
            get
            {
                return _tradePlan.LabelId.GetValueOrDefault();
            }

            set
            {
                if (_tradePlan.LabelId == value)
                {
                    return;
                }

                _tradePlan.LabelId = value;
                RaisePropertyChanged(LabelIdPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="Title" /> property's name.
        /// </summary>
        public const string TitlePropertyName = "Title";

        /// <summary>
        /// Sets and gets the Title property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string Title
        {
            get
            {
                return _tradePlan.Title;
            }

            set
            {
                if (_tradePlan.Title == value)
                {
                    return;
                }

                _tradePlan.Title = value;
                RaisePropertyChanged(TitlePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="Content" /> property's name.
        /// </summary>
        public const string ContentPropertyName = "Content";

        /// <summary>
        /// Sets and gets the Content property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string Content
        {
            get
            {
                return _tradePlan.Content;
            }

            set
            {
                if (_tradePlan.Content == value)
                {
                    return;
                }

                _tradePlan.Content = value;
                RaisePropertyChanged(ContentPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="DateTime" /> property's name.
        /// </summary>
        public const string DateTimePropertyName = "DateTime";

        /// <summary>
        /// Sets and gets the DateTime property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return _tradePlan.DateTime;
            }

            set
            {
                if (_tradePlan.DateTime == value)
                {
                    return;
                }

                _tradePlan.DateTime = value;
                RaisePropertyChanged(DateTimePropertyName);
            }
        }

        /// <summary>
        /// The <see cref="Label" /> property's name.
        /// </summary>
        public const string LabelPropertyName = "Label";

        /// <summary>
        /// Sets and gets the Label property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public TPLabel Label
        {
            get
            {
                return _tradePlan.Label;
            }

            set
            {
                if (_tradePlan.Label == value)
                {
                    return;
                }

                _tradePlan.Label = value;
                RaisePropertyChanged(LabelPropertyName);
            }
        }
    }
}
