/*
 * Derives a dashed machine key and license key from hardware readings and supports the license
 * checks with file, native-handle, signature and boxed helper calls. GetMachineId takes its
 * identifier from GetBoardIdentifier, then GetHardwareSerial, then GetManagementSerial, and moves
 * to the next source only when the previous one throws. It adds a looked-up suffix, puts CodeText
 * in front when CodeText is not empty, passes the text through DecryptText, and formats the first
 * 16 UTF-16 bytes into separated groups. BuildLicenseKey calls GetMachineId first and then runs
 * the same formatting on its own looked-up text. Each hardware reader caches its result in a
 * static field behind a boolean flag, so WMI is queried at most once per process for each source.
 */
using System;
using System.Runtime.InteropServices;
using System.Management;
using System.Runtime.CompilerServices;
using System.Collections ;
using System.IO;
using System.Text;
using Microsoft.Win32 ;
using System.Security.Cryptography;
using System.ComponentModel;
using RsaKeyVerifier = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.eFjUuI1fZbGn6Xe1ge;

namespace Licensing {

	internal partial class ByteTableLicenseProvider : LicenseProvider
	{
		uint BitMask = 1 ;

		/// <summary>
		/// GetMachineId runs first so that MachineKeyText and the cached hardware fields are
		/// filled, even though its return value is not used here; the key itself comes from
		/// NoticeText.
		/// </summary>
		static internal String BuildLicenseKey ()
				{
					GetMachineId ();

				  NoticeText = StringTable.StringLookup.GetString (2752);

				  if (CodeText.Length > 0)
				{
				  NoticeText = CodeText + NoticeText ;
				}
				  NoticeText = DecryptText (NoticeText);

				  byte[] bytes =
						System.Text.Encoding.Unicode.GetBytes (NoticeText);

				  NoticeText = "";

				  // Only bytes 0 to 15 are read, and UTF-16 uses two bytes per character, so the
				  // decrypted text must have at least 8 characters or the index throws
				  // IndexOutOfRangeException.
				  for (int i = 0 ; i < 16 ; i++)
						NoticeText += bytes[i].ToString (StringTable.StringLookup.GetString (2836));
                    
					NoticeText = StringTable.StringLookup.GetString (2844) + NoticeText + StringTable.StringLookup.GetString (2850);
					// Each Insert position counts characters that earlier inserts have already
					// shifted. With one-character inserts, the spans of the string before any
					// insert are 9, 4, 4 and 4 characters, followed by the rest.
					NoticeText = NoticeText.Insert (9, StringTable.StringLookup.GetString (2856));
					NoticeText = NoticeText.Insert (14, StringTable.StringLookup.GetString (2862));
					NoticeText = NoticeText.Insert (19, StringTable.StringLookup.GetString (2868));
					NoticeText = NoticeText.Insert (24, StringTable.StringLookup.GetString (2874));
					return NoticeText ;
				}

