/*
 * Adds a visit identifier to a per-profile form settings record.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileFormSettingsExtendedModel : ProfileFormSettingsModel
    {
        public System.Guid f_visit_uid { get; set; }
    }
}
