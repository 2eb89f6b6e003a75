/*
 * Describes one product row for CsvHelper. Each property's Name attribute sets its header and
 * Index sets its column position, and the positions run without gaps from 0 to 19.
 */
using CsvHelper.Configuration.Attributes;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace GarraRa.Models
{
    /// <summary>
    /// Suppresses the IDE1006 naming-style analyzer warning for this class.
    /// </summary>
    [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
    public class Product
    {

        /// <summary>
        /// ArticleNumber is read and written under the header "Id", not under its own name.
        /// </summary>
        [Name("Id")
        , Index(0)]
        public string ArticleNumber { get; set; } = string.Empty;

        [Name(nameof(Name))
        , Index(1)]
        public string Name { get; set; } = string.Empty;

        [Name(nameof(SecondaryName))
        , Index(2)]
        public string? SecondaryName { get; set; }

        [Name(nameof(Price1))
        , Index(3)]
        public decimal Price1 { get; set; }

        [Name(nameof(Price2))
        , Index(4)]
        public decimal Price2 { get; set; }

        [Name(nameof(Price3))
        , Index(5)]
        public decimal Price3 { get; set; }

        [Name(nameof(Price4))
        , Index(6)]
        public decimal Price4 { get; set; }

        [Name(nameof(PurchasePrice))
        , Index(7)]
        public decimal PurchasePrice { get; set; }

        /// <summary>
        /// The nullable group and VAT columns let a product carry no group id, group name, rate or
        /// VAT id.
        /// </summary>
        [Name(nameof(ProductGroupId))
        , Index(8)]
        public int? ProductGroupId { get; set; }




        [Name(nameof(ProductGroupName))
        , Index(9)]
        public string? ProductGroupName { get; set; }

        [Name(nameof(VatRate))
        , Index(10)]
        public decimal? VatRate { get; set; }

        [Name(nameof(VatId))
        , Index(11)]
        public int? VatId { get; set; }

        /// <summary>
        /// ScanCodes is held as a single string column, not as a list.
        /// </summary>
        [Name(nameof(ScanCodes))
        , Index(12)]
        public string? ScanCodes { get; set; }

        /// <summary>
        /// PurchaseUnit maps to the header "Unit" and ItemStock to "Quantity", so these headers
        /// differ from their property names.
        /// </summary>
        [Name("Unit")
        , Index(13)]
        public string PurchaseUnit { get; set; } = string.Empty;

        [Name("Quantity")
        , Index(14)]
        public decimal ItemStock { get; set; }

        [Name(nameof(SalesUnit))
        , Index(15)]
        public string SalesUnit { get; set; } = string.Empty;

        [Name(nameof(IsEligibleForDiscount))
        , Index(16)]
        public bool IsEligibleForDiscount { get; set; }

        [Name(nameof(IsNegative))
        , Index(17)]
        public bool IsNegative { get; set; }

        [Name(nameof(IsScaleItem))
        , Index(18)]
        public bool IsScaleItem { get; set; }

        /// <summary>
        /// The header is the singular "TareWeightInGrams", while the property is
        /// TareWeightsInGrams, so a file must use the header spelling.
        /// </summary>
        [Name("TareWeightInGrams")
        , Index(19)]
        public decimal TareWeightsInGrams { get; set; }
    }
}
