/*
 * Wraps one call argument together with its runtime type, read by GetType, so a null argument
 * throws at construction.
 */
using System;

namespace Lornebex.Models
{
    public class ApiDynamicParameters
    {
        public ApiDynamicParameters(object value)
        {
            this.Value = value;
            this.Type = value.GetType();
        }
        public Type Type { get; set; }
        public Object Value { get; set; }
    }
}
