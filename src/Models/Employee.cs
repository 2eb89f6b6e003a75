/*
 * Maps an employee's id, name and sign-on code from CSV; Mark, required by IHasMark, is excluded
 * from CSV mapping by Ignore.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace GarraRa.Models;

public class Employee : IHasMark
{
    [Name("Id")]
    [Index(0)]
    public int Id { get; set; }

    [Name("Name")]
    [Index(1)]
    public string Name { get; set; } = string.Empty;
    
    [Name("SignOnCode")]
    [Index(2)]
    public string SignOnCode { get; set; } = string.Empty;
    
    [Ignore]
    public string Mark { get; set; } = string.Empty;
}
