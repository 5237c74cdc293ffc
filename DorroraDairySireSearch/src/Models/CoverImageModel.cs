namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One cover picture offered for the proposal: the name saved on the document and the image
    /// shown for it.
    /// </summary>
    public class CoverImageModel
    {
        public string ImageName { get; set; }
        public string Source { get; set; }

        public CoverImageModel(string imageName, string source)
        {
            ImageName = imageName;
            Source = source;
        }
    }
}
