/*
 * Maps a VAT row whose column order is Id, Rate, VatName, IdPosCloud, which differs from the
 * property order.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace GarraRa.Models
{
    public class Vat
    {

        [Index(0), Name("Id")]
        public int IdNorletro { get; set; }

        [Index(1), Name(nameof(Rate))]
        public decimal Rate { get; set; }

        [Index(3), Name(nameof(IdPosCloud))]
        public int IdPosCloud { get; set; }

        [Index(2), Name("VatName")]
        public string Name { get; set; } = string.Empty;


        /// <summary>
        /// OldSollaviaId has no CSV attributes.
        /// </summary>
        public string OldSollaviaId { get; set; } = string.Empty;
    }
}
