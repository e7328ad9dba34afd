/*
 * Supplies option lists for the question editor's type, uploader type, format, button action and
 * subquestion action choices, and each getter returns a new List on every read. Unlike the profile
 * settings lists, keys are the enum's numeric value rendered with ToString("D"), so an enum value
 * of 7 is stored as "7" and a renamed member keeps its key. Most lists open with an empty-key
 * "<Please select>" entry, so a posted empty string means no choice and must be handled before the
 * key is parsed as an int.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class QuestionCollections
    {
        /// <summary>
        /// Lists eight control types with descriptive labels; ClickableImage is absent here and
        /// offered only by TypeShortList.
        /// </summary>
        public static List<KeyValuePair<string, string>> TypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string,string>(((int)ControlType.Editbox).ToString("D"), "Textbox (Date, Numeric)"),
                            new KeyValuePair<string,string>(((int)ControlType.MultilineEditbox).ToString("D"), "Multiline textbox"),
                            new KeyValuePair<string,string>(((int)ControlType.DropDownList).ToString("D"), "Single select (dropdown)"),
                            new KeyValuePair<string,string>(((int)ControlType.RadioList).ToString("D"), "Single select (radiobutton)"),
                            new KeyValuePair<string,string>(((int)ControlType.CheckboxList).ToString("D"), "Multi select (checkbox)"),
                            new KeyValuePair<string,string>(((int)ControlType.Slider).ToString("D"), "Scale (Slider)"),
                            new KeyValuePair<string,string>(((int)ControlType.Uploader).ToString("D"), "Document upload"),
                            new KeyValuePair<string,string>(((int)ControlType.Button).ToString("D"), "Action button"),
                        };
            }
        }
        /// <summary>
        /// Two uploader modes follow the placeholder.
        /// </summary>
        public static List<KeyValuePair<string, string>> UploaderTypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string,string>(((int)UploaderType.Normal).ToString("D"), "Normal"),
                            new KeyValuePair<string,string>(((int)UploaderType.Advanced).ToString("D"), "Advanced"),
                        };
            }
        }
        /// <summary>
        /// Same control types with short labels, plus ClickableImage shown as "Map"; each list has
        /// its own literal entries, so keeping the two in step is manual.
        /// </summary>
        public static List<KeyValuePair<string, string>> TypeShortList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string,string>(((int)ControlType.Editbox).ToString("D"), "Textbox"),
                            new KeyValuePair<string,string>(((int)ControlType.MultilineEditbox).ToString("D"), "Textarea"),
                            new KeyValuePair<string,string>(((int)ControlType.DropDownList).ToString("D"), "Dropdown"),
                            new KeyValuePair<string,string>(((int)ControlType.RadioList).ToString("D"), "Radiolist"),
                            new KeyValuePair<string,string>(((int)ControlType.CheckboxList).ToString("D"), "Checklist"),
                            new KeyValuePair<string,string>(((int)ControlType.Slider).ToString("D"), "Slider"),
                            new KeyValuePair<string,string>(((int)ControlType.Uploader).ToString("D"), "uploader"),
                            new KeyValuePair<string,string>(((int)ControlType.Button).ToString("D"), "button"),
                            new KeyValuePair<string,string>(((int)ControlType.ClickableImage).ToString("D"), "Map"),
                        };
            }
        }
        /// <summary>
        /// Has no placeholder: the empty key stands for the "String" format, so an empty value here
        /// is a real choice, not a missing one, and no Format member is listed for it.
        /// </summary>
        public static List<KeyValuePair<string, string>> FormatList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string,string>("", "String"),
                            new KeyValuePair<string,string>(((int)Format.Date).ToString("D"), "Date"),
                            new KeyValuePair<string,string>(((int)Format.Time).ToString("D"), "Time"),
                            new KeyValuePair<string,string>(((int)Format.Numeric).ToString("D"), "Numeric"),
                            new KeyValuePair<string,string>(((int)Format.StringNumber).ToString("D"), "Numeric String [0-9]"),
                        };
            }
        }
        /// <summary>
        /// Only SendNotification and Randomization are offered after the empty placeholder.
        /// </summary>
        public static List<KeyValuePair<string, string>> ButtonActionList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string,string>(((int)OnChangeAction.SendNotification).ToString("D"), "Send notification"),
                            new KeyValuePair<string,string>(((int)OnChangeAction.Randomization).ToString("D"), "Randomization"),
                        };
            }
        }

        /// <summary>
        /// Hide and Disable are the only VisibilityAction members offered.
        /// </summary>
        public static List<KeyValuePair<string, string>> SubquestionActionList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string,string>(((int)VisibilityAction.Hide).ToString("D"), "Hide"),
                            new KeyValuePair<string,string>(((int)VisibilityAction.Disable).ToString("D"), "Disable"),
                        };
            }
        }
    }
}
