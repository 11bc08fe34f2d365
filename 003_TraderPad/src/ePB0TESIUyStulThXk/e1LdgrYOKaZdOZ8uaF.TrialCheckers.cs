/*
 * Timer callbacks that enforce three trial limits, plus two small types for the LicenseProvider
 * and an RSA subclass that reads key fields from XML. The limits are a stored date reaching an
 * expiry date, whole days adding up past a day limit, and calls counted up to a use limit. Each
 * callback runs under the shared eAxk0R9pcX lock and updates its license state. It then writes the
 * string from eo6foSAlT to three stores: a registry subkey, a file beside the assembly and a file
 * under the common application data folder. Once a limit is reached it calls methods on the object
 * from ekEc3vbdC, disposes its own timer, can show a filled-in message and can call eahCRPDVM.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Security.Cryptography;
using System.Xml;
using Microsoft.Win32;

namespace ePB0TESIUyStulThXk
{
	internal partial class e1LdgrYOKaZdOZ8uaF : LicenseProvider
	{
		private partial class es17ktpM5G7jcOWgX3
		{
			/// <summary>
			/// Timer callback that ignores timerState. It first moves the stored time in eJGtPLSy4
			/// forward and persists it, then checks that stored time against the expiry date
			/// eiJe8DUNn.
			/// </summary>
			internal void eLsTQgJba(object timerState)
			{
				// All three callbacks lock the same eAxk0R9pcX, so their counter updates and store
				// writes run one at a time.
				lock (eAxk0R9pcX)
				{
					// Only a clock at or after the stored time moves it forward. With 10:00
					// stored, a tick at 10:05 stores 10:05 and rewrites every store, while a tick
					// at 09:00 leaves it unchanged and writes nothing.
					if (DateTime.Compare(DateTime.Now, eRcEBiEOm.eJGtPLSy4) >= 0)
					{
						eRcEBiEOm.eJGtPLSy4 = DateTime.Now;
						try
						{
							string rootPath = eqeqXZO7kCKmb7Nr8N.ejGkMmwep;
							string subKeyPath = epRkyodKWX + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56182);
							RegistryKey registryKey = Registry.CurrentUser;
							// eS2NNABcM picks LocalMachine when true and CurrentUser otherwise.
							// The same test is repeated before each open and create, so all of
							// them reach the same hive.
							if (eS2NNABcM())
							{
								registryKey = Registry.LocalMachine;
							}
							// The read-only open only tests whether the subkey exists; a missing
							// subkey is created next.
							registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, false);
							if (registryKey == null)
							{
								registryKey = Registry.CurrentUser;
								if (eS2NNABcM())
								{
									registryKey = Registry.LocalMachine;
								}
								registryKey = registryKey.CreateSubKey(rootPath + subKeyPath);
							}
							registryKey = Registry.CurrentUser;
							if (eS2NNABcM())
							{
								registryKey = Registry.LocalMachine;
							}
							// SetValue needs a writable handle, so the key is opened again with
							// write access; if that still returns null the registry write is
							// skipped.
							registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, true);
							if (registryKey != null)
							{
								registryKey.SetValue(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56188), eRcEBiEOm.eo6foSAlT(eVMZH5TQj, eZZyq4dT1));
								registryKey.Close();
							}
						}
						catch
						{
						}
						// Each store has its own try, so a failure in the registry, the file
						// beside the assembly or the common data file does not stop the other two.
						try
						{
							// The assembly location from eo6foSAlT must be non-empty and an
							// existing file; e5tW25j68 then writes esfkYr94j1 into that file's
							// directory.
							if (e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ew0XkKNCr.Assembly).ToString().Length > 0 && File.Exists(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ew0XkKNCr.Assembly).ToString()))
							{
								e5tW25j68(Path.GetDirectoryName(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ew0XkKNCr.Assembly).ToString()), esfkYr94j1, eRcEBiEOm.eo6foSAlT(eVMZH5TQj, eZZyq4dT1));
							}
						}
						catch
						{
						}
						try
						{
							// FileMode.Create truncates any existing file, so it holds only the
							// latest state. The path is plain concatenation, so ejXISJbYU has to
							// supply the separators.
							FileStream fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + eqeqXZO7kCKmb7Nr8N.ejXISJbYU + esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
							// Encoding.Unicode is UTF-16 little-endian, two bytes per character,
							// so a 40-character string becomes 80 bytes and readers must decode it
							// the same way.
							byte[] bytes = Encoding.Unicode.GetBytes(eRcEBiEOm.eo6foSAlT(eVMZH5TQj, eZZyq4dT1));
							fileStream.Write(bytes, 0, bytes.Length);
							fileStream.Close();
						}
						catch
						{
						}
					}
					// Because the stored time only moves forward, setting the clock back after
					// expiry does not bring this test back to false.
					if (eRcEBiEOm.eJGtPLSy4 >= eCDAcedav.eiJe8DUNn)
					{
						// Each checker also advances the other checker's tick counter through that
						// class's static instance, when one is set.
						if (ejeWRPmFBXXEXv0PC0.eUokFFkew != null)
						{
							ejeWRPmFBXXEXv0PC0.eUokFFkew.eRcEBiEOm++;
						}
						eoESF9NJ2++;
						// With expK40byv set, the action runs only on the tick where the counter
						// equals eltcyHSqM: with 3, ticks 1 and 2 pass and tick 3 acts. Without
						// it, any tick past expiry acts.
						if (eCDAcedav.expK40byv && eltcyHSqM == eoESF9NJ2 || !eCDAcedav.expK40byv && eoESF9NJ2 > 0)
						{
							try
							{
								// The two checks of e3edshbKi are separate ifs that each call it
								// again, so if e4YwsCSaT changes its result the second branch can
								// run as well.
								ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e9errj57L((eqrd1WeI9prH5gU4E0.ehIg4TculnwnOO6W4P)3);
								if (ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)2)
								{
									ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e4YwsCSaT(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
								}
								if (ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)1)
								{
									ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().eM6Cg0WBQ(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
								}
								// eMflR4EXv must be assigned before the limit is reached; a null
								// here throws into the catch below, which skips the message and
								// eahCRPDVM.
								eMflR4EXv.Dispose();
								if (eCDAcedav.em5xkOZR8)
								{
									string message = eCDAcedav.eRcZrRYAM;
									// Placeholders are replaced with the expiry date and the
									// current time, both formatted by ToString in the current
									// culture.
									message = message.Replace(eqeqXZO7kCKmb7Nr8N.eS2NNABcM, eCDAcedav.eiJe8DUNn.ToString());
									message = message.Replace(eqeqXZO7kCKmb7Nr8N.eddOhBKy1, DateTime.Now.ToString());
									if (eCDAcedav.eA4ioS6QB)
									{
										// The new timer is kept in a static field. It first fires
										// after 90000 ms and then every 30000 ms, and it is
										// created before the message is shown.
										euVjTsCx3Z2vY7EMIG.eLsTQgJba = new Timer(new TimerCallback(new euVjTsCx3Z2vY7EMIG().eJ4G3v2Rn), null, 90000, 30000);
										try
										{
											eLh7gIGYG(Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									ShowMessage(message);
								}
								// eahCRPDVM runs whenever eA4ioS6QB is set, even when no message
								// was shown. The return ends the callback, since nothing else is
								// left to do.
								if (eCDAcedav.eA4ioS6QB)
								{
									try
									{
										eahCRPDVM(eIqmwoKeS(), 1);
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

			static es17ktpM5G7jcOWgX3()
			{
			}
		}

		/// <summary>
		/// Day-count checker. It holds the settings, the license data, the owner type whose
		/// assembly gives the file location, and the key and vector passed to eo6foSAlT.
		/// </summary>
		private class ejeWRPmFBXXEXv0PC0
		{
			/// <summary>
			/// Current instance. The expiry checker increments eRcEBiEOm through it, and eJ4G3v2Rn
			/// clears it.
			/// </summary>
			internal static ejeWRPmFBXXEXv0PC0 eUokFFkew;

			internal Timer eMflR4EXv;

			private eaRcMjl8dDA2GcYaOg settings;

			private e2wYSroJwkaUHVbeVO licenseData;

			/// <summary>
			/// Target tick count, compared with eRcEBiEOm when expK40byv is set.
			/// </summary>
			internal int eCDAcedav;

			/// <summary>
			/// Counts ticks after the day limit is passed; the expiry checker also increments it.
			/// </summary>
			internal int eRcEBiEOm;

			private Type ownerType;

			private byte[] keyBytes = new byte[0];

			private byte[] vectorBytes = new byte[0];

			public ejeWRPmFBXXEXv0PC0(eaRcMjl8dDA2GcYaOg licenseSettings, e2wYSroJwkaUHVbeVO data, Type type, byte[] key, byte[] vector)
			{
				settings = licenseSettings;
				licenseData = data;
				ownerType = type;
				keyBytes = key;
				vectorBytes = vector;
			}

			/// <summary>
			/// Disposes the timer and clears the static reference, after which the expiry checker
			/// stops advancing this instance's counter.
			/// </summary>
			public void eJ4G3v2Rn()
			{
				if (eMflR4EXv != null)
				{
					eMflR4EXv.Dispose();
				}
				eUokFFkew = null;
			}

			internal void eLsTQgJba(object timerState)
			{
				lock (eAxk0R9pcX)
				{
					int previousDays = licenseData.eE4nCSh6H;
					// previousDays equals eE4nCSh6H, so this is true whenever at least one whole
					// day separates now from ewIh4yxr7. Math.Abs means a clock moved backwards
					// also adds days.
					if (previousDays != licenseData.eE4nCSh6H + Math.Abs(DateTime.Now.Subtract(licenseData.ewIh4yxr7).Days))
					{
						// Stored midnight with now 2 days and 10 hours later gives Days of 2, so a
						// count of 5 becomes 7.
						licenseData.eE4nCSh6H += Math.Abs(DateTime.Now.Subtract(licenseData.ewIh4yxr7).Days);
						DateTime now = DateTime.Now;
						// Resetting the date to today's midnight carries the 10 leftover hours
						// into the next count instead of losing them.
						licenseData.ewIh4yxr7 = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);
						ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ewdlnWXja(licenseData.eE4nCSh6H);
						try
						{
							string rootPath = eqeqXZO7kCKmb7Nr8N.ejGkMmwep;
							string subKeyPath = epRkyodKWX + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56194);
							RegistryKey registryKey = Registry.CurrentUser;
							if (eS2NNABcM())
							{
								registryKey = Registry.LocalMachine;
							}
							registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, false);
							if (registryKey == null)
							{
								registryKey = Registry.CurrentUser;
								if (eS2NNABcM())
								{
									registryKey = Registry.LocalMachine;
								}
								registryKey = registryKey.CreateSubKey(rootPath + subKeyPath);
							}
							registryKey = Registry.CurrentUser;
							if (eS2NNABcM())
							{
								registryKey = Registry.LocalMachine;
							}
							registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, true);
							if (registryKey != null)
							{
								registryKey.SetValue(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56200), licenseData.eo6foSAlT(keyBytes, vectorBytes));
								registryKey.Close();
							}
						}
						catch
						{
						}
						try
						{
							if (e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString().Length > 0 && File.Exists(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString()))
							{
								e5tW25j68(Path.GetDirectoryName(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString()), esfkYr94j1, licenseData.eo6foSAlT(keyBytes, vectorBytes));
							}
						}
						catch
						{
						}
						try
						{
							FileStream fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + eqeqXZO7kCKmb7Nr8N.ejXISJbYU + esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
							byte[] bytes = Encoding.Unicode.GetBytes(licenseData.eo6foSAlT(keyBytes, vectorBytes));
							fileStream.Write(bytes, 0, bytes.Length);
							fileStream.Close();
						}
						catch
						{
						}
					}
					// The test is strictly greater: with a limit of 30, a count of 30 still passes
					// and 31 triggers.
					if (licenseData.eE4nCSh6H > settings.eNwX4NUJK)
					{
						if (es17ktpM5G7jcOWgX3.eUokFFkew != null)
						{
							es17ktpM5G7jcOWgX3.eUokFFkew.eoESF9NJ2++;
						}
						eRcEBiEOm++;
						if (settings.expK40byv && eCDAcedav == eRcEBiEOm || !settings.expK40byv && eRcEBiEOm > 0)
						{
							try
							{
								ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e9errj57L((eqrd1WeI9prH5gU4E0.ehIg4TculnwnOO6W4P)3);
								if(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)2)
								{
									ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e4YwsCSaT(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
								}
								if (ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().e3edshbKi() == (eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe)1)
								{
									ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().eM6Cg0WBQ(ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().ehChDdpJS());
								}
								eMflR4EXv.Dispose();
								if (settings.eITFAtXqT)
								{
									// This branch needs the count above the limit, so the
									// difference is always negative here and the clamp makes it 0.
									// With a limit of 30 and a count of 31, -1 becomes 0.
									int remaining = settings.eNwX4NUJK - licenseData.eE4nCSh6H;
									if (remaining < 0)
									{
										remaining = 0;
									}
									string message = settings.ef8wviSTx;
									message = message.Replace(eqeqXZO7kCKmb7Nr8N.eE4nCSh6H, licenseData.eE4nCSh6H.ToString());
									message = message.Replace(eqeqXZO7kCKmb7Nr8N.eJr4Bmfhv, settings.eNwX4NUJK.ToString());
									message = message.Replace(eqeqXZO7kCKmb7Nr8N.eCGSveUhV, remaining.ToString());
									if (settings.eA4ioS6QB)
									{
										euVjTsCx3Z2vY7EMIG.eLsTQgJba = new Timer(new TimerCallback(new euVjTsCx3Z2vY7EMIG().eJ4G3v2Rn), null, 90000, 30000);
										try
										{
											eLh7gIGYG(Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									ShowMessage(message);
								}
								if (settings.eA4ioS6QB)
								{
									try
									{
										eahCRPDVM(eIqmwoKeS(), 1);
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

			static ejeWRPmFBXXEXv0PC0()
			{
			}
		}

		/// <summary>
		/// Use-count checker, built from the same settings, data, owner type, key and vector as the
		/// day-count checker.
		/// </summary>
		private class eauiAtA2IWa860njtK
		{
			internal static eauiAtA2IWa860njtK eUokFFkew;

			internal Timer eMflR4EXv;

			private eaRcMjl8dDA2GcYaOg settings;

			private e2wYSroJwkaUHVbeVO licenseData;

			private Type ownerType;

			public void eJ4G3v2Rn()
			{
				if (eMflR4EXv != null)
				{
					eMflR4EXv.Dispose();
				}
				eUokFFkew = null;
			}

			private byte[] keyBytes = new byte[0];

			private byte[] vectorBytes = new byte[0];

			public eauiAtA2IWa860njtK(eaRcMjl8dDA2GcYaOg licenseSettings, e2wYSroJwkaUHVbeVO data, Type type, byte[] key, byte[] vector)
			{
				settings = licenseSettings;
				licenseData = data;
				ownerType = type;
				keyBytes = key;
				vectorBytes = vector;
			}

			/// <summary>
			/// Every call adds one use with no date guard and persists it, so each invocation
			/// counts as one use.
			/// </summary>
			internal void eLsTQgJba(object timerState)
			{
				lock (eAxk0R9pcX)
				{
					licenseData.ermMvTgPC++;
					ePbjMxX9IeP65Y4wVR.eMXMhxRSvRSORHCuZR.ekEc3vbdC().eFdVZ1B2V(licenseData.ermMvTgPC);
					try
					{
						string rootPath = eqeqXZO7kCKmb7Nr8N.ejGkMmwep;
						string subKeyPath = epRkyodKWX + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56206);
						RegistryKey registryKey = Registry.CurrentUser;
						if (eS2NNABcM())
						{
							registryKey = Registry.LocalMachine;
						}
						registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, false);
						if (registryKey == null)
						{
							registryKey = Registry.CurrentUser;
							if (eS2NNABcM())
							{
								registryKey = Registry.LocalMachine;
							}
							registryKey = registryKey.CreateSubKey(rootPath + subKeyPath);
						}
						registryKey = Registry.CurrentUser;
						if (eS2NNABcM())
						{
							registryKey = Registry.LocalMachine;
						}
						registryKey = registryKey.OpenSubKey(rootPath + subKeyPath, true);
						if (registryKey != null)
						{
							registryKey.SetValue(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56212), licenseData.eo6foSAlT(keyBytes, vectorBytes));
							registryKey.Close();
						}
					}
					catch
					{
					}
					try
					{
						if (e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString().Length > 0 && File.Exists(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString()))
						{
							e5tW25j68(Path.GetDirectoryName(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eo6foSAlT(ownerType.Assembly).ToString()), esfkYr94j1, licenseData.eo6foSAlT(keyBytes, vectorBytes));
						}
					}
					catch
					{
					}
					try
					{
						FileStream fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + eqeqXZO7kCKmb7Nr8N.ejXISJbYU + esfkYr94j1, FileMode.Create, FileAccess.ReadWrite);
						byte[] bytes = Encoding.Unicode.GetBytes(licenseData.eo6foSAlT(keyBytes, vectorBytes));
						fileStream.Write(bytes, 0, bytes.Length);
						fileStream.Close();
					}
					catch
					{
					}
					// Reaching the limit is enough: with e8UjY6ekk at 10, the tenth call acts.
					// Unlike the other checkers, expK40byv plays no part here.
					if (licenseData.ermMvTgPC >= settings.e8UjY6ekk)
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
						eMflR4EXv.Dispose();
						if (settings.exgAt6Uur)
						{
							// When the count equals the limit, remaining is 0; above the limit the
							// clamp keeps it at 0.
							int remaining = settings.e8UjY6ekk - licenseData.ermMvTgPC;
							if (remaining < 0)
							{
								remaining = 0;
							}
							string message = settings.eTDk8DDMFc;
							message = message.Replace(eqeqXZO7kCKmb7Nr8N.eIqmwoKeS, licenseData.ermMvTgPC.ToString());
							message = message.Replace(eqeqXZO7kCKmb7Nr8N.eEbYX5hIh, settings.e8UjY6ekk.ToString());
							message = message.Replace(eqeqXZO7kCKmb7Nr8N.eObuDyymk, remaining.ToString());
							if (settings.eA4ioS6QB)
							{
								euVjTsCx3Z2vY7EMIG.eLsTQgJba = new Timer(new TimerCallback(new euVjTsCx3Z2vY7EMIG().eJ4G3v2Rn), null, 90000, 30000);
								try
								{
									eLh7gIGYG(Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch
								{
								}
							}
							ShowMessage(message);
						}
						if (settings.eA4ioS6QB)
						{
							try
							{
								eahCRPDVM(eIqmwoKeS(), 1);
							}
							catch
							{
							}
						}
					}
				}
			}

			static eauiAtA2IWa860njtK()
			{
			}
		}

		/// <summary>
		/// The attribute makes LicenseManager use the outer provider type for this class.
		/// </summary>
		[LicenseProvider(typeof(e1LdgrYOKaZdOZ8uaF))]
		private class exSUODjN7X1dsa6Q2b
		{
			private void ValidateLicense()
			{
				// The type comes from a handle returned by e53w34m968awCm9P85taUZe.
				// LicenseManager.Validate throws LicenseException when the provider grants no
				// valid license.
				LicenseManager.Validate(Type.GetTypeFromHandle(eTayS3GKPa1IAl8oRg.eSULUSanMQBSRo6jhj.e53w34m968awCm9P85taUZe(33554551)));
			}
		}

		/// <summary>
		/// License whose LicenseKey returns the key it was given; Dispose releases nothing.
		/// </summary>
		internal class e6MBCZ34YXQVFk8j4O : License
		{
			private object owner;

			private string licenseKey;

			public e6MBCZ34YXQVFk8j4O(object licensedObject, string key)
			{
				owner = licensedObject;
				licenseKey = key;
			}

			public override string LicenseKey => licenseKey;

			public override void Dispose()
			{
			}
		}

		internal partial class eFjUuI1fZbGn6Xe1ge : RSA
		{
			private const int eVF01dXYl = 1;

			private const int edF5mQsY9 = 2;

			private static byte[] ehFximVc1;

			private static byte[] ePNKfDr0V;

			/// <summary>
			/// Key size in bytes: the default is 256, and the sized constructor divides bits by 8,
			/// so 2048 gives 256.
			/// </summary>
			private int euYRCWC3x;

			private eKoG1jhoWCVtk05cdT eDcn1anDl;

			private eKoG1jhoWCVtk05cdT enJMkMJlS;

			private eKoG1jhoWCVtk05cdT ejvgVrknL;

			private eKoG1jhoWCVtk05cdT eQc296SRY;

			private eKoG1jhoWCVtk05cdT enIw2e6fs;

			private eKoG1jhoWCVtk05cdT eQ4YQlSK0;

			private eKoG1jhoWCVtk05cdT ep3muplRI;

			private eKoG1jhoWCVtk05cdT eKdPpVyP7;

			public eFjUuI1fZbGn6Xe1ge()
			{
				euYRCWC3x = 256;
			}

			public eFjUuI1fZbGn6Xe1ge(int keySize)
			{
				euYRCWC3x = keySize / 8;
			}

			/// <summary>
			/// The reader first clears all eight fields, so an element missing from the input
			/// leaves its field null instead of keeping an earlier value. DtdProcessing.Prohibit
			/// makes any DOCTYPE throw XmlException.
			/// </summary>
			public override void FromXmlString(string xmlString)
			{
				StringReader input = new StringReader(xmlString);
				XmlTextReader xmlTextReader = new XmlTextReader(input);
				xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
				eDcn1anDl = enJMkMJlS = ejvgVrknL = eQc296SRY = enIw2e6fs = eQ4YQlSK0 = ep3muplRI = eKdPpVyP7 = null;
				while (true)
				{
					// MoveToContent skips whitespace, comments and declarations. It returns None
					// only at the end of input, which ends the loop.
					XmlNodeType nodeType = xmlTextReader.MoveToContent();
					switch (nodeType)
					{
					case XmlNodeType.None:
						return;
					case XmlNodeType.Element:
					{
						string name = xmlTextReader.Name;
						// ePZDKXcAA returns true when the element name matches and it has read
						// that element into the given field; the name checks stop at the first
						// match.
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56218), ref eDcn1anDl))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56236), ref enJMkMJlS))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56256), ref ejvgVrknL))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56262), ref eQc296SRY))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56268), ref enIw2e6fs))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56276), ref eQ4YQlSK0))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56284), ref ep3muplRI))
						{
							break;
						}
						if (ePZDKXcAA(xmlTextReader, name, e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(56304), ref eKdPpVyP7))
						{
							break;
						}
						// Elements with no match, including the root, have only their text read,
						// which stops at the first child, so child elements are still visited.
						xmlTextReader.ReadString();
						break;
					}
					case XmlNodeType.EndElement:
						xmlTextReader.ReadEndElement();
						break;
					// Stray text or any other node type between elements makes the input fail with
					// ArgumentException.
					default:
						throw new ArgumentException();
					}
				}
			}
		}
	}
}
