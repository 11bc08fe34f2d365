/*
 * Builds one data item from a string looked up by number and hands it to the callback before
 * returning.
 */
using System;
using System.Windows;

namespace TraderPad.Model
{
    public class DataService : IDataService
    {
        public void GetData(Action<DataItem, Exception> callback)
        {
            // Use this to connect to the actual data service

            var item = new DataItem(Access.Handy.StringEx.PlaceKeyWordHere(1190));
            callback(item, null);
        }
    }
}
