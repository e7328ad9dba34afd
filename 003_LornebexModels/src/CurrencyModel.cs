/*
 * Currency record pairing a country with its currency name and ISO code.
 */
using System;

namespace Lornebex.Models
{
    public class CurrencyModel : BaseModel
    {
        public String f_country { get; set; }
        public String f_currency { get; set; }
        public String f_iso { get; set; }
    }
}
