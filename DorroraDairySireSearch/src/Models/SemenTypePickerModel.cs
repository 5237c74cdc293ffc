namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Picker entry for a semen type: the enum value and its short description.
    /// </summary>
    public class SemenTypePickerModel
    {
        public SemenTypes Value { get; set; }

        public string Description
        {
            get
            {
                return Value.GetDescription();
            }
        }

        public SemenTypePickerModel(SemenTypes value)
        {
            Value = value;
        }
    }
}
