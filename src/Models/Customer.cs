/*
 * Holds one customer row for CsvHelper, mapped by header name and by column position. Every string
 * property starts as an empty string rather than null, so a freshly created customer has no null
 * text fields.
 */
using CsvHelper.Configuration.Attributes;

namespace GarraRa.Models;

public class Customer
{
    [Name("Id")]
    [Index(0)]
    public int Id { get; set; }
    
    [Name("Salutation")]
    [Index(1)]
    public string Salutation { get; set; } = string.Empty;

    [Name("Firstname")] 
    [Index(2)]
    public string FirstName { get; set; } = string.Empty;

    [Name("Lastname")] 
    [Index(3)]
    public string LastName { get; set; } = string.Empty;

    [Name("Street")] 
    [Index(4)]
    public string Street { get; set; } = string.Empty;

    [Name("PostCode")] 
    [Index(6)]
    public string PostalCode { get; set; } = string.Empty;

    [Name("City")] 
    [Index(8)]
    public string City { get; set; } = string.Empty;

    /// <summary>
    /// Positions do not follow declaration order: Country is declared after City but sits at column
    /// 5, while City sits at column 8.
    /// </summary>
    [Name("Country")] 
    [Index(5)]
    public string Country { get; set; } = string.Empty;

    [Name("Phone")] 
    [Index(6)]
    public string PhoneNumber { get; set; } = string.Empty;

    [Name("Mobile")] 
    [Index(7)]
    public string Mobile { get; set; } = string.Empty;

    [Name("Email")] 
    [Index(9)]
    public string Email { get; set; } = string.Empty;

    [Name("UstId")] 
    [Index(11)]
    public string UstId { get; set; } = string.Empty;
}
