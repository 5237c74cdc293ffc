using System;
using Dorrora.DairySireSearch.Models;
using Xunit;

// The Forms platform, the host and the data folder are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dorrora.DairySireSearch.Tests
{
    public class ModelRulesTests
    {
        [Fact]
        public void EnumDescriptionComesFromItsAttributeElseItsName()
        {
            Assert.Equal("501", SemenTypes._501.GetDescription());
            Assert.Equal("A", CoverImageOptions.A.GetDescription());
            Assert.Throws<InvalidOperationException>(() => ((SemenTypes)999).GetDescription());
        }

        [Fact]
        public void CallToActionUserTextIsEmptyForUnknownActions()
        {
            Assert.Equal("Navigate To Bull", CallToActions.GetUserText(CallToActions.NavigateToBull));
            Assert.Equal("", CallToActions.GetUserText(null));
        }
    }
}
