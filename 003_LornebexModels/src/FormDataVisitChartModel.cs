/*
 * Chart entry holding a status string and a form string.
 */
using System;

namespace Lornebex.Models
{
    public class FormDataVisitChartModel
    {
        public String f_status { get; set; }
        public String form { get; set; }
    }
}
