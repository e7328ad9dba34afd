/*
 * A key and value check with its message, paired with a boolean StatementContainerModel in
 * NewStatement.
 */
namespace Lornebex.Models.LegacyModels
{
	public class CustomValidationItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Message { get; set; }
        public StatementContainerModel<bool> NewStatement { get; set; }
    }
}
