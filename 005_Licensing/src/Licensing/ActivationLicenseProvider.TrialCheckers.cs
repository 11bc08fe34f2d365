/*
 * Enforces three timed trial limits: a fixed end date (CountdownTrial), a count of days used
 * (DailyTrial) and a count of runs (IReleasable), each driven by an ExpiryTimer whose tick handler
 * runs under the shared LicenseLock(). On each tick a handler updates its counter, then writes the
 * encoded state to a registry value, to a file beside the target assembly and to a file under the
 * common application data folder, ignoring a failure at any store. When a limit is reached the
 * handler puts ByteSinkHost into the expired state, ends or cancels its selection and disposes its
 * timer. It may then show a message filled from placeholders and, with BringToFront set, disable
 * the main window and end the process. The date and day trials add to each other's RunCount
 * through the static Instance fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using eNWtCa6yZgXbT3x0DB;
using eeqfk1rIJuisZEC4Jb;
using ew1QpAqYSUjiV9KSD4;
namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        private partial class CountdownTrial
        {
            /// <summary>
            /// Timer callback for the end-date trial. It records the current time as LastCheckTime
            /// only when the clock has not gone back past the stored value, saves the host state,
            /// and then compares LastCheckTime, not the live clock, with LicenseDate. Example: with
            /// LastCheckTime at 10:00 and the clock set back to 09:00, the stored 10:00 stays and
            /// is the value compared.
            /// </summary>
            internal void OnTimerTick(object timerState)
            {
                // Timer callbacks run on thread-pool threads, so the shared lock keeps the three
                // trials' ticks from interleaving while they change host state, the RunCount
                // values and the stores.
                lock (ActivationLicenseProvider.LicenseLock())
                {
                    // Compare returns 0 or more when now is equal or later, so a clock moved
                    // backwards skips both the update and all three writes.
                    if (DateTime.Compare(DateTime.Now, this.host.LastCheckTime) >= 0)
                    {
                        this.host.LastCheckTime = DateTime.Now;
                        try
                        {
                            // The key path is SoftwareKey plus the product name and a suffix. The
                            // hive is HKEY_CURRENT_USER unless IsTampered() returns true, in which
                            // case HKEY_LOCAL_MACHINE is used.
                            string keyRoot = RegistryStrings.SoftwareKey;
                            string subKeyName = ActivationLicenseProvider.ProductRegistryName + StringTable.Strings.Get(11918);
                            RegistryKey hive = Registry.CurrentUser;
                            if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                            // The key is opened read-only only to test whether it exists, and it
                            // is created when absent.
                            RegistryKey key = hive.OpenSubKey(keyRoot + subKeyName, false);
                            if (key == null)
                            {
                                hive = Registry.CurrentUser;
                                if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                                key = hive.CreateSubKey(keyRoot + subKeyName);
                            }
                            hive = Registry.CurrentUser;
                            if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                            // The key must be reopened with write access because the first open
                            // asked for read only. If this returns null, the write is skipped
                            // silently.
                            key = hive.OpenSubKey(keyRoot + subKeyName, true);
                            if (key != null)
                            {
                                // The same string from host.Encode is written to this registry
                                // value and to both files below.
                                key.SetValue(StringTable.Strings.Get(11924), this.host.Encode(this.keyBytes, this.dataBytes));
                                key.Close();
                            }
                        }
                        catch { }
                        // Each store has its own try, so a registry failure does not stop the file
                        // writes or the expiry check.
                        try
                        {
                            // The copy beside the assembly is written only when GetLocation yields
                            // a non-empty path that names an existing file. That file's directory
                            // becomes the target folder.
                            if (StringTable.Strings.GetLocation(this.targetType.Assembly).ToString().Length > 0 && File.Exists(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()))
                                ActivationLicenseProvider.WriteLicenseFile(Path.GetDirectoryName(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()), ActivationLicenseProvider.LicenseFileName, this.host.Encode(this.keyBytes, this.dataBytes));
                        }
                        catch { }
                        try
                        {
                            // FileMode.Create truncates any earlier copy. The text is stored as
                            // UTF-16 bytes from Encoding.Unicode, without a byte order mark.
                            FileStream stream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + RegistryStrings.DataFolder + ActivationLicenseProvider.LicenseFileName, FileMode.Create, FileAccess.ReadWrite);
                            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(this.host.Encode(this.keyBytes, this.dataBytes));
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Close();
                        }
                        catch { }
                    }
                    // This test runs on every tick, even when the writes above were skipped. It
                    // fires once the stored check time reaches LicenseDate.
                    if (this.host.LastCheckTime >= this.verifier.LicenseDate)
                    {
                        // Both this RunCount and the day trial's rise, so each trial counts the
                        // expired ticks of both. The trigger test below therefore sees both
                        // contributions.
                        if (DailyTrial.Instance != null) DailyTrial.Instance.RunCount++;
                        this.RunCount++;
                        // With UseTriggerCount set, the trial acts on the tick where RunCount
                        // equals TriggerCount; for example, TriggerCount 3 acts on the third
                        // expired tick counted across both trials. Without it, RunCount is at
                        // least 1 after the increment, so the first expired tick acts.
                        if ((this.verifier.UseTriggerCount && this.TriggerCount == this.RunCount) || (this.verifier.UseTriggerCount == false && this.RunCount > 0))
                        {
                            try
                            {
                                // ByteSinkHost is switched to the expired listener. The selection
                                // state is then read twice, each time fresh: an active selection
                                // is ended and a pending one is cancelled.
                                ByteSinkHost.Current().SetListener(ListenerDescriptor.Expired);
                                if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Active)
                                    ByteSinkHost.Current().EndSelection(ByteSinkHost.Current().GetCurrentSelection());
                                if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Pending)
                                    ByteSinkHost.Current().CancelSelection(ByteSinkHost.Current().GetCurrentSelection());
                                // Disposing the timer stops further ticks of this trial.
                                // ExpiryTimer must already be set; otherwise this throws and the
                                // outer empty catch skips the remaining steps.
                                this.ExpiryTimer.Dispose();
                                if (this.verifier.LicenseFlag43)
                                {
                                    string message = this.verifier.ExpiryMessage;
                                    // The expiry message placeholders are filled with LicenseDate
                                    // and the current time, both in the current culture's default
                                    // DateTime format.
                                    message = message.Replace(RegistryStrings.DatePlaceholder, this.verifier.LicenseDate.ToString());
                                    message = message.Replace(RegistryStrings.NowPlaceholder, DateTime.Now.ToString());
                                    if (this.verifier.BringToFront)
                                    {
                                        // The renewal timer first calls OnRenew after 90 seconds
                                        // and then every 30 seconds, and it is held in a static
                                        // field. The main window is disabled before the message
                                        // appears.
                                        RenewalCallback.renewalTimer = new Timer(new TimerCallback(new RenewalCallback().OnRenew), null, 90000, 30000);
                                        try
                                        {
                                            ActivationLicenseProvider.SetWindowEnabled(Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch { }
                                    }
                                    ActivationLicenseProvider.ShowMessage(message);
                                }
                                // With BringToFront set, the process ends with exit code 1 after
                                // any message call, and the return leaves the handler at once.
                                // When LicenseFlag43 is clear, the process ends with no message.
                                if (this.verifier.BringToFront)
                                {
                                    try
                                    {
                                        ActivationLicenseProvider.TerminateProcess(ActivationLicenseProvider.GetCurrentProcessHandle(), 1);
                                    }
                                    catch { }
                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Day-count trial. Its TrialState.DaysUsed grows by whole days between ticks, and the
        /// trial expires once DaysUsed passes the verifier's LicenseNumber25.
        /// </summary>
        private class DailyTrial
        {
            /// <summary>
            /// Holds the active instance. CountdownTrial reads it to bump this RunCount, and
            /// ResetInstance clears it.
            /// </summary>
            internal static DailyTrial Instance;
            internal Timer ExpiryTimer;
            private IKeyVerifier verifier;
            private TrialState state;
            /// <summary>
            /// TriggerCount and RunCount follow the same rule as in CountdownTrial: RunCount rises
            /// on every expired tick of either trial.
            /// </summary>
            internal int TriggerCount;
            internal int RunCount;
            private Type targetType;
            /// <summary>
            /// These empty defaults are replaced by the constructor arguments, which are passed to
            /// TrialState.Encode on every save.
            /// </summary>
            private byte[] keyBytes = new byte[0];
            private byte[] dataBytes = new byte[0];
            public DailyTrial(IKeyVerifier verifier, TrialState state, Type targetType, byte[] keyBytes, byte[] dataBytes)
            {
                this.verifier = verifier;
                this.state = state;
                this.targetType = targetType;
                this.keyBytes = keyBytes;
                this.dataBytes = dataBytes;
            }
            /// <summary>
            /// Disposes the timer if one was set and clears the static Instance, so CountdownTrial
            /// stops bumping this RunCount.
            /// </summary>
            public void ResetInstance()
            {
                if (this.ExpiryTimer != null) this.ExpiryTimer.Dispose();
                DailyTrial.Instance = null;
            }
            /// <summary>
            /// Timer callback for the day trial. When whole days have passed since LastDayDate, it
            /// adds them to DaysUsed, reports and saves the new count, and then tests the count
            /// against LicenseNumber25.
            /// </summary>
            internal void OnTimerTick(object timerState)
            {
                lock (ActivationLicenseProvider.LicenseLock())
                {
                    int previousDays = this.state.DaysUsed;
                    // The condition is true whenever the whole-day difference is nonzero, and
                    // Math.Abs makes a clock moved back count too. For example, LastDayDate at
                    // midnight with now 2 days 10 hours later gives Days 2, and a clock set 3 days
                    // earlier adds 3.
                    if (previousDays != this.state.DaysUsed + Math.Abs(DateTime.Now.Subtract(this.state.LastDayDate).Days))
                    {
                        this.state.DaysUsed += Math.Abs(DateTime.Now.Subtract(this.state.LastDayDate).Days);
                        DateTime now = DateTime.Now;
                        // LastDayDate is reset to today's midnight, so later ticks measure from
                        // the start of the current day. Another tick on the same date then gives
                        // Days 0 and skips the save.
                        DateTime today = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        this.state.LastDayDate = today;
                        ByteSinkHost.Current().ReportDaysUsed(this.state.DaysUsed);
                        try
                        {
                            string keyRoot = RegistryStrings.SoftwareKey;
                            // The save works as in CountdownTrial but uses its own subkey suffix
                            // and value name, along with the TrialState encoding.
                            string subKeyName = ActivationLicenseProvider.ProductRegistryName + StringTable.Strings.Get(11930);
                            RegistryKey hive = Registry.CurrentUser;
                            if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                            RegistryKey key = hive.OpenSubKey(keyRoot + subKeyName, false);
                            if (key == null)
                            {
                                hive = Registry.CurrentUser;
                                if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                                key = hive.CreateSubKey(keyRoot + subKeyName);
                            }
                            hive = Registry.CurrentUser;
                            if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                            key = hive.OpenSubKey(keyRoot + subKeyName, true);
                            if (key != null)
                            {
                                key.SetValue(StringTable.Strings.Get(11936), this.state.Encode(this.keyBytes, this.dataBytes));
                                key.Close();
                            }
                        }
                        catch { }
                        try
                        {
                            if (StringTable.Strings.GetLocation(this.targetType.Assembly).ToString().Length > 0 && File.Exists(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()))
                                ActivationLicenseProvider.WriteLicenseFile(Path.GetDirectoryName(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()), ActivationLicenseProvider.LicenseFileName, this.state.Encode(this.keyBytes, this.dataBytes));
                        }
                        catch { }
                        try
                        {
                            FileStream stream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + RegistryStrings.DataFolder + ActivationLicenseProvider.LicenseFileName, FileMode.Create, FileAccess.ReadWrite);
                            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(this.state.Encode(this.keyBytes, this.dataBytes));
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Close();
                        }
                        catch { }
                    }
                    // With LicenseNumber25 of 30, day 30 still runs and day 31 acts.
                    if (this.state.DaysUsed > this.verifier.LicenseNumber25)
                    {
                        // As in CountdownTrial, both RunCount fields rise here and the same
                        // trigger rule applies.
                        if (ActivationLicenseProvider.CountdownTrial.Instance != null) ActivationLicenseProvider.CountdownTrial.Instance.RunCount++;
                        this.RunCount++;
                        if ((this.verifier.UseTriggerCount && this.TriggerCount == this.RunCount) || (this.verifier.UseTriggerCount == false && this.RunCount > 0))
                        {
                            try
                            {
                                ByteSinkHost.Current().SetListener(ListenerDescriptor.Expired);
                                if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Active)
                                    ByteSinkHost.Current().EndSelection(ByteSinkHost.Current().GetCurrentSelection());
                                if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Pending)
                                    ByteSinkHost.Current().CancelSelection(ByteSinkHost.Current().GetCurrentSelection());
                                this.ExpiryTimer.Dispose();
                                if (this.verifier.LicenseFlag42)
                                {
                                    // This branch needs DaysUsed above the allowance, so the
                                    // difference here is negative and the clamp gives 0. For
                                    // example, 31 days used of 30 gives -1, which is shown as 0.
                                    int remaining = (int)this.verifier.LicenseNumber25 - this.state.DaysUsed;
                                    if (remaining < 0) remaining = 0;
                                    // LicenseText50 is the template, filled with days used, days
                                    // allowed and days left.
                                    string message = this.verifier.LicenseText50;
                                    message = message.Replace(RegistryStrings.DaysUsedPlaceholder, this.state.DaysUsed.ToString());
                                    message = message.Replace(RegistryStrings.DaysAllowedPlaceholder, this.verifier.LicenseNumber25.ToString());
                                    message = message.Replace(RegistryStrings.DaysLeftPlaceholder, remaining.ToString());
                                    if (this.verifier.BringToFront)
                                    {
                                        RenewalCallback.renewalTimer = new Timer(new TimerCallback(new RenewalCallback().OnRenew), null, 90000, 30000);
                                        try
                                        {
                                            ActivationLicenseProvider.SetWindowEnabled(Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch { }
                                    }
                                    ActivationLicenseProvider.ShowMessage(message);
                                }
                                // BringToFront ends the process with exit code 1, even when
                                // LicenseFlag42 is clear and no message was shown.
                                if (this.verifier.BringToFront)
                                {
                                    try
                                    {
                                        ActivationLicenseProvider.TerminateProcess(ActivationLicenseProvider.GetCurrentProcessHandle(), 1);
                                    }
                                    catch { }
                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Run-count trial. It has no TriggerCount and no RunCount, so it acts as soon as its own
        /// limit is met.
        /// </summary>
        private class IReleasable
        {
            internal static IReleasable Instance;
            internal Timer ExpiryTimer;
            private IKeyVerifier verifier;
            private TrialState state;
            private Type targetType;
            public void ResetInstance()
            {
                if (this.ExpiryTimer != null) this.ExpiryTimer.Dispose();
                IReleasable.Instance = null;
            }
            private byte[] keyBytes = new byte[0];
            private byte[] dataBytes = new byte[0];
            public IReleasable(IKeyVerifier verifier, TrialState state, Type targetType, byte[] keyBytes, byte[] dataBytes)
            {
                this.verifier = verifier;
                this.state = state;
                this.targetType = targetType;
                this.keyBytes = keyBytes;
                this.dataBytes = dataBytes;
            }
            internal void OnTimerTick(object timerState)
            {
                lock (ActivationLicenseProvider.LicenseLock())
                {
                    // RunsUsed rises on every tick, with no check of elapsed time, and is reported
                    // to ByteSinkHost before any store is written.
                    this.state.RunsUsed++;
                    ByteSinkHost.Current().ReportRunsUsed(this.state.RunsUsed);
                    try
                    {
                        string keyRoot = RegistryStrings.SoftwareKey;
                        // The count is saved under this trial's own subkey suffix and value name,
                        // in the same way as the other trials.
                        string subKeyName = ActivationLicenseProvider.ProductRegistryName + StringTable.Strings.Get(11942);
                        RegistryKey hive = Registry.CurrentUser;
                        if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                        RegistryKey key = hive.OpenSubKey(keyRoot + subKeyName, false);
                        if (key == null)
                        {
                            hive = Registry.CurrentUser;
                            if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                            key = hive.CreateSubKey(keyRoot + subKeyName);
                        }
                        hive = Registry.CurrentUser;
                        if (ActivationLicenseProvider.IsTampered()) hive = Registry.LocalMachine;
                        key = hive.OpenSubKey(keyRoot + subKeyName, true);
                        if (key != null)
                        {
                            key.SetValue(StringTable.Strings.Get(11948), this.state.Encode(this.keyBytes, this.dataBytes));
                            key.Close();
                        }
                    }
                    catch { }
                    // Both files use the same LicenseFileName and folders as the other trials, so
                    // their content is whatever the trial that saved last wrote.
                    try
                    {
                        if (StringTable.Strings.GetLocation(this.targetType.Assembly).ToString().Length > 0 && File.Exists(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()))
                            ActivationLicenseProvider.WriteLicenseFile(Path.GetDirectoryName(StringTable.Strings.GetLocation(this.targetType.Assembly).ToString()), ActivationLicenseProvider.LicenseFileName, this.state.Encode(this.keyBytes, this.dataBytes));
                    }
                    catch { }
                    try
                    {
                        FileStream stream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + RegistryStrings.DataFolder + ActivationLicenseProvider.LicenseFileName, FileMode.Create, FileAccess.ReadWrite);
                        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(this.state.Encode(this.keyBytes, this.dataBytes));
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Close();
                    }
                    catch { }
                    // The limit is reached at equality: with LicenseNumber33 of 5, the fifth tick
                    // acts. This check follows the saves, so the final count is stored first.
                    if (this.state.RunsUsed >= this.verifier.LicenseNumber33)
                    {
                        ByteSinkHost.Current().SetListener(ListenerDescriptor.Expired);
                        if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Active)
                            ByteSinkHost.Current().EndSelection(ByteSinkHost.Current().GetCurrentSelection());
                        if (ByteSinkHost.Current().GetSelectionState() == SelectionState.Pending)
                            ByteSinkHost.Current().CancelSelection(ByteSinkHost.Current().GetCurrentSelection());
                        this.ExpiryTimer.Dispose();
                        if (this.verifier.LicenseFlag47)
                        {
                            // RunsUsed is at least the allowance here, so the difference is zero
                            // or negative and the clamp gives 0.
                            int remaining = (int)this.verifier.LicenseNumber33 - this.state.RunsUsed;
                            if (remaining < 0) remaining = 0;
                            string message = this.verifier.LicenseText55;
                            message = message.Replace(RegistryStrings.RunsUsedPlaceholder, this.state.RunsUsed.ToString());
                            message = message.Replace(RegistryStrings.RunsAllowedPlaceholder, this.verifier.LicenseNumber33.ToString());
                            message = message.Replace(RegistryStrings.RunsLeftPlaceholder, remaining.ToString());
                            if (this.verifier.BringToFront)
                            {
                                RenewalCallback.renewalTimer = new Timer(new TimerCallback(new RenewalCallback().OnRenew), null, 90000, 30000);
                                try
                                {
                                    ActivationLicenseProvider.SetWindowEnabled(Process.GetCurrentProcess().MainWindowHandle, false);
                                }
                                catch { }
                            }
                            ActivationLicenseProvider.ShowMessage(message);
                        }
                        // With BringToFront set, the process ends with exit code 1 whether or not
                        // LicenseFlag47 produced a message.
                        if (this.verifier.BringToFront)
                        {
                            try
                            {
                                ActivationLicenseProvider.TerminateProcess(ActivationLicenseProvider.GetCurrentProcessHandle(), 1);
                            }
                            catch { }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The attribute names ActivationLicenseProvider as the provider that LicenseManager uses
        /// for this class.
        /// </summary>
        [LicenseProvider(typeof(ActivationLicenseProvider))]
        private class LicenseValidator
        {
            private void ValidateLicense()
            {
                // LicenseManager.Validate asks the provider declared on the resolved type for a
                // license and throws LicenseException when none is valid. The type is resolved
                // from a cached handle lookup.
                LicenseManager.Validate(Type.GetTypeFromHandle(TypeHandleTable.TypeHandleCache.GetTypeHandle(33554489)));
            }
        }
        /// <summary>
        /// A license object that carries a key string and an owner.
        /// </summary>
        private class ProvisionalLicense : License
        {
            private object Owner;
            private string Key;
            public ProvisionalLicense(object owner, string key)
            {
                this.Owner = owner;
                this.Key = key;
            }
            /// <summary>
            /// Returns the key given to the constructor unchanged. Owner is stored but not read
            /// here.
            /// </summary>
            public override string LicenseKey { get { return this.Key; } }
            /// <summary>
            /// Empty because the class holds nothing to release.
            /// </summary>
            public override void Dispose()
            {
            }
        }
        internal partial class ManagedRsa : RSA
        {
            private const int SignatureBlockType = 1;
            private const int EncryptionBlockType = 2;
            private static byte[] md5DigestInfo;
            private static byte[] sha1DigestInfo;
            /// <summary>
            /// The key length is held in bytes, not bits.
            /// </summary>
            private int KeySizeBytes;
            private BigNumber Modulus;
            private BigNumber Exponent;
            private BigNumber P;
            private BigNumber Q;
            private BigNumber DP;
            private BigNumber DQ;
            private BigNumber InverseQ;
            private BigNumber D;
            public ManagedRsa()
            {
                // The default is 256 bytes, a 2048-bit key.
                this.KeySizeBytes = 256;
            }
            public ManagedRsa(int keySize)
            {
                // Bits are converted to bytes by integer division: 1024 gives 128, and a size not
                // divisible by 8, such as 1020, drops the remainder and gives 127.
                this.KeySizeBytes = keySize / 8;
            }
            /// <summary>
            /// Loads the key parts from XML by element name. Unknown elements are skipped and end
            /// tags are consumed; any other content node throws ArgumentException.
            /// </summary>
            public override void FromXmlString(string xmlString)
            {
                StringReader stringReader = new StringReader(xmlString);
                XmlTextReader reader = new XmlTextReader(stringReader);
                // A null resolver keeps the reader from fetching external DTDs or entities named
                // in the string.
                reader.XmlResolver = null;
                // All eight parts are cleared first, so an element absent from this string leaves
                // its part null instead of holding a value from an earlier load.
                this.Modulus = this.Exponent = this.P = this.Q = this.DP = this.DQ = this.InverseQ = this.D = null;
                while (true)
                {
                    // MoveToContent skips whitespace, comments, processing instructions and the
                    // XML declaration. It returns None at the end of input, which ends the load
                    // normally.
                    XmlNodeType nodeType = reader.MoveToContent();
                    switch (nodeType)
                    {
                        case XmlNodeType.None:
                            return;
                        case XmlNodeType.Element:
                            string elementName = reader.Name;
                            // Each call passes one field by ref to ReadXmlKeyElement together with
                            // one expected name. A true result moves to the next node, so the
                            // names are tried in this fixed order.
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(11954), ref this.Modulus))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(11972), ref this.Exponent))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(11992), ref this.P))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(11998), ref this.Q))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(12004), ref this.DP))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(12012), ref this.DQ))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(12020), ref this.InverseQ))
                                continue;
                            if (this.ReadXmlKeyElement(reader, elementName, StringTable.Strings.Get(12040), ref this.D))
                                continue;
                            // For an unmatched element, ReadString reads its text. On a wrapping
                            // element it stops at the first child, so the loop continues into the
                            // children.
                            reader.ReadString();
                            continue;
                        case XmlNodeType.EndElement:
                            // Closing tags, including the root's, are consumed here so that
                            // MoveToContent can advance.
                            reader.ReadEndElement();
                            continue;
                    }
                    // Any other content node reaches this throw, for example text that no element
                    // read consumed, a CDATA section or an entity reference.
                    throw new ArgumentException();
                }
            }
        }
    }
}
