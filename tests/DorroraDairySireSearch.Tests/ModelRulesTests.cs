using System;
using Dorrora.DairySireSearch.Models;
using Xunit;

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
