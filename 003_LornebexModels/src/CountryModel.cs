/*
 * Country record holding an id code and a description.
 */
using System;

namespace Lornebex.Models
{
    public class CountryModel : BaseModel
    {
        public String f_country_id { get; set; }
        public String f_des { get; set; }
    }
}
