/*
 * Declares a data source that hands its DataItem, or an exception, to a callback.
 */
using System;

namespace TraderPad.Model
{
    public interface IDataService
    {
        void GetData(Action<DataItem, Exception> callback);
    }
}
