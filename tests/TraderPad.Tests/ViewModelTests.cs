using System.ComponentModel.DataAnnotations;
using TraderPad.ViewModel;
using Xunit;

namespace TraderPad.Tests
{
    // The program's view models can't be created under Mono (their Visibility members need PresentationCore,
    // their constructors App's connection string); this one carries the same attributes as ExpressViewModel's trade fields.
    public class ViewModelTests
    {
        private class TradeForm : ValidationViewModelBase
        {
            [Required(ErrorMessage = "Required.")]
            public string SelectTradeSymbol { get; set; }

            [Range(0.00001, double.MaxValue, ErrorMessage = "must > 0")]
            public double SelectOpenOrderQuantity { get; set; }

            [RegularExpression(@"^[0-9]*(\.[0-9]{0,2})?$", ErrorMessage = "Format Error.")]
            public string SelectCloseOrderPrice { get; set; }
        }

        [Fact]
        public void EmptyRequiredFieldIsAnErrorAndFillingItRaisesTheValidCount()
        {
            var form = new TradeForm { SelectOpenOrderQuantity = 1, SelectCloseOrderPrice = "12.5" };
            Assert.Equal("Required.", form["SelectTradeSymbol"]);
            Assert.Equal(2, form.ValidPropertiesCount);
            Assert.Equal(3, form.TotalPropertiesWithValidationCount);

            form.SelectTradeSymbol = "EURUSD";

            Assert.Equal("", form["SelectTradeSymbol"]);
            Assert.Equal(3, form.ValidPropertiesCount);
        }

        [Fact]
        public void RangeAndPatternFailuresAndBindingExceptionsLowerTheValidCount()
        {
            var form = new TradeForm { SelectTradeSymbol = "X", SelectOpenOrderQuantity = 0, SelectCloseOrderPrice = "1.234" };
            Assert.Equal("must > 0", form["SelectOpenOrderQuantity"]);
            Assert.Equal("Format Error.", form["SelectCloseOrderPrice"]);
            Assert.Equal(1, form.ValidPropertiesCount);

            form.ValidationExceptionsChanged(1);

            Assert.Equal(0, form.ValidPropertiesCount);
        }

        // The plan list's wrapper over TraderPad's own Plan (the tests' linked Plan is another type): a new plan has no label.
        [Fact]
        public void APlanWithoutALabelReadsLabelIdZero()
        {
            object plan = System.Activator.CreateInstance(typeof(TraderPad.Model.TradePlan).Assembly.GetType("TraderPad.Model.Plan", true));
            var tradePlan = (TraderPad.Model.TradePlan)System.Activator.CreateInstance(typeof(TraderPad.Model.TradePlan), plan);

            Assert.Equal(0, tradePlan.LabelId);
        }
    }
}
