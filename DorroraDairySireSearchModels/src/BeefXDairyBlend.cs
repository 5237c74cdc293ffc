/*
 * One blend entry with NAAB, name, stats description and an integer Order, extending ModelBase.
 */
namespace Dorrora.DairySireSearch.Models {
    public class BeefXDairyBlend : ModelBase {
        public string NAAB { get; set; }
        public string Name { get; set; }
        public string StatsDescription { get; set; }
        public int Order { get; set; }
    }
}
