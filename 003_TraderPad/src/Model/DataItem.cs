/*
 * Defines a data item that carries one title, which is given at construction and can be read
 * afterwards.
 */
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using TraderPad.Helper;



namespace TraderPad.Model
{
    public class DataItem
    {
        private string title;

        public DataItem ( string title )
        {
            Title = title;
        }

        public string Title
        {
            get
            {
                return title;
            }

            // Private, so only the constructor sets the title.
            private set
            {
                title = value;
            }
        }
    }
}
