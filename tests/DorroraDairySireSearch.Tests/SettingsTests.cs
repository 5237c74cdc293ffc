using System;
using System.IO;
using Dorrora.DairySireSearch.Helpers;
using Plugin.Settings;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingIsReadBackFromTheDataFolderFileAndDefaultsWhereNothingWasWritten()
        {
            var accepted = new DateTime(2026, 5, 4, 3, 2, 1, DateTimeKind.Utc);
            Environment.SetEnvironmentVariable("DSS_DATA_DIR", Directory.CreateTempSubdirectory().FullName);
            SettingsHelper.UserAcceptedEULADateTime = accepted;

            var fresh = new JsonFileSettings();
            Assert.Equal(accepted, fresh.GetValueOrDefault(SettingsHelper.UserAcceptedEULADateTimeKey, DateTime.MinValue));

            Environment.SetEnvironmentVariable("DSS_DATA_DIR", Directory.CreateTempSubdirectory().FullName);
            Assert.Equal("USD", SettingsHelper.LastUsedCurrency);
        }
    }
}
