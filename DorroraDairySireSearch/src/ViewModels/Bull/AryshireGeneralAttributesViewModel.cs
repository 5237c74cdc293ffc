namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// View model for one Ayrshire sire's general details: the same attributes, shown the same way,
    /// as the Brown Swiss view model.
    /// </summary>
    internal class AryshireGeneralAttributesViewModel : BrownSwissGeneralAttributesViewModel
    {
    }
}
