/*
 * Maps a main group to two CSV columns, with Id under the header "Number".
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace GarraRa.Models
{
    public class ProductMainGroup : IHasMark
    {


        [Index(0), Name("Number")]
        public int Id { get; set; }

        [Index(1), Name(nameof(Name))]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Mark is not a CSV column.
        /// </summary>
        [Ignore]
        public string Mark { get; set; }  = string.Empty;

    }
}
