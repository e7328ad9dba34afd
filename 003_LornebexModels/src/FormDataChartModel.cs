/*
 * Chart row giving, for one form in one visit and one status text, the subject count. It also
 * holds ids, a description, and nested visit and status-info chart objects.
 */
using System;

namespace Lornebex.Models
{
    public  class FormDataChartModel
    {
        public Guid f_form_uid { get; set; }
        public Guid f_visit_uid { get; set; }
        public String f_status { get; set; }
        public int f_subject_count { get; set; }
        public String f_visit_id { get; set; }

        public String f_form_id { get; set; }
        public String f_form_f_des { get; set; }

        public FormDataVisitChartModel _form_status_visit_info { get; set; }
        public FormStatusInfoChartModel _form_status_info { get; set; }
      
    }
}
