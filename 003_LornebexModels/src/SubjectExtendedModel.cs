/*
 * Extends a subject with data gathered for lists and exports: arm, flow and randomization details,
 * conversation counts, visits and center, the current visit's dates and statuses, form counts and
 * flow steps. Most members are plain settable values; three getters derive text from them,
 * _display_arm_id from the arm ids and the two export properties from FlowSteps. The getters
 * compute on each read and cache nothing, so they reflect the current values.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class SubjectExtendedModel : SubjectModel
    {
        public string f_identifier_value { get; set; }

        public string f_arm_id { get; set; }

        public string f_flow_id { get; set; }

        public string f_flow_steps { get; set; }

        public Guid? f_flow_uid { get; set; }

        public Guid? f_flow_subject_instance_uid { get; set; }

        /// <summary>
        /// An int id, while SubjectModel holds f_randomization_item_uid as a Guid; the two are
        /// separate.
        /// </summary>
        public int? f_randomization_item_id { get; set; }

        public string f_collection_instances_ids { get; set; }

        public int? _conversation_candidate_count { get; set; }

        public int? _conversation_opened_count { get; set; }

        public int? _conversation_answered_count { get; set; }

        public List<VisitExtendedModel> Visits { get; set; }

        public CenterExtendedModel Center { get; set; }

        public string _parent_arm_id { get; set; }

        public string _child_arm_id { get; set; }

        public Guid? f_form_uid { get; set; }

        public Guid? f_visit_uid { get; set; }

        /// <summary>
        /// With parent "A" and child "B" this gives "A, B"; with a null child it gives the parent
        /// alone, which may itself be null.
        /// </summary>
        public string _display_arm_id => _child_arm_id != null ? _parent_arm_id + ", " + _child_arm_id : _parent_arm_id;

        public string f_study_id { get; set; }

        public string f_center_id { get; set; }

        /// <summary>
        /// Plain int defaulting to 0, separate from the nullable _forms_count below.
        /// </summary>
        public int f_forms_count { get; set; }

        public string f_visit_id { get; set; }

        public string _visit_des { get; set; }

        public int? f_visit_occurrence { get; set; }

        public int? f_sortseq { get; set; }

        public DateTime? f_actual_visit_date { get; set; }

        public DateTime? f_calculated_visit_date { get; set; }

        public int? _forms_count { get; set; }

        public string _display_visit_status { get; set; }

        public string _display_sign_status { get; set; }

        public string _display_freeze_status { get; set; }

        public string _display_lock_status { get; set; }

        /// <summary>
        /// Untouched and complete form counts are plain ints, so unset reads as 0.
        /// </summary>
        public int untouched_form_count { get; set; }

        public int complete_form_count { get; set; }

        public string _study_form_action_flow { get; set; }

        public Guid? f_a_visit_uid { get; set; }

        public Guid? f_study_uid { get; set; }

        public string f_forms_json { get; set; }

        public IEnumerable<FlowStepExtendedModel> FlowSteps { get; set; }

        public bool Checked { get; set; }

        public string ExportFlowStatements
        {
            get
            {
                // Appends each step's ExecutableExpression and a newline: two steps give two lines
                // with a trailing newline, and a null FlowSteps gives "".
                var value = "";
                if (FlowSteps != null)
                    foreach (var q in FlowSteps)
                        value += q.ExecutableExpression + Environment.NewLine;

                return value;
            }
        }

        public string ExportFlowVisits
        {
            get
            {
                // Same pattern over f_flow_visit_id; a null id still adds an empty line, since
                // null concatenated with NewLine is just NewLine.
                var value = "";
                if (FlowSteps != null)
                    foreach (var q in FlowSteps)
                        value += q.f_flow_visit_id + Environment.NewLine;

                return value;
            }
        }
    }
}
