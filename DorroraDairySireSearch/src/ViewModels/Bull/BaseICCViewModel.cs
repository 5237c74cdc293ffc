namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Base of the ICC tab view models: the bull's ICC value shown in the header box.
    /// </summary>
    public abstract class BaseICCViewModel : BaseBullViewModel
    {
        private double? iCC;

        public double? ICC
        {
            get { return iCC; }
            set
            {
                iCC = value;
                OnPropertyChanged("ICC");
            }
        }

        public abstract void SetIdealCommercialCowInformation(Models.Bull bull);
    }
}
