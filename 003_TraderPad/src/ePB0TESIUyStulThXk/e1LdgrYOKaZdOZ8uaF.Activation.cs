using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using e7BP3PVwhdXIwVUirr = Licensing.ArithmeticLicenseProvider.StatusChangedHandler;
namespace ePB0TESIUyStulThXk
{
	internal partial class e1LdgrYOKaZdOZ8uaF : LicenseProvider
	{
		private sealed partial class eaRcMjl8dDA2GcYaOg
		{
			internal bool eqv82WI1g(byte[] e)
			{
				try
				{
					MemoryStream memoryStream = new MemoryStream(e);
					BinaryReader binaryReader = new BinaryReader(memoryStream);
					memoryStream.Position = 0L;
					int count = binaryReader.ReadInt32();
					byte[] header = binaryReader.ReadBytes(count);
					byte[] body = binaryReader.ReadBytes((int)memoryStream.Length - 4 - header.Length);
					binaryReader.Close();
					string content = System.Text.Encoding.Unicode.GetString(body, 0, body.Length);
					this.eM60wDqtd.Clear();
					this.eHckslBQjA.Clear();
					string[] pairs = content.Split(new char[]
					{
						'|'
					});
					for (int i = 0; i < pairs.Length / 2; i++)
					{
						string key = pairs[i * 2];
						string value = pairs[i * 2 + 1];
						switch (key)
						{
						case "CancelOrders":
							this.e8YJ4v11U = this.eIeHJN6yG(value);
							continue;
						case "ReportBugs":
							this.ermMvTgPC = this.eIeHJN6yG(value);
							continue;
						case "LicenseName":
							this.eE4nCSh6H = this.eFd3vC4ix(value);
							continue;
						case "ShowStatusbar":
							this.eJGtPLSy4 = this.eIeHJN6yG(value);
							continue;
						case "ShowOutbar":
							this.ewIh4yxr7 = this.eIeHJN6yG(value);
							continue;
						case "ShowMultipleTabs":
							this.eDlGovqbm = this.eIeHJN6yG(value);
							continue;
						case "CancelPositions":
							this.eCGSveUhV = this.eIeHJN6yG(value);
							continue;
						case "FormCaption":
							this.eObuDyymk = this.eIeHJN6yG(value);
							continue;
						case "SimulateTrader":
							this.eJr4Bmfhv = this.eIeHJN6yG(value);
							continue;
						case "ActOnAdvisor":
							this.eddOhBKy1 = this.eIeHJN6yG(value);
							continue;
						case "UsesSoftwarePlatformFees":
							this.eLh7gIGYG = this.eIeHJN6yG(value);
							continue;
						case "AnalyzeTrades":
							this.euyL6rM4V = this.eIeHJN6yG(value);
							continue;
						case "NovelDistributor":
							this.easTm7MR0 = this.eFd3vC4ix(value);
							continue;
						case "ShiftContractRoll":
							this.eS2NNABcM = this.eIeHJN6yG(value);
							continue;
						case "AllowedOrderSend":
							this.eahCRPDVM = this.eIeHJN6yG(value);
							continue;
						case "DataType":
							this.eIqmwoKeS = this.eIeHJN6yG(value);
							continue;
						case "ForceMDSUpdate":
							this.eEbYX5hIh = this.eIeHJN6yG(value);
							continue;
						case "HistoryBasedOnMds":
							this.eMcysLie9 = this.eFd3vC4ix(value);
							continue;
						case "FormCaption2":
							this.eTHE6Y1CY = this.eIeHJN6yG(value);
							continue;
						case "AuthorizedFeatures":
							this.eOIP5BHIp = this.ejXISJbYU(value);
							continue;
						case "TaxLots":
							this.eIUpDmwHD = this.eFd3vC4ix(value);
							continue;
						case "ProductName":
							this.ek7bZLhDR = this.ejXISJbYU(value);
							continue;
						case "BackTestPeriod":
							this.e5tW25j68 = this.ejXISJbYU(value);
							continue;
						case "AllowedFeatures":
							this.e76DWGAmW = this.eIeHJN6yG(value);
							continue;
						case "ForceStatusUpdate":
							this.ebB1ev4PQ = this.eIeHJN6yG(value);
							continue;
						case "DeactivateWith":
							this.eNwX4NUJK = this.ejXISJbYU(value);
							continue;
						case "SignalsHistoryBasedOnMds":
							this.elegOTDrg = this.eIeHJN6yG(value);
							continue;
						case "EntitlementStartDate":
							this.eiJe8DUNn = this.eo6foSAlT(value);
							continue;
						case "UsesMonitoredCalculations":
							this.ea9QQtBlc = this.eIeHJN6yG(value);
							continue;
						case "DaysAllowed":
							this.ewXULU4g8 = this.ejXISJbYU(value);
							continue;
						case "UsesModelFees":
							this.et9RduKDk = this.eIeHJN6yG(value);
							continue;
						case "DaysActive":
							this.e7vv1f1yU = this.ejXISJbYU(value);
							continue;
						case "UsesThresholdFees":
							this.eD990wBXA = this.eIeHJN6yG(value);
							continue;
						case "DaysUsed":
							this.e8UjY6ekk = this.ejXISJbYU(value);
							continue;
						case "SimulationsHistory":
							this.ejdBbVKSq = this.eIeHJN6yG(value);
							continue;
						case "AdvisorsHistory":
							this.eyLoyPPRV = this.ejXISJbYU(value);
							continue;
						case "SimulationsPeriod":
							this.eKRdeJk5i = this.eIeHJN6yG(value);
							continue;
						case "AdvisorsPeriod":
							this.expK40byv = this.eIeHJN6yG(value);
							continue;
						case "SimulationsNotifyAt":
							this.evoVc6stt = this.eIeHJN6yG(value);
							continue;
						case "AdvisorsNotifyAt":
							this.eUIchO19g = this.eIeHJN6yG(value);
							continue;
						case "MaxNumberTickers":
							this.eA4ioS6QB = this.eIeHJN6yG(value);
							continue;
						case "UsesFloatingFees":
							this.eqEa0cGaQ = this.eIeHJN6yG(value);
							continue;
						case "MaxNumberModels":
							this.eITFAtXqT = this.eIeHJN6yG(value);
							continue;
						case "UsesPlatformFees":
							this.em5xkOZR8 = this.eIeHJN6yG(value);
							continue;
						case "MaxClientEquity":
							this.eUNru5hfE = this.eIeHJN6yG(value);
							continue;
						case "AllowProfileMix":
							this.eJM6awGL9 = this.eIeHJN6yG(value);
							continue;
						case "MaxNumberUsers":
							this.eA15rEFZM = this.eIeHJN6yG(value);
							continue;
						case "AllowAdvice":
							this.exgAt6Uur = this.eIeHJN6yG(value);
							continue;
						case "AllowCrashReports":
							this.eN22KI6PM = this.eIeHJN6yG(value);
							continue;
						case "FloatingFees":
							this.e1Wlo0scy = this.eIeHJN6yG(value);
							continue;
						case "Entitlement":
							this.ef8wviSTx = this.eFd3vC4ix(value);
							continue;
						case "LicenseType":
							this.eRcZrRYAM = this.eFd3vC4ix(value);
							continue;
						case "CountryCode":
							this.eN5zhKZKd = this.eFd3vC4ix(value);
							continue;
						case "Version":
							this.eYMkq6Rsxj = this.eFd3vC4ix(value);
							continue;
						case "IssueFix":
							this.eMtkkJGWdR = this.eFd3vC4ix(value);
							continue;
						case "AllowPlayback":
							this.eTDk8DDMFc = this.eFd3vC4ix(value);
							continue;
						case "ActivatedDate":
							this.eOykILVTZm = this.eFd3vC4ix(value);
							continue;
						case "HasAssociates":
							this.e6GkHrdktM = this.eFd3vC4ix(value);
							continue;
						case "ThresholdFees":
							this.eKUk3ZGWDp = this.eFd3vC4ix(value);
							continue;
						case "UsesRegistrationFees":
							this.e20kfdvGQ7 = this.eFd3vC4ix(value);
							continue;
						case "Failures":
						{
							string entries = this.eFd3vC4ix(value);
							string[] entryPairs = entries.Split(new char[]
							{
								'|'
							});
							for (int j = 0; j < entryPairs.Length / 2; j++)
							{
								this.eHckslBQjA.Add(entryPairs[j * 2].Replace("" + " [+++]" + " " + "\0", "|"), entryPairs[j * 2 + 1].Replace("" + "\0" + " : : " + " " + "\0", "|"));
							}
							continue;
						}
						default:
							continue;
						}
					}
					if (this.ebB1ev4PQ || this.elegOTDrg || this.ea9QQtBlc || this.et9RduKDk || this.eD990wBXA || this.ejdBbVKSq)
					{
						this.eKRdeJk5i = false;
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			internal bool eIeHJN6yG(string value)
			{
				if (value == "" + "t" + "1" + "uPZ9-Y")
				{
					return true;
				}
				return false;
			}

			internal int ejXISJbYU(string value)
			{
				return Convert.ToInt32(value);
			}

			internal string eFd3vC4ix(string value)
			{
				if (value.Length != 0)
				{
					byte[] bytes = Convert.FromBase64String(value);
					return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
				}
				return "";
			}

			internal DateTime eo6foSAlT(string value)
			{
				string year = value.Substring(0, 4);
				string month = value.Substring(4, 2);
				string day = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
			}
		}

		internal class eU5TohIxrL5i0VnfLA
		{
			private eZLryWWdhVLsCOtTLW service;

			public eU5TohIxrL5i0VnfLA(string url)
			{
				this.service = new eZLryWWdhVLsCOtTLW(url);
			}

			public byte[] ejGkMmwep(byte[] license)
			{
				return this.service.Activate(license);
			}
		}

		[DebuggerStepThrough]
		[GeneratedCode("wsdl", "2.0.50727.42")]
		[DesignerCategory("code")]
		[WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
		internal class eZLryWWdhVLsCOtTLW : SoapHttpClientProtocol
		{
			private SendOrPostCallback activateOperationCompleted;

			public event e7BP3PVwhdXIwVUirr eVMZH5TQj;

			public eZLryWWdhVLsCOtTLW(string url)
			{
				this.Url = url;
			}

			[SoapDocumentMethod("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			[return: XmlElement(DataType = "base64Binary")]
			public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license)
			{
				object[] results = this.Invoke("" + " " + "@" + "w!t-PY", new object[]
				{
					license
				});
				return (byte[])results[0];
			}

			public IAsyncResult eJ4G3v2Rn(byte[] license, AsyncCallback callback, object asyncState)
			{
				return this.BeginInvoke("" + " " + " %" + "\0", new object[]
				{
					license
				}, callback, asyncState);
			}

			public byte[] eLsTQgJba(IAsyncResult asyncResult)
			{
				object[] results = this.EndInvoke(asyncResult);
				return (byte[])results[0];
			}

			public void eUokFFkew(byte[] license)
			{
				this.eMflR4EXv(license, null);
			}

			public void eMflR4EXv(byte[] license, object userState)
			{
				if (this.activateOperationCompleted == null)
				{
					this.activateOperationCompleted = new SendOrPostCallback(this.OnActivateOperationCompleted);
				}
				this.InvokeAsync("" + " " + "Z" + "kvhgXU", new object[]
				{
					license
				}, this.activateOperationCompleted, userState);
			}

			private void OnActivateOperationCompleted(object arg)
			{
				if (this.eVMZH5TQj != null)
				{
					InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
					this.eVMZH5TQj(this, new e63QIAnb1j5qk4emBV(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
				}
			}

			public void eoESF9NJ2(object userState)
			{
				this.CancelAsync(userState);
			}
		}

		[GeneratedCode("wsdl", "2.0.50727.42")]
		[DebuggerStepThrough]
		[DesignerCategory("code")]
		internal class e63QIAnb1j5qk4emBV : AsyncCompletedEventArgs
		{
			private object[] results;

			internal e63QIAnb1j5qk4emBV(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
			{
				this.results = results;
			}

			[SpecialName]
			public byte[] eJ4G3v2Rn()
			{
				this.RaiseExceptionIfNecessary();
				return (byte[])this.results[0];
			}
		}

		private sealed class eCWbaoNuANufiXQ2jN
		{
			internal static e1LdgrYOKaZdOZ8uaF.eCWbaoNuANufiXQ2jN eUokFFkew;

			internal Timer eMflR4EXv;

			private e1LdgrYOKaZdOZ8uaF.eaRcMjl8dDA2GcYaOg license;

			private Assembly assembly;

			static eCWbaoNuANufiXQ2jN()
			{
			}

			public eCWbaoNuANufiXQ2jN(e1LdgrYOKaZdOZ8uaF.eaRcMjl8dDA2GcYaOg license, Assembly assembly)
			{
				this.assembly = assembly;
				this.license = license;
			}

			public void eJ4G3v2Rn()
			{
				if (eMflR4EXv != null)
				{
					eMflR4EXv.Dispose();
				}
				e1LdgrYOKaZdOZ8uaF.eCWbaoNuANufiXQ2jN.eUokFFkew = null;
			}

			internal void eLsTQgJba(object state)
			{
				try
				{
					eMflR4EXv.Dispose();
				}
				catch
				{
				}
				try
				{
					ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e9errj57L((eqrd1WeI9prH5gU4E0.ehIg4TculnwnOO6W4P)3);
					if (ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)2)
					{
						ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e4YwsCSaT(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
					}
					if (ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)1)
					{
						ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().eM6Cg0WBQ(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
					}
					if (license.e1Wlo0scy)
					{
						e1LdgrYOKaZdOZ8uaF.euVjTsCx3Z2vY7EMIG.eLsTQgJba = new Timer(new TimerCallback(new e1LdgrYOKaZdOZ8uaF.euVjTsCx3Z2vY7EMIG().eJ4G3v2Rn), null, 90000, 30000);
						if (license.eA4ioS6QB)
						{
							try
							{
								e1LdgrYOKaZdOZ8uaF.eLh7gIGYG(Process.GetCurrentProcess().MainWindowHandle, false);
							}
							catch
							{
							}
						}
						string message = license.e6GkHrdktM;
						e1LdgrYOKaZdOZ8uaF.ShowMessage(message);
					}
					if (license.eA4ioS6QB)
					{
						try
						{
							e1LdgrYOKaZdOZ8uaF.eahCRPDVM(e1LdgrYOKaZdOZ8uaF.eIqmwoKeS(), 1);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}
		}

		internal sealed class euVjTsCx3Z2vY7EMIG
		{
			internal static Timer eLsTQgJba;

			internal void eJ4G3v2Rn(object state)
			{
				eLsTQgJba.Dispose();
				try
				{
					e1LdgrYOKaZdOZ8uaF.eahCRPDVM(e1LdgrYOKaZdOZ8uaF.eIqmwoKeS(), 1);
				}
				catch
				{
				}
			}
		}

		private sealed partial class es17ktpM5G7jcOWgX3
		{
			internal static e1LdgrYOKaZdOZ8uaF.es17ktpM5G7jcOWgX3 eUokFFkew;

			internal Timer eMflR4EXv;

			internal int eltcyHSqM;

			internal int eoESF9NJ2;

			private e1LdgrYOKaZdOZ8uaF.eaRcMjl8dDA2GcYaOg eCDAcedav;

			private e1LdgrYOKaZdOZ8uaF.e2wYSroJwkaUHVbeVO eRcEBiEOm;

			private Type ew0XkKNCr;

			private byte[] eVMZH5TQj = new byte[0];

			private byte[] eZZyq4dT1 = new byte[0];

			public es17ktpM5G7jcOWgX3(e1LdgrYOKaZdOZ8uaF.eaRcMjl8dDA2GcYaOg license, e1LdgrYOKaZdOZ8uaF.e2wYSroJwkaUHVbeVO provider, Type type, byte[] firstData, byte[] secondData)
			{
				eCDAcedav = license;
				eRcEBiEOm = provider;
				ew0XkKNCr = type;
				eVMZH5TQj = firstData;
				eZZyq4dT1 = secondData;
			}

			public void eJ4G3v2Rn()
			{
				if (eMflR4EXv != null)
				{
					eMflR4EXv.Dispose();
				}
				e1LdgrYOKaZdOZ8uaF.es17ktpM5G7jcOWgX3.eUokFFkew = null;
			}
		}
	}
}
