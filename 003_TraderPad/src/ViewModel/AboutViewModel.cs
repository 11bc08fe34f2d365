using System;
using GalaSoft.MvvmLight.Command;
using System.Reflection;
using System.Windows;
using System.Diagnostics;

namespace TraderPad.ViewModel
{
    public class AboutViewModel: GalaSoft.MvvmLight.ViewModelBase
    {
        private string _machineId;
        private string _licenseInfo;
        private Visibility _showBuyBtn;

        public AboutViewModel()
        {
            //BuyTraderPad
            this.BuyTraderPad = new RelayCommand(() => Process.Start("mailto:sales@shop.example?subject=TraderPad v3.0购买&body=机器码:" + this.MachineID));
            //License Info
            if (Instance.Instance.GetInstance().VerifyRegInfo() != RegInfoStatus.RegisterSuccessfully)
            {
                _showBuyBtn = Visibility.Visible;
                _licenseInfo = "    软件未激活注册,请复制下右侧机器识别码发送邮件至示例工作室(sales@shop.example)获得注册码进行激活注册";
            }
            else
            {
                _showBuyBtn = Visibility.Collapsed;
                _licenseInfo = "    软件已激活注册,注册码:" + Instance.Instance.GetInstance().GetRegInfo() + ",如有任何问题或建议请发送邮件至示例工作室(sales@shop.example)";
            }

        }

        private RelayCommand _buyTraderPad;

        /// <summary>
        /// Gets the BuyTraderPad command.
        /// </summary>
        public RelayCommand BuyTraderPad
        {
            get
            {
                return _buyTraderPad;
            }

            private set
            {
                _buyTraderPad = value; 
            }
        }
        /// <summary>
        /// The <see cref="MachineID" /> property's name.
        /// </summary>
        public const string MachineIDPropertyName = "MachineID";

        /// <summary>
        /// Gets the MachineID property.
        /// </summary>
        public string MachineID
        {
            get
            {
                return MachineCode.GetMachineCode(false, false, true, false, false, false);
            }
        }
        /// <summary>
        /// The <see cref="VersionInfo" /> property's name.
        /// </summary>
        public const string VersionInfoPropertyName = "VersionInfo";

        /// <summary>
        /// Gets the VersionInfo property.
        /// </summary>
        public string VersionInfo
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// The <see cref="LicenseInfo" /> property's name.
        /// </summary>
        public const string LicenseInfoPropertyName = "LicenseInfo";

        /// <summary>
        /// Sets and gets the LicenseInfo property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public string LicenseInfo
        {
            get
            {
                return _licenseInfo;
            }

            set
            {
                if (_licenseInfo == value)
                {
                    return;
                }

                RaisePropertyChanging(LicenseInfoPropertyName);
                _licenseInfo = value;
                RaisePropertyChanged(LicenseInfoPropertyName);
            }
        }

        /// <summary>
        /// The <see cref="ShowBuyBtn" /> property's name.
        /// </summary>
        public const string ShowBuyBtnPropertyName = "ShowBuyBtn";


        /// <summary>
        /// Sets and gets the ShowBuyBtn property.
        /// Changes to that property's value raise the PropertyChanged event. 
        /// </summary>
        public Visibility ShowBuyBtn
        {
            get
            {
                return _showBuyBtn;
            }

            set
            {
                if (_showBuyBtn == value)
                {
                    return;
                }

                RaisePropertyChanging(ShowBuyBtnPropertyName);
                _showBuyBtn = value;
                RaisePropertyChanged(ShowBuyBtnPropertyName);
            }
        }
    }
}
