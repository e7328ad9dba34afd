/*
 * Holds an immutable pair of form and status strings, read through getter-only properties and
 * joined as "form: status" by ToString.
 */
namespace Lornebex.Models
{
    /// <summary>
    /// The default value of this struct has both fields null. ToString then returns ": ", because
    /// string concatenation treats null as empty.
    /// </summary>
    public struct FormStatusInfoChartModel
    {
        private string form;
        private string status;

        public string Form
        {
            get { return this.form; }
        }

        public string Status
        {
            get { return this.status; }
        }

        public FormStatusInfoChartModel( string form, string status)
        {
            this.form = form;
            this.status = status;
        }

        public override string ToString()
        {
            return this.form + ": " + this.status;
        }
    }
}
