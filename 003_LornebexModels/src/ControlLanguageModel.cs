/*
 * Holds one description text for a pair of control Guid and language Guid.
 */
using System;

namespace Lornebex.Models
{
    public class ControlLanguageModel : BaseModel
    {
        public Guid f_control_uid { get; set; }
        public Guid f_language_uid { get; set; }
        public string f_des { get; set; }
    }
}
