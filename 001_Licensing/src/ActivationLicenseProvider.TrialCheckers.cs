/*
 * Enforces trial limits from three checker classes whose CheckLicense methods all take the lock on
 * eAxk0R9pcX, so only one updates the shared licence state at a time. LicenseRecord works from a
 * stored date, DayCountChecker adds up elapsed days, and CountChecker counts calls. Each checker
 * writes the encrypted state to a registry value, to a file beside the assembly and to a file
 * under CommonApplicationData, then tests its limit. At the limit it calls the host, disposes its
 * timer, may show a message and, when RequireNetwork is set, starts a RecheckScheduler timer.
 * LicenseRecord and DayCountChecker also raise each other's counters through their static Instance
 * fields.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Threading;
using System.Security.Cryptography;
using System.Management;
using System.Xml;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Diagnostics;
using KeyComponent = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.eKoG1jhoWCVtk05cdT;
namespace Licensing
{
	partial class ActivationLicenseProvider : LicenseProvider
	{
		#region "Evaluation License Event Handler"

		private partial class LicenseRecord
		{
			/// <summary>
			/// The object parameter matches the System.Threading.TimerCallback signature and is
			/// never read.
			/// </summary>
			internal void CheckLicense(object e)
			{
				lock (ActivationLicenseProvider.eAxk0R9pcX)
				{
					// The date only moves forward. If the clock reads earlier than the stored
					// IssueDate, nothing is written and the later stored date is kept. For
					// example, with a stored date of 10 June and a clock showing 5 June, the test
					// at the expiry check still uses 10 June.
					if (DateTime.Compare (DateTime.Now, Context.IssueDate) >= 0)
					{
						Context.IssueDate = System.DateTime.Now;
						// write last time
						try
						{
							string ap = ActivationLicenseProvider.LicenseKeys.SignatureKey;
							string aq = ActivationLicenseProvider.epRkyodKWX + ResourceStrings.StringTable.eqv82WI1g(15104);
							RegistryKey ar = Registry.CurrentUser;
							// When eS2NNABcM returns true the state goes under HKEY_LOCAL_MACHINE,
							// otherwise under HKEY_CURRENT_USER. The same test is repeated before
							// each open, so all three opens use the same hive.
							if(ActivationLicenseProvider.eS2NNABcM())
							{
								ar = Registry.LocalMachine;
							}
							// The key is first opened read-only and created if it is missing. It
							// is then always opened again with write access, because only a
							// writable handle accepts SetValue.
							RegistryKey @as = ar.OpenSubKey (ap + aq, false);
							if (null == @as)
							{
								ar = Registry.CurrentUser;
								if(ActivationLicenseProvider.eS2NNABcM())
								{
									ar = Registry.LocalMachine;
								}
								@as = ar.CreateSubKey (ap + aq);
							}
							ar = Registry.CurrentUser;
							if(ActivationLicenseProvider.eS2NNABcM())
							{
								ar = Registry.LocalMachine;
							}
							@as = ar.OpenSubKey (ap + aq, true);
							if(null != @as)
							{
								// The value is a fresh EncryptPayload of the current Context, so
								// it already holds the IssueDate set just above.
								@as.SetValue (ResourceStrings.StringTable.eqv82WI1g(15110), Context.EncryptPayload (Certificate, Signature));
								@as.Close ();
							}
						}
						catch
						{
						}
						// Each of the three stores has its own try, so a failure in one (for
						// example, no write access to a folder) does not stop the others, and
						// every error is dropped.
						try
						{
							// A blank path or a file that does not exist skips this store.
							if (ResourceStrings.StringTable.eo6foSAlT(PayloadType.Assembly).ToString ().Length > 0 && File.Exists (ResourceStrings.StringTable.eo6foSAlT(PayloadType.Assembly).ToString ()))
							{
								ActivationLicenseProvider.e5tW25j68 (Path.GetDirectoryName (ResourceStrings.StringTable.eo6foSAlT(PayloadType.Assembly).ToString ()) , ActivationLicenseProvider.esfkYr94j1, Context.EncryptPayload (Certificate, Signature));
							}
						}
						catch
						{
						}
						try
						{
							// FileMode.Create truncates any earlier file. The path is built by
							// plain concatenation, so any path separator after the
							// CommonApplicationData folder has to come from HardwareHashKey.
							FileStream @as = new FileStream (Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData) + ActivationLicenseProvider.LicenseKeys.HardwareHashKey + ActivationLicenseProvider.esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
							// Encoding.Unicode writes UTF-16 little-endian bytes with no
							// byte-order mark.
							byte [] at = Encoding.Unicode.GetBytes (Context.EncryptPayload (Certificate, Signature));
							@as.Write (at, 0, at.Length);
							@as.Close ();
						}
						catch
						{
						}
					}

					if (Context.IssueDate >= eCDAcedav.ExpiryDate)
					{
						// Instance is null when no DayCountChecker is active or after
						// ReleaseInstance has run, so the day counter is only raised when one
						// exists.
						if (null != DayCountChecker.Instance)
						{
						DayCountChecker.Instance.DayCount++;
						}


						UsageCount++;

						// With expK40byv set, the exit runs only when UsageCount equals CountLimit
						// exactly; with a limit of 3 it runs on the third tick past the expiry
						// date. Without it, UsageCount is already at least 1 after the increment,
						// so the exit runs on the first tick past that date.
						if ((eCDAcedav.expK40byv && CountLimit == UsageCount) || (false == eCDAcedav.expK40byv && UsageCount > 0))
						{
							// exit

							try
							{
								AssemblyLoader.HostInstance.exujCOJ6O().ey4IOeKAI ((ConfigFlag.HandlerInfo)3);
								if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)2)
								{
									AssemblyLoader.HostInstance.exujCOJ6O().ejovYla9B (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
								}
								if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)1)
								{
									AssemblyLoader.HostInstance.exujCOJ6O().escnFmlo9 (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
								}
								// If CheckTimer is null, the exception goes to the empty catch
								// below, and both the message and the network steps are skipped.
								CheckTimer.Dispose();

								if (true == eCDAcedav.EncryptStorage)
								{
									// The message is a template. The ActivatedKey placeholder gets
									// the expiry date and PayloadTag gets the current time, both
									// formatted with the current culture.
									string au = eCDAcedav.eRcZrRYAM;
									au = au.Replace (ActivationLicenseProvider.LicenseKeys.ActivatedKey, eCDAcedav.ExpiryDate.ToString ());
									au = au.Replace (ActivationLicenseProvider.LicenseKeys.PayloadTag, System.DateTime.Now.ToString ());
									if (eCDAcedav.RequireNetwork)
									{
										// The recheck timer first fires after 90 seconds and then
										// every 30 seconds. It replaces whatever the static
										// CheckTimer field held before.
										ActivationLicenseProvider.RecheckScheduler.CheckTimer = new System.Threading.Timer (new ActivationLicenseProvider.RecheckScheduler().RecheckLicense, null, 90000, 30000);
										try
										{
											ActivationLicenseProvider.eLh7gIGYG (System.Diagnostics.Process.GetCurrentProcess ().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									ActivationLicenseProvider.ShowMessage (au);
								}
								if (eCDAcedav.RequireNetwork)
								{
									try
									{
										ActivationLicenseProvider.eahCRPDVM (ActivationLicenseProvider.eIqmwoKeS (), 1);
									}
									catch
									{
									}
									// Returning from inside the lock statement still releases the
									// lock.
									return;
								}
							}
							catch
							{
							}
						}
					}





				}
			}
		}

		/// <summary>
		/// Adds up the days that have passed between calls, stores the total in
		/// state.LicenseEdition and ends the trial once that total passes terms.TimeoutSeconds.
		/// </summary>
		private class DayCountChecker
		{
			/// <summary>
			/// This static field is the link LicenseRecord uses to reach this checker.
			/// ReleaseInstance clears it.
			/// </summary>
			internal static DayCountChecker Instance = null;
			internal System.Threading.Timer CheckTimer;
			private ActivationLicenseProvider.LicenseSettings terms;
			private ActivationLicenseProvider.LicenseContext state;
			internal int DayLimit;
			internal int DayCount;
			private  Type ownerType;
			/// <summary>
			/// This data and key are passed unchanged to every EncryptPayload call.
			/// </summary>
			private byte[] cipherData = new byte[0];
			private byte[] cipherKey = new byte[0];

			public DayCountChecker(ActivationLicenseProvider.LicenseSettings e, ActivationLicenseProvider.LicenseContext s, Type ap, byte[] aq, byte[] ar)
			{
				terms = e;
				state = s;
				ownerType = ap;
				cipherData = aq;
				cipherKey = ar;
			}

			/// <summary>
			/// Stops further callbacks and removes the static link, so LicenseRecord no longer
			/// raises DayCount.
			/// </summary>
			public void ReleaseInstance ()
			{
				if (null != CheckTimer)
				{
					CheckTimer.Dispose ();
				}

				// Destroy the callback class
				Instance = null;
			}

            internal void CheckLicense(object e)
			{
				lock (ActivationLicenseProvider.eAxk0R9pcX)
				{
					int lastValue = state.LicenseEdition;
					// lastValue equals LicenseEdition, so the test passes whenever the absolute
					// whole-day gap between now and state.ExpiryDate is not zero. For example,
					// with a stored date of 1 March 00:00 and a clock at 3 March 10:00, the gap is
					// 2 days 10 hours and 2 is added. Math.Abs means moving the clock back also
					// adds days.
					if (lastValue != (state.LicenseEdition + System.Math.Abs (System.DateTime.Now.Subtract (state.ExpiryDate).Days)))
					{
						state.LicenseEdition += System.Math.Abs (System.DateTime.Now.Subtract (state.ExpiryDate).Days);
						{
							DateTime be = System.DateTime.Now;
							// The stored date is reset to today at midnight, so the leftover 10
							// hours in the example count toward the next day.
							DateTime ap = new System.DateTime (be.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
							state.ExpiryDate = ap;
							// The new day total is passed to the host.
							AssemblyLoader.HostInstance.exujCOJ6O().eLXqBhV7n (state.LicenseEdition);
							// write last time
							try
							{
								string aq = ActivationLicenseProvider.LicenseKeys.SignatureKey;
								string ar = ActivationLicenseProvider.epRkyodKWX + ResourceStrings.StringTable.eqv82WI1g(15116);
								RegistryKey @as = Registry.CurrentUser;
								if(ActivationLicenseProvider.eS2NNABcM())
								{
									@as = Registry.LocalMachine;
								}
								RegistryKey at = @as.OpenSubKey (aq + ar, false);
								if (null == at)
								{
									@as = Registry.CurrentUser;
									if(ActivationLicenseProvider.eS2NNABcM())
									{
										@as = Registry.LocalMachine;
									}
									at = @as.CreateSubKey (aq + ar);
								}
								@as = Registry.CurrentUser;
								if(ActivationLicenseProvider.eS2NNABcM())
								{
									@as = Registry.LocalMachine;
								}
								at = @as.OpenSubKey (aq + ar, true);
								if(null != at)
								{
									at.SetValue (ResourceStrings.StringTable.eqv82WI1g(15122), state.EncryptPayload (cipherData, cipherKey));
									at.Close ();
								}
							}
							catch
							{
							}
							try
							{
								if (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ().Length > 0 && File.Exists (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ()))
								{
									ActivationLicenseProvider.e5tW25j68 (Path.GetDirectoryName (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ()) , ActivationLicenseProvider.esfkYr94j1, state.EncryptPayload (cipherData, cipherKey));
								}
							}
							catch
							{
							}
							try
							{
								FileStream au = new FileStream (Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData) + ActivationLicenseProvider.LicenseKeys.HardwareHashKey + ActivationLicenseProvider.esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
								byte [] av = Encoding.Unicode.GetBytes (state.EncryptPayload (cipherData, cipherKey));
								au.Write (av, 0, av.Length);
								au.Close ();
							}
							catch
							{
							}
						}
					}
					// The day total is compared with terms.TimeoutSeconds, and the trial ends once
					// the total is strictly greater.
					if (state.LicenseEdition > terms.TimeoutSeconds)
					{

						if (null != LicenseRecord.Instance)
						{
							// LicenseRecord's counter is raised as well, so the count-based exit
							// test there also moves forward.
							LicenseRecord.Instance.UsageCount++;
						}



						DayCount++;

						// This uses the same exit rule as LicenseRecord, with DayLimit and
						// DayCount.
						if ((terms.expK40byv && DayLimit == DayCount) || (false == terms.expK40byv && DayCount > 0))
						{
							// exit

							try
							{
								AssemblyLoader.HostInstance.exujCOJ6O().ey4IOeKAI ((ConfigFlag.HandlerInfo)3);
								if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)2)
								{
									AssemblyLoader.HostInstance.exujCOJ6O().ejovYla9B (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
								}
								if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)1)
								{
									AssemblyLoader.HostInstance.exujCOJ6O().escnFmlo9 (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
								}
								CheckTimer.Dispose();

								if (true == terms.AllowMultiSeat)
								{
									// The remaining days never go below zero. With a limit of 30
									// and a total of 33, the result is -3, which becomes 0.
									int aw = terms.TimeoutSeconds - state.LicenseEdition;
									if (aw < 0)
									{
										aw = 0;
									}
									// The message template placeholders are filled with the days
									// used, the limit and the days left.
									string ax = terms.ContactEmail;
									ax = ax.Replace (ActivationLicenseProvider.LicenseKeys.ReservedKeyOne, state.LicenseEdition.ToString ());
									ax = ax.Replace (ActivationLicenseProvider.LicenseKeys.CustomerNameKey, terms.TimeoutSeconds.ToString ());
									ax = ax.Replace (ActivationLicenseProvider.LicenseKeys.HashKey, aw.ToString ());
									if (terms.RequireNetwork)
									{
										ActivationLicenseProvider.RecheckScheduler.CheckTimer = new System.Threading.Timer (new ActivationLicenseProvider.RecheckScheduler().RecheckLicense, null, 90000, 30000);
										try
										{
											ActivationLicenseProvider.eLh7gIGYG (System.Diagnostics.Process.GetCurrentProcess ().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									ActivationLicenseProvider.ShowMessage (ax);
								}
								if (terms.RequireNetwork)
								{
									try
									{
										ActivationLicenseProvider.eahCRPDVM (ActivationLicenseProvider.eIqmwoKeS (), 1);
									}
									catch
									{
									}
									return;
								}
							}
							catch
							{
							}
						}
					}


				}
			}
		}

		/// <summary>
		/// Counts every callback in state.MaxDevices and ends the program once that count reaches
		/// terms.BuildNumber.
		/// </summary>
		private class CountChecker
		{
			internal static CountChecker Instance = null;
			internal System.Threading.Timer CheckTimer;
			private ActivationLicenseProvider.LicenseSettings terms;
			private ActivationLicenseProvider.LicenseContext state;
			private  Type ownerType;
			public void ReleaseInstance ()
			{
				if (null != CheckTimer)
				{
					CheckTimer.Dispose ();
				}

				// Destroy the callback class
				Instance = null;
			}
			private byte[] cipherData = new byte[0];
			private byte[] cipherKey = new byte[0];

			public CountChecker(ActivationLicenseProvider.LicenseSettings e, ActivationLicenseProvider.LicenseContext s, Type ap, byte[] aq, byte[] ar)
			{
				terms = e;
				state = s;
				ownerType = ap;
				cipherData = aq;
				cipherKey = ar;
			}

			internal void CheckLicense(object e)
			{
					lock (ActivationLicenseProvider.eAxk0R9pcX)
					{
						// The counter is raised and saved before the limit test, so the call that
						// hits the limit is also recorded.
						state.MaxDevices++;



						AssemblyLoader.HostInstance.exujCOJ6O().eijrjGIVy (state.MaxDevices);
						// write last time
						try
						{
							string s = ActivationLicenseProvider.LicenseKeys.SignatureKey;
							string ap = ActivationLicenseProvider.epRkyodKWX + ResourceStrings.StringTable.eqv82WI1g(15128);
							RegistryKey aq = Registry.CurrentUser;
							if(ActivationLicenseProvider.eS2NNABcM())
							{
								aq = Registry.LocalMachine;
							}
							RegistryKey ar = aq.OpenSubKey (s + ap, false);
							if (null == ar)
							{
								aq = Registry.CurrentUser;
								if(ActivationLicenseProvider.eS2NNABcM())
								{
									aq = Registry.LocalMachine;
								}
								ar = aq.CreateSubKey (s + ap);
							}
							aq = Registry.CurrentUser;
							if(ActivationLicenseProvider.eS2NNABcM())
							{
								aq = Registry.LocalMachine;
							}
							ar = aq.OpenSubKey (s + ap, true);
							if(null != ar)
							{
								ar.SetValue (ResourceStrings.StringTable.eqv82WI1g(15134), state.EncryptPayload (cipherData, cipherKey));
								ar.Close ();
							}
						}
						catch
						{
						}
						try
						{
							if (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ().Length > 0 && File.Exists (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ()))
							{
								ActivationLicenseProvider.e5tW25j68 (Path.GetDirectoryName (ResourceStrings.StringTable.eo6foSAlT(ownerType.Assembly).ToString ()) , ActivationLicenseProvider.esfkYr94j1, state.EncryptPayload (cipherData, cipherKey));
							}
						}
						catch
						{
						}
						try
						{
							FileStream au = new FileStream (Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData) + ActivationLicenseProvider.LicenseKeys.HardwareHashKey + ActivationLicenseProvider.esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
							byte [] at = Encoding.Unicode.GetBytes (state.EncryptPayload (cipherData, cipherKey));
							au.Write (at, 0, at.Length);
							au.Close ();
						}
						catch
						{
						}

						// With BuildNumber 10, the tenth call makes MaxDevices 10 and triggers the
						// exit. Unlike the other checkers, this block has no try, so an exception
						// from the host calls or a null CheckTimer leaves the method.
						if (state.MaxDevices >= terms.BuildNumber)
						{
							AssemblyLoader.HostInstance.exujCOJ6O().ey4IOeKAI ((ConfigFlag.HandlerInfo)3);
							if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)2)
							{
								AssemblyLoader.HostInstance.exujCOJ6O().ejovYla9B (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
							}
							if (AssemblyLoader.HostInstance.exujCOJ6O().eg5em1LWK () == (HostState.StatusInfo)1)
							{
								AssemblyLoader.HostInstance.exujCOJ6O().escnFmlo9 (AssemblyLoader.HostInstance.exujCOJ6O().eHR2VEapT ());
							}
							CheckTimer.Dispose();

							if(true == terms.AllowRelocation)
							{
								// The remaining count is clamped at zero, in the same way as the
								// days left in DayCountChecker.
								int au = terms.BuildNumber - state.MaxDevices;
								if (au < 0)
								{
									au = 0;
								}
								string av = terms.ActivationCode;
								av = av.Replace (ActivationLicenseProvider.LicenseKeys.FeaturesKey, state.MaxDevices.ToString ());
								av = av.Replace (ActivationLicenseProvider.LicenseKeys.ContactEmailKey, terms.BuildNumber.ToString ());
								av = av.Replace (ActivationLicenseProvider.LicenseKeys.ExtraDataKey, au.ToString ());
								if (terms.RequireNetwork)
								{
									ActivationLicenseProvider.RecheckScheduler.CheckTimer = new System.Threading.Timer (new ActivationLicenseProvider.RecheckScheduler().RecheckLicense, null, 90000, 30000);
									try
									{
										ActivationLicenseProvider.eLh7gIGYG (System.Diagnostics.Process.GetCurrentProcess ().MainWindowHandle, false);
									}
									catch
									{
									}
								}
								ActivationLicenseProvider.ShowMessage (av);
							}
							if (terms.RequireNetwork)
							{
								try
								{
									ActivationLicenseProvider.eahCRPDVM (ActivationLicenseProvider.eIqmwoKeS (), 1);
								}
								catch
								{
								}
							}
						}
					}
			}
		}

		#endregion

		#region "License Validator"

		/// <summary>
		/// Because of the attribute, LicenseManager.Validate asks ActivationLicenseProvider for a
		/// licence for this type and throws a LicenseException if none is granted.
		/// </summary>
		[LicenseProvider(typeof(ActivationLicenseProvider))]
		class LicenseValidator
		{
			void ValidateLicense ()
			{
				System.ComponentModel.LicenseManager.Validate(typeof(LicenseValidator));
			}
		}

		/// <summary>
		/// A minimal License that returns the key it was built with. There is nothing to free, so
		/// Dispose is empty.
		/// </summary>
		class ProviderLicense : License
		{
            object owner;
			string licenseKey;

			public ProviderLicense(object e, string s)
			{
				owner = e;
				licenseKey = s;
			}

			public override string LicenseKey
			{
				get {
					return (licenseKey);
				}
			}

			public override void Dispose()
			{
			}
		}

		internal partial class XmlRsaKey : RSA
		{
			private const int ValueOne = 0x01;
			private const int ValueTwo = 0x02;
			private static byte [] sharedBufferOne;
			private static byte [] sharedBufferTwo;
			private int keySizeBytes;
			private KeyComponent modulus;
			private KeyComponent exponent;
			private KeyComponent primeP;
			private KeyComponent primeQ;
			private KeyComponent exponentP;
			private KeyComponent exponentQ;
			private KeyComponent inverseQ;
			private KeyComponent privateExponent;
			/// <summary>
			/// The default size of 256 bytes is a 2048-bit key.
			/// </summary>
			public XmlRsaKey()
			{
				keySizeBytes = 256;
			}

			/// <summary>
			/// The size is given in bits and stored in bytes. For example, 1024 becomes 128.
			/// </summary>
			public XmlRsaKey(int e)
			{
				keySizeBytes = e / 8;
			}

			/// <summary>
			/// Loads key components from XML. DTDs are rejected, so a document containing one
			/// throws instead of being expanded.
			/// </summary>
			public override void FromXmlString(string e)
			{
				System.IO.StringReader s = new System.IO.StringReader (e);
				System.Xml.XmlTextReader ap = new System.Xml.XmlTextReader (s);
				ap.DtdProcessing = DtdProcessing.Prohibit;
				privateExponent = null;
				// Every component is cleared first, so a document without some element leaves that
				// field null instead of keeping a value from an earlier load.
				modulus = exponent = primeP = primeQ = exponentP = exponentQ = inverseQ = null;
				XmlNodeType aq;
				while (true)
				{
					// MoveToContent skips whitespace, comments and processing instructions. It
					// returns None once the input is used up, which ends the method.
					aq = ap.MoveToContent();
					System.Xml.XmlNodeType az = aq;
					switch(az)
					{
					case XmlNodeType.None:
						return;
					case XmlNodeType.Element:
						string ar = ap.Name;
						// Each element name from the string table is tried in turn, with the
						// matching field passed by reference to ePZDKXcAA. The first call that
						// returns true moves the loop on to the next node.
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15140), ref modulus))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15158), ref exponent))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15178), ref primeP))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15184), ref primeQ))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15190), ref exponentP))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15198), ref exponentQ))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15206), ref inverseQ))
							continue;
						if (ePZDKXcAA(ap, ar, ResourceStrings.StringTable.eqv82WI1g(15226), ref privateExponent))
							continue;

						// An element matching no name is stepped over with ReadString. On a
						// container element this stops at the first child, so the children are
						// still visited.
						ap.ReadString();
						continue;
					case XmlNodeType.EndElement:
						// Closing tags are consumed so the loop can go on.
						ap.ReadEndElement();
						continue;
					default:
						// Any other node type where content is expected, such as text outside a
						// known element, rejects the whole document.
						throw (new ArgumentException());
					}
				}
			}
		}

		#endregion
	}
}
