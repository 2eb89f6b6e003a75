/*
 * Maps a product group row to three CSV columns: Id, an optional MainGroupId and Name.
 */
using CsvHelper.Configuration.Attributes;

using System.Diagnostics.CodeAnalysis;


namespace GarraRa.Models
{

    [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
    public class ProductGroup : IHasMark
    {




        [Index(0), Name(nameof(Id))]
        public int Id { get; set; }

        [Index(1), Name(nameof(MainGroupId))]
        public int? MainGroupId { get; set; }

        [Index(2), Name(nameof(Name))]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Mark comes from IHasMark and is kept out of the CSV by Ignore.
        /// </summary>
        [Ignore]
        public string Mark { get; set; } = string.Empty;

    }
}