		/// <summary>
		/// A source is replaced only by an exception, not by an empty result. GetBoardIdentifier
		/// catches its own WMI errors, so an empty board string is used as it is, and the later
		/// sources are not tried.
		/// </summary>
		static internal String GetMachineId ()
				{
					MachineKeyText = "";

					try
						{
							MachineKeyText = GetBoardIdentifier ();
					}
					catch
						{
							try
						{
							MachineKeyText = GetHardwareSerial ();
						}
							catch
						{
							try
							{
								MachineKeyText = GetManagementSerial ();
						}
							catch
							{
								MachineKeyText = "";
							}
						}
						}

					// From here the steps match BuildLicenseKey but use separate lookup entries
					// for the suffix, the byte format, the wrapping text and the separators, so
					// the two keys can differ for the same hardware.
					MachineKeyText += StringTable.StringLookup.GetString (2880);

					if (CodeText.Length > 0)
				{
						MachineKeyText = CodeText + MachineKeyText;
				}

					MachineKeyText = DecryptText (MachineKeyText);

					byte[] bytes =
							System.Text.Encoding.Unicode.GetBytes (MachineKeyText);

					MachineKeyText = "";

					// Needs at least 8 decrypted characters, for the same reason as the license
					// key loop.
					for (int i = 0; i < 16 ; i++)
							MachineKeyText += bytes[i].ToString (StringTable.StringLookup.GetString (2964));

					MachineKeyText = StringTable.StringLookup.GetString (2972) + MachineKeyText + StringTable.StringLookup.GetString (2978);
					MachineKeyText = MachineKeyText.Insert (9, StringTable.StringLookup.GetString (2984));
					MachineKeyText = MachineKeyText.Insert (14, StringTable.StringLookup.GetString (2990));
					MachineKeyText = MachineKeyText.Insert (19, StringTable.StringLookup.GetString (2996));
					MachineKeyText = MachineKeyText.Insert (24, StringTable.StringLookup.GetString (3002));
					return MachineKeyText ;
				}

		/// <summary>
		/// Parameters arrive as container, provider, message but are passed on as message,
		/// container, provider. Any exception becomes 0, so callers cannot tell a failure from a
		/// count of zero.
		/// </summary>
		static internal uint ComputeHashSafe (String container, String provider, String message)
				{
					try
						{
							return ComputeNativeHash (message, container, provider);
					}
					catch
						{
							return 0;
						}
				}

		/// <summary>
		/// Any failure, including the exception thrown for an unopened handle, is turned into an
		/// empty string.
		/// </summary>
		static internal String ReadNativeStringSafe (String container, String provider)
				{
					try
						{
							return ReadNativeString (container, provider);
					}
					catch
						{
							return "";
						}
				}

		/// <summary>
		/// k must be an XML key string that FromXmlString accepts. The key is loaded here so the
		/// returned verifier can go straight to VerifyLicenseSignature.
		/// </summary>
		static internal RsaKeyVerifier CreateVerifier (String k)
				{
					RsaKeyVerifier verifier =
				    			new RsaKeyVerifier ();

					verifier.FromXmlString (k);
					return verifier;
				}

		/// <summary>
		/// m is the signed data and s the signature. The hash algorithm is created by name from the
		/// lookup on every call, and HashAlgorithm.Create returns null for a name it does not
		/// recognise.
		/// </summary>
		static internal bool VerifyLicenseSignature (RsaKeyVerifier k,
				byte[] m, byte[] s)
				{
					return k.VerifySignedData (m,
							HashAlgorithm.Create (StringTable.StringLookup.GetString (3008)), s);
				}

