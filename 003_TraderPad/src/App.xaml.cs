/*
 * Sets up the application before any window opens: the static constructor validates the license,
 * initializes the MVVM Light dispatcher helper, builds the two Entity Framework connection
 * strings, then sets the thread culture from the journal's first account. FillSystemConnString has
 * to run first, because fillCurrentNotebookConnString opens the system database with
 * SystemConnString. The journal comes from the default notebook recorded in settings. If that
 * notebook's file is missing, a journalA.tpb copied from a template is used instead and recorded
 * back into the system database and settings. Every failure is shown in a message box and startup
 * carries on, leaving the affected string unset.
 */
#pragma warning disable CS1591

namespace TraderPad
{
    using GalaSoft.MvvmLight.Threading;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using TraderPad.Model;
    using TraderPad.Properties;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    [LicenseProvider( typeof(Model.Licensing.AppLicenseProvider))]
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Entity connection string for system.sdf, which holds the notebook list; stays null if
        /// FillSystemConnString fails.
        /// </summary>
        public static string    SystemConnString;
        /// <summary>
        /// Entity connection string for the journal database in use; read by the culture step at
        /// the end of the static constructor.
        /// </summary>
        public static string    CurrentNotebookConnString;
        /// <summary>
        /// Set to 1 by the static constructor, right after license validation.
        /// </summary>
        public static int       IsBuyVersion;
        static App()
        {
            // 这是初始化应用程序
            LicenseManager.Validate(typeof(TraderPad.Model.Licensing.AppLicenseProvider));
            IsBuyVersion = 1;
            try
            {
                // Captures the current thread's dispatcher so MVVM Light code can later marshal
                // work back to it.
                DispatcherHelper.Initialize();

                FillSystemConnString();

                // Failures here are caught inside the method, so control always reaches the
                // culture block below, possibly with a null CurrentNotebookConnString.
                fillCurrentNotebookConnString();
            }
            catch(Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

            //配置culture
            try
            {
                // Kept in its own try so a journal failure only skips the culture setting.
                using(var journalDataBaseEntities = new JournalEntities(CurrentNotebookConnString))
                {
                    // Include loads each account's Currency with the query, so
                    // accounts[0].Currency can be read after the context query has run; the Select
                    // returns the accounts unchanged.
                    var accounts = journalDataBaseEntities.Account
                        .Include("Currency")
                        .Select( account => account
                            )
                        .ToList();
                    // Only the first account decides the culture. With no accounts or a null
                    // CultureName, the thread keeps its culture; a CultureName of "en-US" makes
                    // this thread format numbers and dates as en-US.
                    if(accounts.Count > 0 && accounts[0].Currency.CultureName != null)
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(accounts[0].Currency.CultureName);
                }
            }
            catch(Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ensures a writable system.sdf exists in the user's Documents data folder and stores its
        /// entity connection string.
        /// </summary>
        private static void FillSystemConnString()
        {
            try
            {
                // Parts are joined with no separator added, so the DefaultDataFolder setting must
                // supply them: "\TraderPad\" gives "...\Documents\TraderPad\system.sdf".
                var databaseFile = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder + @"system.sdf";
                if(!System.IO.File.Exists( databaseFile ))
                {
                    if(!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Settings.Default.DefaultDataFolder))
                    {
                        System.IO.Directory.CreateDirectory( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder );
                    }
                    // First run: the same relative path under LocalApplicationData is the
                    // template; if the template is absent, File.Copy throws and the message at the
                    // end reports it.
                    System.IO.File.Copy( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ) + Settings.Default.DefaultDataFolder + @"system.sdf",
                        Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder + @"system.sdf" ); 
                }

                var connString = string.Format("Data Source={0};file mode = Read Write; Persist Security Info = False",
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Settings.Default.DefaultDataFolder + @"system.sdf");

                // Round-trips the provider string through the SQL CE builder before embedding it
                // in the entity string.
                var oldSqlConnectionStringBuilder = new System.Data.SqlServerCe.SqlCeConnectionStringBuilder(connString);
                // The metadata points at the SystemModel mapping resources embedded in the
                // TraderPad assembly.
                var entityStringBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder
                {
                    Provider = "System.Data.SqlServerCe.4.0",
                    ProviderConnectionString = oldSqlConnectionStringBuilder.ToString(),
                    Metadata = @"res://TraderPad/Model.SystemModel.csdl|res://TraderPad/Model.SystemModel.ssdl|res://TraderPad/Model.SystemModel.msl"
                };

                SystemConnString = entityStringBuilder.ConnectionString;

            }
            catch(Exception ex)
            {
                MessageBox.Show( "当前系统数据库：" + ex.Message );
            }
        }

        /// <summary>
        /// Picks the journal file to open, preferring the notebook whose id is stored in settings.
        /// </summary>
        private static void fillCurrentNotebookConnString()
        {
            try
            {
                using(var systemEntities = new SystemEntities(SystemConnString))
                {
                    var getdefaultNotebook
                        = systemEntities.Notebooks.Where( notebook => notebook.NotebookID == Settings.Default.DefaultNoteBookId ).FirstOrDefault();

                    // The file is expected at Path + "\" + Name + ".tpb"; Path "D:\Books" and Name
                    // "Q1" give "D:\Books\Q1.tpb". An unknown id or a missing file falls to the
                    // else branch.
                    if(getdefaultNotebook != null && System.IO.File.Exists( getdefaultNotebook.Path + @"\" + getdefaultNotebook.Name + ".tpb" )) // 用该section中原来的数据库文件
                    {
                        // A null password becomes an empty one in the connection string.
                        var connString = string.Format( "Data Source={0};Password={1}", getdefaultNotebook.Path + @"\" + getdefaultNotebook.Name + ".tpb",
                            getdefaultNotebook.Password == null ? "" : getdefaultNotebook.Password );

                        var sqlServerCeConnectionStringBuilder = new System.Data.SqlServerCe.SqlCeConnectionStringBuilder( connString );

                        var entityStringBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder
                        {
                            Provider = "System.Data.SqlServerCe.4.0",
                            ProviderConnectionString = sqlServerCeConnectionStringBuilder.ToString(),
                            Metadata = @"res://TraderPad/Model.JournalModel.csdl|res://TraderPad/Model.JournalModel.ssdl|res://TraderPad/Model.JournalModel.msl"
                        };

                        CurrentNotebookConnString = entityStringBuilder.ConnectionString;

                    }
                    else
                    {
                        // 新建一个数据库文件，因为以前的被删除了
                        var databaseFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Settings.Default.DefaultDataFolder + @"journalA.tpb";
                        // As with system.sdf, a missing journalA.tpb is copied from the
                        // LocalApplicationData template.
                        if(!System.IO.File.Exists( databaseFile ))
                        {
                            if(!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Settings.Default.DefaultDataFolder))
                            {
                                System.IO.Directory.CreateDirectory( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder );
                            }
                            System.IO.File.Copy( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ) + Settings.Default.DefaultDataFolder + @"journalA.tpb",
                                Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder + @"journalA.tpb" );
                        }

                        var connString = string.Format( "Data Source={0};Password={1}", Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder + @"journalA.tpb", "" );

                        var sqlServerCeConnectionStringBuilder = new System.Data.SqlServerCe.SqlCeConnectionStringBuilder( connString );

                        var entityStringBuilder = new System.Data.EntityClient.EntityConnectionStringBuilder
                        {
                            Provider = "System.Data.SqlServerCe.4.0",
                            ProviderConnectionString = sqlServerCeConnectionStringBuilder.ToString(),
                            Metadata = @"res://TraderPad/Model.JournalModel.csdl|res://TraderPad/Model.JournalModel.ssdl|res://TraderPad/Model.JournalModel.msl"
                        };

                        CurrentNotebookConnString = entityStringBuilder.ConnectionString;

                        // 更新系统数据库
                        var defaultDataFolder = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder;
                        // Reuses an existing journalA row with the same folder and name, so
                        // repeated fallbacks do not add duplicate notebooks.
                        var defaultNotebook = systemEntities.Notebooks.Where( notebook => notebook.Path == defaultDataFolder
                            && notebook.Name == "journalA" ).FirstOrDefault();
                        if(defaultNotebook == null)
                        {
                            var newDefaultNotebook = new Notebook();
                            newDefaultNotebook.Name = "journalA";
                            newDefaultNotebook.Path = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Settings.Default.DefaultDataFolder;
                            newDefaultNotebook.Password = "";

                            systemEntities.Notebooks.AddObject( newDefaultNotebook );
                            // The new row's NotebookID is copied to settings only after
                            // SaveChanges has written it.
                            systemEntities.SaveChanges();
                            Settings.Default.DefaultNoteBookId = newDefaultNotebook.NotebookID;
                            // Persisting the id lets the next start take the first branch, as long
                            // as the file stays in place.
                            Settings.Default.Save();
                        }
                        else
                        {
                            Settings.Default.DefaultNoteBookId = defaultNotebook.NotebookID;
                            Settings.Default.Save();
                        }


                        // Stamps the fallback journal's first currency with the machine's current
                        // culture name, such as "zh-CN". The culture step in the static
                        // constructor reads that name back from the first account's currency.
                        using(var journalEntities = new JournalEntities(CurrentNotebookConnString))
                        {
                            var defaultCurrency = journalEntities.Currency.Select(currency => currency).FirstOrDefault();
                            if(defaultCurrency != null)
                            {
                                defaultCurrency.CultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
                                journalEntities.SaveChanges();
                            }
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                System.Windows.MessageBox.Show( "当前账户数据库：" + ex.Message );
            }
        }
    }
}
