/*
 * Holds one article row read from a CSV file with CsvHelper. Each mapped property carries both a
 * header name and a zero-based column position, and the positions do not follow declaration order.
 * Barcodes, Note, the three category fields, Tara and Id have no column attribute, so this mapping
 * gives them no column.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;

namespace GarraRa.Models
{
    public class Article
    {
        [Name("A_ARTNR")]
        [Index(0)]
        public string ArticleNumber { get; set; }

        [Name("A_TEXT1")]
        [Index(1)]
        public string Name { get; set; }

        [Name("A_VK1")]
        [Index(10)]
        public decimal SellingPrice { get; set; }
        
        [Name("A_WAGRU")]
        [Index(3)]
        public int ProductGroup { get; set; }

        [Name("A_BES1")]
        [Index(53)]
        public string OrderNumber { get; set; }
        
        [Name("A_EK1")]
        [Index(33)]
        public decimal PurchasePrice { get; set; }

        [Name("A_LI1")]
        [Index(38)]
        public int Supplier { get; set; }

        [Name("A_MANU")]
        [Index(113)]
        public string Manufacturer { get; set; }

        [Index(84)]
        [Name("A_BESMENGE")]
        public decimal ItemStock { get; set; }
        
        [Name("A_MW1")]
        [Index(20)]
        public int TaxId { get; set; }
        
        /// <summary>
        /// Starts as an empty list rather than null, so codes can be added straight away without a
        /// null check.
        /// </summary>
        public List<string> Barcodes { get; set; } = new List<string>();

        public string Note { get; set; }
        
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string MainCategory { get; set; }
        
        /// <summary>
        /// The column text has to convert to a boolean for CsvHelper to read the row.
        /// </summary>
        [Name("A_SI1")]
        [Index(95)]
        public bool WithoutDiscount { get; set; }
        public decimal Tara { get; set; }
        
        public int Id { get; set; }

        [Name("A_ME")]
        [Index(7)]
        public string SalesUnit { get; set; }

        [Name("A_MINBEST")]
        [Index(8)]
        public decimal MinimumStock { get; set; }

        [Name("A_MAXBEST")]
        [Index(9)]
        public decimal MaximumStock { get; set; }

        [Name("A_MEKZ1")]
        [Index(48)]
        public string PurchaseUnit { get; set; }
    }
}
