using System.Collections.Generic;
using TraderPad.Model;
using Xunit;

namespace TraderPad.Tests
{
    public class TradeDayTests
    {
        [Fact]
        public void ChangingNetProfitNotifiesOnceAndSameValueIsSilent()
        {
            var day = new TradeDay();
            var raised = new List<string>();
            day.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            day.NetProfit = 12.5m;
            day.NetProfit = 12.5m;

            Assert.Equal(new[] { TradeDay.NetProfitPropertyName }, raised);
        }
    }
}
