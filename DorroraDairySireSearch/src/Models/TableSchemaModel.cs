/*
 * Pairs a table's name with its schema text on ModelBase.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class TableSchemaModel : ModelBase
    {
        public string TableName { get; set; }
        public string Schema { get; set; }
    }
}
