/*
 * Adds an integer Index to a control's text for one language.
 */
using System;

namespace Lornebex.Models
{
    public class ControlLanguageExtendedModel : ControlLanguageModel
    {
        public int Index { get; set; }
    }
}