		/// <summary>
		/// FileShare.Read lets other readers open the file while it is read. The long length is
		/// cast to int before the buffer is sized. The loop keeps calling Read because a single
		/// call may return fewer bytes than requested.
		/// </summary>
		static internal byte[] ReadFileBytes (String f)
				{
					byte[] data;

					using (FileStream fs = new FileStream (f, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
						int bytesRead = 0;
						long fileSize = fs.Length;
						int length = (int)fileSize;
						data = new Byte[length];

						while (length > 0)
					{
							int n = fs.Read (data, bytesRead, length);
							bytesRead += n;
							length -= n;
					}
					}

					return data ;
		}

		/// <summary>
		/// FileMode.Create replaces any existing file, so the whole content of d is written from
		/// the start.
		/// </summary>
		public static void WriteFileBytes (String f, byte[] d)
				{
					using (FileStream fs = new FileStream (f, FileMode.Create, FileAccess.Write, FileShare.Read))
				{
						fs.Write (d, 0, d.Length);
					}
				}

		/// <summary>
		/// The handle name is container, a looked-up separator and provider joined together. After
		/// the open, the length is queried, a buffer of that size is filled, the handle is closed,
		/// and all len bytes are decoded as ASCII. An open that returns 0xffffffff throws with
		/// container as the message.
		/// </summary>
		static String ReadNativeString (String container, String provider)
				{
				uint ret = OpenNativeHandle (container + StringTable.StringLookup.GetString (3018) + provider, TopBit, 1, (IntPtr)0, 3, 0, (IntPtr)0);

				if (ret != 0xffffffff)
				{
						uint len = GetNativeDataLength (ret, (IntPtr)0);

						byte[] b = new byte[len];
						uint dataLen = 0;

						ReadNativeData (ret, b, len, ref dataLen, (IntPtr)0);
						CloseNativeHandle (ret);
						return System.Text.Encoding.ASCII.GetString (b, 0, b.Length);
				}
				else
				{
						throw (new Exception (container));
				}
		}

		/// <summary>
		/// The message is encoded as ASCII and written through a handle opened with different
		/// arguments from ReadNativeString. The handle is closed before the result is checked, so
		/// it is released on failure as well. The returned value is the dataLen count filled in by
		/// WriteNativeData.
		/// </summary>
		static uint ComputeNativeHash (String message, String container, String provider)
				{
				byte[] msg = System.Text.Encoding.ASCII.GetBytes (message);
				uint dataLen = 0;

				uint ret = OpenNativeHandle (container + StringTable.StringLookup.GetString (3024) + provider, AccessFlags, 2, (IntPtr)0, 2, 0, (IntPtr)0);

				bool fRetVal = WriteNativeData (ret, msg, (uint)msg.Length,
						ref dataLen, (IntPtr)0);

				CloseNativeHandle (ret);

				if (!fRetVal)
				{
						  throw new Win32Exception (
						  Marshal.GetLastWin32Error ());
				}

				return dataLen;
		}

		/// <summary>
		/// The following wrappers take and return object, cast to the concrete type inside, and are
		/// marked NoInlining so that each stays a separate method call. A wrong argument type
		/// throws InvalidCastException at the cast.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetAssemblyFullName (object e) { return ((System.Reflection.Assembly)e).FullName; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetSortedListValue (object e, object s) { return ((SortedList)e)[s]; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal Type ResolveType (RuntimeTypeHandle t) { return Type.GetTypeFromHandle (t); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ListReferencedAssemblies (object e) { return ((System.Reflection.Assembly)e).GetReferencedAssemblies(); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetAssemblyName (object e) { return ((System.Reflection.Assembly)e).GetName(); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetAssemblyNameText (object e) { return ((System.Reflection.AssemblyName)e).FullName; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal bool AreStringsEqual (object l, object r) { return (String)l == (String)r; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object OpenManifestResource (object e, object s) { return ((System.Reflection.Assembly)e).GetManifestResourceStream ((String)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetReaderBaseStream (object e) { return ((BinaryReader)e).BaseStream; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal void SetStreamPosition (object e, long v) { ((System.IO.Stream)e).Position = v; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal long GetStreamLength (object e) { return ((System.IO.Stream)e).Length; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ReadBinaryBytes (object e, int i) { return ((BinaryReader)e).ReadBytes (i); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetSpecialFolderPath(System.Environment.SpecialFolder folder) { return System.Environment.GetFolderPath(folder); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ConcatStrings (object e, object s) { return String.Concat ((string)e, (string)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal bool DirectoryExists (object e) { return Directory.Exists ((String)e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object CreateDirectoryAt(object e) { return Directory.CreateDirectory((String)e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetLicenseKey () { return BuildLicenseKey (); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal bool IsValidLicense() { return IsTamperDetected(); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object OpenRegistrySubKey (object e, object s, bool w) { return ((RegistryKey)e).OpenSubKey ((String)s, w); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetRegistryValue (object e, object s) { return ((RegistryKey)e).GetValue ((String)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal bool VerifySignature (object e, object s, object m, object g) { return ((SignatureProvider)e).VerifyData ((String)s, (byte[])m, (byte[])g); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ComputeHashObject(object e) { return StringTable.StringLookup.ComputeHash(e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal int GetStringLength (object e) { return ((string)e).Length; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal bool FileExists (object e) { return File.Exists ((String)e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetParentDirectory (object e) { return System.IO.Path.GetDirectoryName ((String)e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object InvokeReadNativeString (object e, object s) { return ReadNativeStringSafe ((string)e, (string)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ConcatThreeStrings(object e, object s, object c) { return String.Concat ((string)e, (string)s, (string)c); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object GetUnicodeEncoding2() { return System.Text.Encoding.Unicode; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ReadFileBytesObject(object e) { return ReadFileBytes ((String)e); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object DecodeBytes (object e, object b) { return ((Encoding)e).GetString ((byte[])b); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal int GetTickCount () { return Environment.TickCount; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object CreateRegistrySubKey (object e, object s) { return ((Microsoft.Win32.RegistryKey)e).CreateSubKey ((String)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object ComputeKeyedHash (object e, object h, object r) { return ((SignatureProvider)e).Sign ((byte[])h, (byte[])r); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal void SetRegistryValue (object e, object s, object o) { ((Microsoft.Win32.RegistryKey)e).SetValue ((String)s, o); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal void CloseRegistryKey(object e) { ((Microsoft.Win32.RegistryKey)e).Close(); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal uint ComputeHashCodeBoxed (object container, object provider, object message) { return ComputeHashSafe ((String)container, (String)provider, (String)message); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal object EncodeToBytes (object e, object s) { return ((System.Text.Encoding)e).GetBytes ((String)s); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal void WriteStreamBytes (object e, object d, int o, int c) { ((System.IO.Stream)e).Write ((byte[])d, o, c); }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static internal void CloseStream2(object e) { ((System.IO.Stream)e).Close(); }

		static internal bool AlwaysTrue()
		{
            return true;
		}

		static internal bool AlwaysFalse()
		{
			return false;
		}

		/// <summary>
		/// IsRegistered is set after the attempt whether it succeeded or not, so a failed query is
		/// never retried. The first instance with a non-empty value wins. Items that throw, for
		/// example a missing property or a null Value, are skipped. ProductText is assigned only
		/// when the whole query completes, so an exception leaves its earlier value in place.
		/// </summary>
		static internal String GetManagementSerial ()
			{
				if (!IsRegistered)
				{
					try
							{
								String r = String.Empty;

								String sQ = StringTable.StringLookup.GetString (3030);
						String p = StringTable.StringLookup.GetString (3064);

						ManagementClass managementClass = new ManagementClass (sQ);
						ManagementObjectCollection instances = managementClass.GetInstances ();

						foreach (ManagementObject item in instances)
					{
							if (r == String.Empty)
						{
									try
							{
										r = item.Properties[p].Value.ToString ();

							if (r.Length == 0) r = String.Empty;
							else break;
					}
									catch
							{
									}
						}
					}

								ProductText = r;
						}
						catch
							{
						}

						IsRegistered = true;
				}

				if (ProductText == String.Empty) ProductText = "";
				
				return ProductText;
			}

		/// <summary>
		/// IsLocked is set before the query, so an exception still counts as the one attempt.
		/// GetFirstPropertyValue returns an empty string for a property that is missing, and that
		/// piece simply drops out of the joined text.
		/// </summary>
		static String GetBoardIdentifier ()
			{
				if (!IsLocked)
				{
					IsLocked = true;

						try
						{
								String s = StringTable.StringLookup.GetString (3090);
						ManagementObjectCollection aS = GetWmiInstances (s);

						// Each GetFirstPropertyValue call enumerates the same collection again and
						// may take its value from a different instance.
						LabelText =
							   			GetFirstPropertyValue (aS, StringTable.StringLookup.GetString (3124))
								+ GetFirstPropertyValue (aS, StringTable.StringLookup.GetString (3142))
								+ GetFirstPropertyValue (aS, StringTable.StringLookup.GetString (3170));
					}
						catch
						{
						}

						if (LabelText == String.Empty) LabelText = "";
				}

				return LabelText;
			}

		/// <summary>
		/// Uses the firmware value from GetSmbiosUuid when it is not empty, and falls back to the
		/// WMI scan only otherwise. IsEnabled is set after the attempt, so the result is cached
		/// either way.
		/// </summary>
		static internal String GetMacAddress ()
			{
				if (!IsEnabled)
				{
						try
						{
						String r = GetSmbiosUuid ();

						if (r.Length == 0)
					{
								r = String.Empty;

								String p = StringTable.StringLookup.GetString (3198);

								ManagementClass managementClass = new ManagementClass (p);
								ManagementObjectCollection instances = managementClass.GetInstances ();

								foreach (ManagementObject item in instances)
							{
									if (r != String.Empty) break;

								try
									{
										// The second property is cast to bool. A null value throws
										// here, and the inner catch then skips that item. The
										// first item that passes all four tests ends the scan
										// through the break at the top of the loop.
										if (item[StringTable.StringLookup.GetString (3268)] != null &&
							(bool)item[StringTable.StringLookup.GetString (3290)] &&
					item[StringTable.StringLookup.GetString (3312)] != null &&
						item[StringTable.StringLookup.GetString (3336)].ToString ().Length > 0)
										{
							// The value is upper-cased before a looked-up substring is removed, so
							// the removal matches only upper-case text.
							r = item[StringTable.StringLookup.GetString (3360)].ToString ().ToUpper ();
							r = r.Replace (StringTable.StringLookup.GetString (3384), "");
									}
								}
								catch
								{
								}
							}
						}

								CaptionText = r;
						}
						catch
						{
						}

						IsEnabled = true;
				}

				if (CaptionText == String.Empty) CaptionText = "";
				
				return CaptionText;
			}

		/// <summary>
		/// Returns the attribute from the first instance whose value reads without throwing. A null
		/// value makes ToString throw, so that instance is skipped and the next one is tried. If
		/// the class cannot be opened, the result is an empty string.
		/// </summary>
		static internal String GetWmiPropertyValue (String class_Name, String attribute)
			{
				String p = "";

				try
					{
						ManagementClass mgmtClass = new ManagementClass (class_Name);
						ManagementObjectCollection queryCollection = mgmtClass.GetInstances ();

						foreach (ManagementObject oReturn in queryCollection)
				{
						if (p == "")
					{
								try
						{
									p = oReturn[attribute].ToString ();
							break;
						}
								catch
						{
									p = "";
						}
					}
				}
					}
					catch
					{
							p = "";
					}

					return p;
			}

		/// <summary>
		/// Works like GetWmiPropertyValue but over a collection fetched earlier, so several
		/// properties can be read from a single GetInstances call.
		/// </summary>
		static internal String GetFirstPropertyValue (ManagementObjectCollection moc,
				String attribute)
				{
					String p = "";

					try
					{
						foreach (ManagementObject oReturn in moc)
						{
							if (p == "")
							{
								try
								{
									p = oReturn[attribute].ToString ();
									break;
								}
								catch
								{
									p = "";
								}
							}
						}
					}
					catch
					{
						p = "";
					}
					
					return p;
				}

		/// <summary>
		/// Has no catch, so WMI errors reach the caller. GetBoardIdentifier and GetSystemInfoId
		/// rely on this to fall into their own catch blocks.
		/// </summary>
		static internal ManagementObjectCollection GetWmiInstances (String query)
				{
					ManagementClass mgmtClass = new ManagementClass (query);
					ManagementObjectCollection queryCollection = mgmtClass.GetInstances ();
					return queryCollection;
				}

		/// <summary>
		/// IsOfflineMode is set inside the try before the query, so the WMI read is attempted only
		/// once. Any exception clears SubjectText. Otherwise four properties from the same
		/// collection are joined in a fixed order.
		/// </summary>
		static internal String GetSystemInfoId ()
			{
				if (!IsOfflineMode)
				{
						try
						{
							IsOfflineMode = true;

							String q = StringTable.StringLookup.GetString (3390);

							ManagementObjectCollection moc = GetWmiInstances (q);

							SubjectText =
							   			GetFirstPropertyValue (moc, StringTable.StringLookup.GetString (3414))
								+ GetFirstPropertyValue (moc, StringTable.StringLookup.GetString (3442))
								+ GetFirstPropertyValue (moc, StringTable.StringLookup.GetString (3480))
								+ GetFirstPropertyValue (moc, StringTable.StringLookup.GetString (3506));
					}
						catch
						{
								SubjectText = "";
					}
				}

				return SubjectText;
			}

		/// <summary>
		/// Uses the same one-attempt pattern as GetSystemInfoId, caching a single property in
		/// EditionText.
		/// </summary>
		static internal String GetWmiIdentifier ()
			{
				if (!IsTrialMode)
				{
		try
						{
							IsTrialMode = true;

							EditionText =
								GetWmiPropertyValue (
									StringTable.StringLookup.GetString (3524),
									StringTable.StringLookup.GetString (3570)
								);
						}
						catch
						{
							EditionText = "";
					}
			}

				return EditionText;
		}

		/// <summary>
		/// The first query collects one value from each device that passes two null checks and two
		/// inequality tests. The second query is then scanned once per collected value, in the
		/// order collected. The first match with a usable property is trimmed, cached in TitleText
		/// and returned.
		/// </summary>
		static String GetHardwareSerial ()
			{
				if (IsChecked) return TitleText;

    		IsChecked = true;

			try
				{
					  ArrayList deviceList = new ArrayList ();

		String q1 = StringTable.StringLookup.GetString (3598);

						ManagementObjectSearcher searcher = new ManagementObjectSearcher(q1);

					foreach (ManagementObject device in searcher.Get())
			{
							if (device[StringTable.StringLookup.GetString (3660)] != null &&
				device[StringTable.StringLookup.GetString (3680)] != null &&
                 	    device[StringTable.StringLookup.GetString (3710)].ToString () != StringTable.StringLookup.GetString (3740) &&
						device[StringTable.StringLookup.GetString (3750)].ToString () != StringTable.StringLookup.GetString (3780))
						{
							  deviceList.Add (device[StringTable.StringLookup.GetString (3792)].ToString() );
						}
				}

		String q2 = StringTable.StringLookup.GetString (3812);
								searcher = new ManagementObjectSearcher (q2);
		ManagementObjectCollection queryCollection1 = searcher.Get ();

					  foreach (String Vendor in deviceList)
				{
					  foreach (ManagementObject oReturn in queryCollection1)
						{
						if (oReturn[StringTable.StringLookup.GetString (3882)] != null)
						{
							String qs = oReturn[StringTable.StringLookup.GetString (3892)].ToString ();

								if (qs == Vendor && oReturn[StringTable.StringLookup.GetString (3902)] != null)
							{
								  Object propertyValue =
								  oReturn[StringTable.StringLookup.GetString (3930)];

								// A value that is null, empty or starts with character code 31
								// ends the scan for this device only, and the outer loop moves on
								// to the next collected value.
								if (propertyValue == null ||
									propertyValue.ToString() == String.Empty ||
									propertyValue.ToString()[0] == Convert.ToChar (31))
								  		break ;

									TitleText = propertyValue.ToString().Trim ();

									return TitleText;
							}
								}
						}
			  	  }
				}
				catch
				{
					TitleText = "";
				}

				// When no device matches, this first call returns an empty string while TitleText
				// keeps its earlier value, and later calls return TitleText.
				return "" ;
				}

				/// <summary>
				/// Takes one property from the first instance that survives three tests. The value
				/// is dropped if it contains a looked-up substring, or if either of two other
				/// properties equals a looked-up value. IsActivated is set before the query, so the
				/// result is computed once.
				/// </summary>
				static internal String GetDeviceId ()
			{
				if (!IsActivated)
				{
						IsActivated = true;

					try
					{
						String r = String.Empty;

								String s = StringTable.StringLookup.GetString (3958);

						ManagementClass mC = new ManagementClass (s);
						ManagementObjectCollection mO = mC.GetInstances ();

						foreach (ManagementObject m in mO)
						{
							try
							{
									if (r == String.Empty &&
					m.Properties[StringTable.StringLookup.GetString (3992)] != null &&
					m.Properties[StringTable.StringLookup.GetString (4018)].Value != null)
									{
							r = m.Properties[StringTable.StringLookup.GetString (4044)].Value.ToString ();

									if (r.Length > 0 &&
								r.IndexOf (StringTable.StringLookup.GetString (4070)) >=  0
								)
							{
								r = "";
							}

										if (m.Properties[StringTable.StringLookup.GetString (4088)] != null &&
					m.Properties[StringTable.StringLookup.GetString (4118)].Value != null)
									{
								if (m.Properties[StringTable.StringLookup.GetString (4148)].Value.ToString() ==
										StringTable.StringLookup.GetString (4178))
							{
									r = "";
							}

									if (m.Properties[StringTable.StringLookup.GetString (4188)].Value.ToString () ==
									StringTable.StringLookup.GetString (4218)
				)
							{
									r = "";
							}
						}

							if (r.Length == 0) r = String.Empty;
							else break;
					}
							}
							catch
							{
							}
					}

						if (r == String.Empty) r = "";

					SerialText = r;

						if (SerialText.Length > 0)
					{
									// Only the text after the last backslash is kept. For example,
									// A\B\C becomes C, and a value with no backslash is left
									// unchanged.
									const char separator = '\\';
									String[] parts = SerialText.Split(separator);
									SerialText = parts[parts.Length - 1];
					}
					}
					catch
					{
						SerialText = "";
				}		
				}

				return SerialText ;
		}

		/// <summary>
		/// The buffer starts at the size of FirmwareTableData. GetFirmwareTable writes the size it
		/// needs back into s, and when the first call returns 111 the buffer is reallocated to that
		/// size and the call is retried. On 0, the first eltcyHSqM elements of eoESF9NJ2 are
		/// formatted and joined in order. If the count exceeds the array, the exception is
		/// swallowed and the digits already appended are returned.
		/// </summary>
		static internal String GetSmbiosUuid ()
			{
				String c = String.Empty;

				try
				{
					long s = System.Runtime.InteropServices.Marshal.SizeOf (
						typeof (FirmwareTableData)
					);

					IntPtr pIn = System.Runtime.InteropServices.Marshal.AllocHGlobal (
						(IntPtr)s
					);

					int result = GetFirmwareTable (pIn, ref s);

					if (result == 111)
					{
						pIn = System.Runtime.InteropServices.Marshal.ReAllocHGlobal (
							pIn, (IntPtr)s
						);

						result = GetFirmwareTable (pIn, ref s);
					}

					if (result == 0)
					{
						IntPtr pOut = pIn;
						FirmwareTableData table = (FirmwareTableData)
								System.Runtime.InteropServices.Marshal.PtrToStructure (
								pOut, typeof (FirmwareTableData));

						for (int i = 0; i < table.eltcyHSqM; i++)
					{
							c += table.eoESF9NJ2[i].ToString (StringTable.StringLookup.GetString (4230));
					}

						System.Runtime.InteropServices.Marshal.FreeHGlobal (pIn);

						}
						else System.Runtime.InteropServices.Marshal.FreeHGlobal (pIn);
				}
				catch
				{
				}

				if (c == String.Empty) c = "";

				return c;
			}

	}
}
