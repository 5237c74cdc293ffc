using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using UglyToad.PdfPig;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // Issue 4 / job 7: the bull list PDF made by the app's own PdfHelper and saved through the
    // host's ISave holds the bulls' names.
    [Collection("Host")]
    public class DocumentExportTests
    {
        [Fact]
        public async Task BullListPdfSavedThroughTheHostHoldsTheBullsNames()
        {
            string dataDir = Directory.CreateTempSubdirectory("export").FullName;
            Environment.SetEnvironmentVariable(DataFolder.Variable, dataDir);
            Host.Init();
            var bulls = new List<Bull>
            {
                new Bull { BullKey = "1", Breed = "HO", NAABCode = "007HO14001", ShortName = "PORTLAND", ICC = 900, Milk = 1200 },
                new Bull { BullKey = "2", Breed = "HO", NAABCode = "007HO14002", ShortName = "BRIGHTON", ICC = 800, Milk = 900 },
            };

            bool saved = false;
            await Host.Run(async () => saved = await PdfHelper.SavePDF("BullList.pdf", await PdfHelper.GenerateBullListPDF(bulls)));

            Assert.True(saved);
            using (var pdf = PdfDocument.Open(Path.Combine(dataDir, "BullList.pdf")))
            {
                string text = string.Join(" ", pdf.GetPages().Select(p => p.Text));
                Assert.Contains("PORTLAND", text);
                Assert.Contains("BRIGHTON", text);
            }
        }
    }
}
