/*
 * Data center record holding an id and a connection string.
 */
using System;

namespace Lornebex.Models
{
    public class DataCenterModel : BaseModel
    {
        public String f_datacenter_id { get; set; }
        public String f_connection_string { get; set; }
    }
}
