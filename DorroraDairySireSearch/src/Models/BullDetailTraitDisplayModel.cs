namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One row of a bull detail trait list: the trait's name, its value and an optional second
    /// value, such as the reliability.
    /// </summary>
    public class BullDetailTraitDisplayModel
    {
        public string Trait { get; set; }
        public string Value { get; set; }
        public string ValueSecond { get; set; }

        public static BullDetailTraitDisplayModel CreateDetailTraitModel(string trait, string value, string valueSecond = null)
        {
            return new BullDetailTraitDisplayModel
            {
                Trait = trait,
                Value = value,
                ValueSecond = valueSecond
            };
        }
    }
}
