/*
 * TPNotebook is an MVVM Light view-model that wraps one Notebook entity and adds an icon as bytes,
 * a password string, a culture and two flags. It re-raises the entity's PropertyChanged
 * notifications under the same names. Each of its own setters returns early when the value is
 * unchanged; otherwise it raises PropertyChanged using one of the name constants.
 */
using System;
using System.Globalization;
using System.Threading;
using GalaSoft.MvvmLight;
using TraderPad.Library;
using TraderPad.Properties;

namespace TraderPad.Model
{
    public class TPNotebook : ViewModelBase {
        public TPNotebook()
        {
            // Name and Path are set before the handler is attached, so those two assignments are
            // not forwarded.
            m_theNotebook = new Notebook { Name = "My Notebook"};
            TheNotebook.Path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            TheNotebook.PropertyChanged += OnNotebookChanged;
            // This runs after the subscription, and the key changes from 0 to -1, so the entity's
            // notification is forwarded through OnNotebookChanged.
            TheNotebook.NotebookID = -1;
            m_notebookIcon = ImageManager.imageToByteArray(Properties.Resources.DefaultBookIcon);
            m_notebookCulture = Thread.CurrentThread.CurrentCulture;
            m_notebookPWD = string.Empty;
            m_isDefaultNotebook = false;
        }
        public Notebook TheNotebook
        {
            get { return m_theNotebook; }
            set
            {
                // Reference comparison. The value must be non-null, because its PropertyChanged
                // event is subscribed on the next lines.
                if (m_theNotebook == value) {return;}
                // Detaching first stops the old entity from forwarding notifications into this
                // view-model.
                m_theNotebook.PropertyChanged -= OnNotebookChanged;
                m_theNotebook = value;
                m_theNotebook.PropertyChanged += OnNotebookChanged;
                RaisePropertyChanged(TheNotebookPropertyName);
            }
        }

        private void OnNotebookChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        public byte[] NotebookIcon
        {
            get { return m_notebookIcon; }
            set
            {
                // Arrays compare by reference here, so a new array with identical bytes still
                // raises a notification.
                if (m_notebookIcon == value) {return;}
                m_notebookIcon = value;
                RaisePropertyChanged(FileIconPropertyName);
            }
        }

        public string NotebookPWD
        {
            get { return m_notebookPWD; }
            set
            {
                if (m_notebookPWD == value) {return;}
                m_notebookPWD = value;
                RaisePropertyChanged(NotebookPWDPropertyName);
            }
        }

        public CultureInfo NotebookCulture
        {
            get { return m_notebookCulture; }
            set
            {
                // CultureInfo does not overload ==, so two separate instances of the same culture
                // count as a change.
                if (m_notebookCulture == value) {return;}
                m_notebookCulture = value;
                RaisePropertyChanged(NotebookCulturePropertyName);
            }
        }

        public bool FileExisting
        {
            get { return m_fileExisting; }
            set
            {
                if (m_fileExisting == value){return;}
                m_fileExisting = value;
                RaisePropertyChanged(FileExistingPropertyName);
            }
        }

        public bool IsDefaultNotebook
        {
            get { return m_isDefaultNotebook; }
            set
            {
                if (m_isDefaultNotebook == value){return;}
                m_isDefaultNotebook = value;
                RaisePropertyChanged(IsDefaultNotebookPropertyName);
            }
        }

        public const string TheNotebookPropertyName = "TheNotebook";
        public const string FileIconPropertyName = "NotebookIcon";
        public const string NotebookPWDPropertyName = "NotebookPWD";
        public const string NotebookCulturePropertyName = "NotebookCulture";
        public const string FileExistingPropertyName = "FileExisting";
        public const string IsDefaultNotebookPropertyName = "IsDefaultNotebook";

        private Notebook m_theNotebook;
        private byte[] m_notebookIcon;
        private string m_notebookPWD = string.Empty;
        private CultureInfo m_notebookCulture;
        private bool m_fileExisting;
        private bool m_isDefaultNotebook;
    }
}
