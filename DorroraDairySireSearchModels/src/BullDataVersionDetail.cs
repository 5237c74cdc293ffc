/*
 * Adds a single integer bull data version to the ModelBase members.
 */
namespace Dorrora.DairySireSearch.Models {

    public class BullDataVersionDetail : ModelBase {
        public int BullDataVersion { get; set; }
    }
}
