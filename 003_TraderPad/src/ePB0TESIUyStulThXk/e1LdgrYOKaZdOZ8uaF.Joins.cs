/*
 * The members that the other parts of this provider call and that none of them holds, joined to
 * their twins: the record type the checkers hold is LicenseRecord, the key list the messages use is
 * LicenseStrings, and the settings' names that the settings parser (Activation.cs) and the checkers
 * use are LicenseRecord.cs's numbered fields wherever the twins tie them (the ints in the parser's
 * order: Number04 is the day limit, Number07 the run limit). The validation routine fails closed: a
 * licence is granted only when the stored blob passes the signature check, and every failure shows
 * LockForm with its message.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml;

namespace ePB0TESIUyStulThXk
{
	internal partial class e1LdgrYOKaZdOZ8uaF
	{
		internal static readonly object ep2ktjPIRo = new object();
		internal static readonly object eAxk0R9pcX = new object();

		// Registry product key and licence file name: hidden strings of the obfuscated build.
		internal static string epRkyodKWX { get { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(nameof(epRkyodKWX)); } }
		internal static string esfkYr94j1 { get { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(nameof(esfkYr94j1)); } }

		// The machine readers are the byte-table provider's, in the order of its GetMachineCode.
		internal static string eITFAtXqT() { return Licensing.ByteTableLicenseProvider.GetSystemInfoId(); }
		internal static string eKRdeJk5i() { return Licensing.ByteTableLicenseProvider.GetManagementSerial(); }
		internal static string evoVc6stt() { return Licensing.ByteTableLicenseProvider.GetMacAddress(); }
		internal static string expK40byv() { return Licensing.ByteTableLicenseProvider.expK40byv(); }
		internal static string eUNru5hfE() { return Licensing.ByteTableLicenseProvider.GetDeviceId(); }
		internal static string em5xkOZR8() { return Licensing.ByteTableLicenseProvider.GetWmiIdentifier(); }

		// The byte-table provider's request, with its re-entry guard and lock, runs this provider's check.
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new Licensing.ByteTableLicenseProvider().GetLicense(context, type, instance, allowExceptions);
		}

		internal License eCGSveUhV(LicenseContext context, Type type, object instance, bool allowExceptions, bool e, bool i, bool o, string p, string s, object t, bool u, bool v, bool w)
		{
			string message;
			try
			{
				eaRcMjl8dDA2GcYaOg settings = new eaRcMjl8dDA2GcYaOg();
				string path = Path.Combine(Path.GetDirectoryName(type.Assembly.Location), esfkYr94j1);
				byte[] blob = File.ReadAllBytes(path);
				if (settings.Verify(blob) && settings.eqv82WI1g(blob))
					return new e6MBCZ34YXQVFk8j4O(instance, Convert.ToBase64String(blob));
				message = settings.eRcZrRYAM;
			}
			catch (Exception ex)
			{
				message = ex.Message;
			}
			ShowMessage(message);
			if (allowExceptions)
				throw new LicenseException(type, instance, message);
			return null;
		}

		internal static void ShowMessage(string message)
		{
			TraderPad.LockForm.ShowMessage(message);
		}

		internal static bool eS2NNABcM()
		{
			return Licensing.ByteTableLicenseProvider.IsTamperDetected();
		}

		internal static object ebB1ev4PQ(string xml)
		{
			eFjUuI1fZbGn6Xe1ge key = new eFjUuI1fZbGn6Xe1ge();
			key.FromXmlString(xml);
			return key;
		}

		internal static bool eNwX4NUJK(object key, byte[] data, byte[] signature)
		{
			return ((eFjUuI1fZbGn6Xe1ge)key).VerifySignedData(data, new SHA1CryptoServiceProvider(), signature);
		}

		internal static void e5tW25j68(string folder, string fileName, string payload)
		{
			byte[] bytes = System.Text.Encoding.Unicode.GetBytes(payload);
			using (FileStream fileStream = new FileStream(Path.Combine(folder, fileName), FileMode.Create, FileAccess.ReadWrite))
				fileStream.Write(bytes, 0, bytes.Length);
		}

		[DllImport("user32.dll", EntryPoint = "EnableWindow")]
		internal static extern bool eLh7gIGYG(IntPtr window, bool enable);

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess")]
		internal static extern bool eahCRPDVM(IntPtr process, uint exitCode);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
		internal static extern IntPtr eIqmwoKeS();

		internal class e2wYSroJwkaUHVbeVO : LicenseRecord
		{
			internal DateTime eJGtPLSy4 { get { return StartDate; } set { StartDate = value; } }
			internal DateTime ewIh4yxr7 { get { return EndDate; } set { EndDate = value; } }
			internal int eE4nCSh6H { get { return Count; } set { Count = value; } }
			internal int ermMvTgPC { get { return SecondNumber; } set { SecondNumber = value; } }

			internal string eo6foSAlT(byte[] key, byte[] iv)
			{
				return Save(key, iv);
			}
		}

		internal static class eqeqXZO7kCKmb7Nr8N
		{
			internal static string ejGkMmwep { get { return LicenseStrings.Entry01; } }
			internal static string ejXISJbYU { get { return LicenseStrings.Entry04; } }
			internal static string eE4nCSh6H { get { return LicenseStrings.Entry14; } }
			internal static string eCGSveUhV { get { return LicenseStrings.Entry15; } }
			internal static string eObuDyymk { get { return LicenseStrings.Entry16; } }
			internal static string eJr4Bmfhv { get { return LicenseStrings.Entry17; } }
			internal static string eS2NNABcM { get { return LicenseStrings.Entry18; } }
			internal static string eddOhBKy1 { get { return LicenseStrings.Entry19; } }
			internal static string eIqmwoKeS { get { return LicenseStrings.Entry24; } }
			internal static string eEbYX5hIh { get { return LicenseStrings.Entry25; } }
		}

		private sealed partial class eaRcMjl8dDA2GcYaOg
		{
			// The settings parser's names that no caller ties to a numbered field of LicenseRecord.cs.
			internal bool e8YJ4v11U, ermMvTgPC, eJGtPLSy4, ewIh4yxr7, eDlGovqbm, eCGSveUhV, eObuDyymk,
				eJr4Bmfhv, eddOhBKy1, eLh7gIGYG, euyL6rM4V, eS2NNABcM, eahCRPDVM, eIqmwoKeS,
				eEbYX5hIh, eTHE6Y1CY, e76DWGAmW, ebB1ev4PQ, elegOTDrg, ea9QQtBlc, et9RduKDk,
				eD990wBXA, ejdBbVKSq, eKRdeJk5i, expK40byv, evoVc6stt, eUIchO19g, eqEa0cGaQ,
				eUNru5hfE, eJM6awGL9, eA15rEFZM, eN22KI6PM, e1Wlo0scy;
			internal string eE4nCSh6H, easTm7MR0, eMcysLie9, eIUpDmwHD;

			// Tied by their callers' twins: the kill, message and limit-message switches and the
			// texts from the contact text on, in the order of the twins' settings.
			internal bool eA4ioS6QB { get { return Option09; } set { Option09 = value; } }
			internal bool eITFAtXqT { get { return Option11; } set { Option11 = value; } }
			internal bool em5xkOZR8 { get { return Option12; } set { Option12 = value; } }
			internal bool exgAt6Uur { get { return Option17; } set { Option17 = value; } }
			internal string ef8wviSTx { get { return Text06; } set { Text06 = value; } }
			internal string eRcZrRYAM { get { return Text07; } set { Text07 = value; } }
			internal string eN5zhKZKd { get { return Text08; } set { Text08 = value; } }
			internal string eYMkq6Rsxj { get { return Text09; } set { Text09 = value; } }
			internal string eMtkkJGWdR { get { return Text10; } set { Text10 = value; } }
			internal string eTDk8DDMFc { get { return Text11; } set { Text11 = value; } }
			internal string eOykILVTZm { get { return Text12; } set { Text12 = value; } }
			internal string e6GkHrdktM { get { return Text13; } set { Text13 = value; } }
			internal string eKUk3ZGWDp { get { return Text14; } set { Text14 = value; } }
			internal string e20kfdvGQ7 { get { return Text15; } set { Text15 = value; } }

			internal int eOIP5BHIp { get { return Number01; } set { Number01 = value; } }
			internal int ek7bZLhDR { get { return Number02; } set { Number02 = value; } }
			internal int e5tW25j68 { get { return Number03; } set { Number03 = value; } }
			internal int eNwX4NUJK { get { return Number04; } set { Number04 = value; } }
			internal int ewXULU4g8 { get { return Number05; } set { Number05 = value; } }
			internal int e7vv1f1yU { get { return Number06; } set { Number06 = value; } }
			internal int e8UjY6ekk { get { return Number07; } set { Number07 = value; } }
			internal int eyLoyPPRV { get { return Number08; } set { Number08 = value; } }
			internal DateTime eiJe8DUNn { get { return NextDate; } set { NextDate = value; } }
			internal Hashtable eHckslBQjA { get { return Table; } }
			internal ArrayList eM60wDqtd { get { return Items; } }
		}

		/// <summary>One part of an RSA key, kept as its big-endian bytes.</summary>
		internal class eKoG1jhoWCVtk05cdT
		{
			private readonly byte[] bytes;

			internal eKoG1jhoWCVtk05cdT(byte[] value)
			{
				bytes = value;
			}

			internal byte[] GetBytes()
			{
				return (byte[])bytes.Clone();
			}
		}

		internal partial class eFjUuI1fZbGn6Xe1ge
		{
			public override void ImportParameters(RSAParameters parameters)
			{
				eDcn1anDl = new eKoG1jhoWCVtk05cdT(parameters.Modulus);
				enJMkMJlS = new eKoG1jhoWCVtk05cdT(parameters.Exponent);
				ejvgVrknL = parameters.P != null ? new eKoG1jhoWCVtk05cdT(parameters.P) : null;
				eQc296SRY = parameters.Q != null ? new eKoG1jhoWCVtk05cdT(parameters.Q) : null;
				enIw2e6fs = parameters.DP != null ? new eKoG1jhoWCVtk05cdT(parameters.DP) : null;
				eQ4YQlSK0 = parameters.DQ != null ? new eKoG1jhoWCVtk05cdT(parameters.DQ) : null;
				ep3muplRI = parameters.InverseQ != null ? new eKoG1jhoWCVtk05cdT(parameters.InverseQ) : null;
				eKdPpVyP7 = parameters.D != null ? new eKoG1jhoWCVtk05cdT(parameters.D) : null;
			}

			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = new RSAParameters();
				result.Modulus = eDcn1anDl.GetBytes();
				result.Exponent = enJMkMJlS.GetBytes();
				if (includePrivateParameters)
				{
					result.P = ejvgVrknL.GetBytes();
					result.Q = eQc296SRY.GetBytes();
					result.DP = enIw2e6fs.GetBytes();
					result.DQ = eQ4YQlSK0.GetBytes();
					result.InverseQ = ep3muplRI.GetBytes();
					result.D = eKdPpVyP7.GetBytes();
				}
				return result;
			}

			/// <summary>
			/// Checks a PKCS #1 signature of data, or of its hash, with the public part of this key,
			/// handing the arithmetic to the framework's RSA.
			/// </summary>
			internal bool VerifySignedData(byte[] data, HashAlgorithm hash, byte[] signature)
			{
				return VerifyHash(hash.ComputeHash(data), hash, signature);
			}

			internal bool VerifyHash(byte[] hash, HashAlgorithm algorithm, byte[] signature)
			{
				using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
				{
					rsa.ImportParameters(ExportParameters(false));
					return rsa.VerifyHash(hash, CryptoConfig.MapNameToOID(algorithm.GetType().FullName), signature);
				}
			}

			private bool ePZDKXcAA(XmlReader reader, string elementName, string expectedName, ref eKoG1jhoWCVtk05cdT target)
			{
				if (string.Compare(elementName, expectedName, true) != 0)
					return false;
				target = new eKoG1jhoWCVtk05cdT(Convert.FromBase64String(reader.ReadString()));
				return true;
			}
		}
	}
}
