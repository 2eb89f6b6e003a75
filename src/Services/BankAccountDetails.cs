/*
 * Cuts fixed slices from an IBAN string: characters 4–11, and characters 12–21 with leading zeros
 * removed.
 */
using System;

namespace GarraRa.Services
{
    public class BankAccountDetails
    {
        public static string CreateBlz(string iban)
        {
            return iban.Substring(4,8);
        }
        
        public static string CreateAccountNumber(string iban)
        {
            return iban.Substring(12,10).TrimStart('0');
        }
        
    }
}
