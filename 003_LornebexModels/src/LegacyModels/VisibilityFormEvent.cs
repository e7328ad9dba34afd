/*
 * A visibility action and its statement, together with a list of CheckedVisit entries.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models.LegacyModels
{
    public class VisibilityFormEvent
    {
        public VisibilityAction? Action { get; set; }
        public List<CheckedVisit> Visits { get; set; }
        public string Statement { get; set; }
    }
}
