/*
 * Reports this machine's identifier to a server and records the server's true/false replies in
 * application settings, with each exchange running on its own background thread. The license
 * status and machine identifier are read once, when an instance is created, and every request
 * reuses them. regUser and doCheckAndStop each store a request address in a field before starting
 * the thread that reads it, so that field must be set first. Any failure during a request is
 * caught and dropped silently, including a reply that is not "true" or "false".
 */
using System;
using LicenseTypes;
using Protection;
using LicenseCore;
using MachineIdentity;
using System.Windows;
using Deactivation;
using System.Threading;
using System.Net;
using System.IO;
using System.Text;

namespace TraderPad
{
    class Geilivable
    {


        /// <summary>
        /// This is read only once, at construction, so this instance does not see a later change in
        /// license status.
        /// </summary>
        bool isLicensed = LicenseManager.Instance().GetStatus() == LicenseStatus.Licensed;
        string thisMachineID = MachineId.Compute(false, false, true, false, false, false);
        string regString;
        string checkString;
        public void regUser()
        {
            // Only one of the two branches can run, because isLicensed is either true or false.
            // Once a settings flag is saved as true, that registration is never sent again.
            if (isLicensed && !Properties.Settings.Default.UserUseLicense)
            {
                regString = Runtime.GetString(194) + thisMachineID;
                Thread thread = new Thread(tryRegLic);
                thread.Start();
            }
            if (!isLicensed && !Properties.Settings.Default.UserETHome)
            {
                regString = Runtime.GetString(316) + thisMachineID;
                Thread thread = new Thread(tryRegMid);
                thread.Start();
            }
        }
        void tryRegLic()
        {
            try
            {
                WebRequest req = WebRequest.Create(regString);
                WebResponse rsp = req.GetResponse();
                Stream dataStream = rsp.GetResponseStream();
                Encoding encode = Encoding.ASCII;
                StreamReader reader = new StreamReader(dataStream, encode);
                // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                // whitespace. Any other reply throws and ends in the empty catch, which leaves the
                // setting unchanged.
                var res = bool.Parse(reader.ReadToEnd());
                if (res)
                {
                    Properties.Settings.Default.UserUseLicense = true;
                    Properties.Settings.Default.Save();
                }
                dataStream.Close();
                reader.Close();
            }
            catch (Exception e)
            { 
            }
        }
        /// <summary>
        /// This works the same way as tryRegLic, but it records success in UserETHome, the flag
        /// that regUser checks for unlicensed machines.
        /// </summary>
        void tryRegMid()
        {
            try
            {
                WebRequest req = WebRequest.Create(regString);
                WebResponse rsp = req.GetResponse();
                Stream dataStream = rsp.GetResponseStream();
                Encoding encode = Encoding.ASCII;
                StreamReader reader = new StreamReader(dataStream, encode);
                var res = bool.Parse(reader.ReadToEnd());
                if (res)
                {
                    Properties.Settings.Default.UserETHome = true;
                    Properties.Settings.Default.Save();
                }
                dataStream.Close();
                reader.Close();
            }
            catch (Exception e)
            { 
            }
        }
        public void doCheckAndStop()
        {
            checkString = Runtime.GetString(438) + thisMachineID;
            Thread thread = new Thread(tryCheckBlackList);
            thread.Start();
        }
        /// <summary>
        /// This runs on the thread that doCheckAndStop starts, and it sends nothing when
        /// Runtime.IsSet(8) holds.
        /// </summary>
        void tryCheckBlackList()
        {
            if (Runtime.IsSet(8))
            {
                return;
            }
            try
            {
                WebRequest req = WebRequest.Create(checkString);
                WebResponse rsp = req.GetResponse();
                Stream dataStream = rsp.GetResponseStream();
                Encoding encode = Encoding.ASCII;
                StreamReader reader = new StreamReader(dataStream, encode);
                var res = bool.Parse(reader.ReadToEnd());
                // A "true" reply starts deactivation. A new code is generated and saved to
                // settings before the server is told, so the code stays stored locally even if the
                // second request fails.
                if (res)
                {
                    string deactiveString = DeactivationCode.Generate();
                    Properties.Settings.Default.UserDeactiveString = deactiveString;
                    Properties.Settings.Default.Save();
                    // The second request address places the deactivation code and then the machine
                    // identifier after two string parts.
                    string addActiveSql = Runtime.GetString(552) + deactiveString + Runtime.GetString(662) + thisMachineID;
                    WebRequest req2 = WebRequest.Create(addActiveSql);
                    WebResponse rsp2 = req2.GetResponse();
                    Stream dataStream2 = rsp2.GetResponseStream();
                    Encoding encode2 = Encoding.ASCII;
                    StreamReader reader2 = new StreamReader(dataStream2, encode2);
                    var res2 = bool.Parse(reader2.ReadToEnd());
                }
                dataStream.Close();
                reader.Close();
            }
            catch (Exception ex)
            {
            }

        }
    }
}
