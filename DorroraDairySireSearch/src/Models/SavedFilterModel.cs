/*
 * Stores one named filter per SQLite row, with the whole filter kept as a single string.
 */
using SQLite;

namespace Dorrora.DairySireSearch.Models
{
    public class SavedFilterModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string SavedFilterName { get; set; }
        public string SavedFilterString { get; set; }
    }
}
