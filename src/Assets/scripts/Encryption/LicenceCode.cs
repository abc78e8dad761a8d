using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    // Decodes a licence code: 20 characters that name the customer, 4 hex digits of the end date
    // (days from 1.1.2000) and 6 hex digits that check the other 24.
    public static class LicenceCode
    {
        const string sCheckSalt = "BREAK PRO licence";

        // The licence's end date, or new DateTime() when the code is not a valid licence.
        public static DateTime Decode(string sLic)
        {
            int iDays;

            if (sLic == null || sLic.Length != 30
             || !int.TryParse(sLic.Substring(20, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out iDays))
            {
                return new DateTime();
            }
            using (SHA256 shaCheck = SHA256.Create())
            {
                byte[] abHash = shaCheck.ComputeHash(Encoding.UTF8.GetBytes(sCheckSalt + sLic.Substring(0, 24)));
                string sCheck = abHash[0].ToString("X2") + abHash[1].ToString("X2") + abHash[2].ToString("X2");
                if (!string.Equals(sCheck, sLic.Substring(24, 6), StringComparison.OrdinalIgnoreCase))
                {
                    return new DateTime();
                }
            }
            return new DateTime(2000, 1, 1).AddDays(iDays);
        }
    }
}
