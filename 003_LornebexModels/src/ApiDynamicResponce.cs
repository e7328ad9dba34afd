/*
 * Carries a call result as an untyped object, which readers cast themselves.
 */
using System;

namespace Lornebex.Models
{
    public class ApiDynamicResponce
    {
        public Object Body { get; set; }
    }
}
