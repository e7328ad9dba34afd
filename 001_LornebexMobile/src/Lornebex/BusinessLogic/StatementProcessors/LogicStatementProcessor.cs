using Expressive;
using Lornebex.Mobile;
using Lornebex.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lornebex.BusinessLogic.StatementProcessors
{
    /// <summary>
    /// Builds an Expressive expression string from the statement's items in order, then evaluates
    /// it to true, false, null (NullResult) or an error text (ErrorType and ErrorDescrption).
    /// </summary>
    public class LogicStatementProcessor : CommonStatementProcessor<bool>
    {
        public LogicStatementProcessor(IEnumerable<QuestionExtendedModel> questions,
                                       IEnumerable<ListItemModel> listItems,
                                       IEnumerable<QuestionDataExtendedModel> questionDatas,
                                       FormExtendedModel form,
                                       VisitExtendedModel visit,
                                       CenterModel center)
            : base(questions, listItems, questionDatas, form, visit, null, center)
        { }

        public LogicStatementProcessor(IEnumerable<QuestionExtendedModel> questions,
                                       IEnumerable<ListItemModel> listItems,
                                       IEnumerable<QuestionDataExtendedModel> questionDatas,
                                       FormExtendedModel form,
                                       VisitExtendedModel visit,
                                       IEnumerable<FormDataExtendedModel> subjectFormsData,
                                       CenterModel center)
           : base(questions, listItems, questionDatas, form, visit, subjectFormsData, center) { }

        public override void Execute(ref StatementContainerModel<bool> statement)
        {
            StringBuilder bSQL = new StringBuilder();

            var statementItems = statement.Items;
            for (int index = 0; index < statementItems.Count(); index++)
            {
                var item = statement.Items[index];

                switch (item.Type)
                {
                    // return correct item values
                    case StatementItemType.Empty:
                        // if nullable value is set then add " null" 
                        bSQL.Append(" null");
                        break;
                    // return value as is for brackets
                    case StatementItemType.Brackets:
                        bSQL.Append(" " + item.Value);
                        break;
                    case StatementItemType.Question:
                        // add question item data

                        if (item.Question == null)
                        {
                            statement.ErrorType = ErrorType.ExecuteError;
                            statement.ErrorDescrption = "No question found in item.";
                            return;
                        }

                        // A missing answer is not an error. It makes this part of the expression
                        // null, so the final result can become NullResult.
                        if (item.Question.Data == null || item.Question.Data.f_value == null)
                        {
                            // there is no data, check if next operation is "IN" and add temporary "-1", 
                            // it will be changed to correct list item later
                            if (index + 1 < statementItems.Count())
                            {
                                var nextItem = statement.Items[index + 1];
                                if (nextItem.Type == StatementItemType.CompareOperator && 
                                    (nextItem.Value == "⊂" || nextItem.Value == "!⊂"))
                                {
                                    // The "<list>" placeholder sits inside the parentheses, so the
                                    // list value that follows the operator can be swapped in
                                    // later; with no answer, -1 stands for the missing value.
                                    bSQL.Append($" {nextItem.Value.Replace("!⊂", "not In").Replace("⊂", "In")} (<list>, -1)");
                                    break;
                                }
                            }
                            if (index - 1 >= 0)
                            {
                                var prevItem = statement.Items[index - 1];
                                if (prevItem.Type == StatementItemType.CompareOperator && 
                                    (prevItem.Value == "⊂" || prevItem.Value == "!⊂"))
                                {
                                    // Replace swaps every "<list>" in the text built so far, so
                                    // this assumes only one membership test is still waiting for
                                    // its list value.
                                    bSQL.Replace("<list>", "-1");
                                    break;
                                }
                            }
                            // if there is no next operation to be "IN", meaning there is no question data,
                            // "null" will be set - it means that the logic is not valid for current bevaior or data has no value yet
                            bSQL.Append(" null");
                        }
                        else
                        {
                            switch (item.Question.f_format)
                            {
                                case Format.Date:
                                    // date is escaped by # character, eventually returns null when data is not parsable date
                                    if (!DateTime.TryParseExact(item.Question.Data.f_value, AppConfig.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result))
                                    {
                                        // falback when format is incorrect, eventually return null
                                        bSQL.Append(" null");
                                        break;
                                    }
                                    bSQL.Append(" #" + result.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "#");
                                    break;
                                case Format.Time:
                                    // time is escaped by # character, eventually returns null when data is not parsable time
                                    if (DateTime.TryParseExact(item.Question.Data.f_value, AppConfig.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                                    {
                                        bSQL.Append(" #" + time.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "#");
                                    }
                                    else
                                    {
                                        // eventually return null
                                        bSQL.Append(" null");
                                    }
                                    break;
                                case Format.Numeric:
                                    // Read with the app's decimal separator, as the pages write
                                    // it, and written into the expression with a decimal point.
                                    if (float.TryParse(item.Question.Data.f_value, NumberStyles.Float, new NumberFormatInfo { NumberDecimalSeparator = AppConfig.NumberDecimalSeparator }, out var numValue))
                                    {
                                        bSQL.Append(" " + item.Question.Data.f_value.Replace(AppConfig.NumberDecimalSeparator, "."));
                                    }
                                    else
                                    {
                                        // eventually return null
                                        bSQL.Append(" null");
                                    }
                                    break;

                                default:
                                    // check if next operation is "IN" and add the question value to the list,
                                    // the list will be completed by the list item later
                                    if (index + 1 < statementItems.Count())
                                    {
                                        var nextItem = statement.Items[index + 1];
                                        if (nextItem.Type == StatementItemType.CompareOperator &&
                                            (nextItem.Value == "⊂" || nextItem.Value == "!⊂"))
                                        {
                                            // The answer is written unquoted into the list, so for
                                            // "⊂" or "!⊂" it has to be a plain value such as a
                                            // list item id.
                                            bSQL.Append($" {nextItem.Value.Replace("!⊂", "not In").Replace("⊂", "In")} (<list>, {item.Question.Data.f_value})");
                                            break;
                                        }
                                    }
                                    if (index - 1 >= 0)
                                    {
                                        var prevItem = statement.Items[index - 1];
                                        if (prevItem.Type == StatementItemType.CompareOperator &&
                                            (prevItem.Value == "⊂" || prevItem.Value == "!⊂"))
                                        {
                                            // An empty answer on the right of a membership test
                                            // becomes -1, so the list never holds an empty entry.
                                            bSQL.Replace("<list>", item.Question.Data.f_value == "" ? "-1" : item.Question.Data.f_value);
                                            break;
                                        }
                                    }
                                    // otherwise escape string value with ' character, escape all existing ' characters with \'
                                    bSQL.Append(" '" + item.Question.Data.f_value.Replace("'", "\\'") + "'");

                                    break;
                            }
                        }
                        break;
                    // return item id escapted by ' for ListItem
                    case StatementItemType.List:
                        // This case sets an error without returning. The check after the switch
                        // stops the loop.
                        if (item.Item == null)
                        {
                            statement.ErrorType = ErrorType.ExecuteError;
                            statement.ErrorDescrption = "Question related to list doesn't exist.";
                        }
                        else
                        {
                            if (index - 1 >= 0)
                            {
                                var prevItem = statement.Items[index - 1];
                                if (prevItem.Type == StatementItemType.CompareOperator && 
                                    (prevItem.Value == "⊂" || prevItem.Value == "!⊂"))
                                {
                                    // The list item id fills the open "<list>" placeholder, so "a
                                    // ⊂ item" becomes "In (item, a)". The item id goes in unquoted
                                    // here but is quoted when it is compared outside a list.
                                    bSQL.Replace("<list>", $"{item.Item.f_item_id}");
                                    break;
                                }
                            }
                            bSQL.Append($" '{item.Item.f_item_id}'");
                        }
                        break;
                    // return value as is for AND, OR - for SQL operators as is
                    case StatementItemType.LogicOperator:
                    case StatementItemType.CompareOperator:
                    case StatementItemType.MathOperator:
                        // decline operators like "⊂" or "!⊂", they are handled together with the list values
                        if (item.Value == "⊂" || item.Value == "!⊂")
                            break;
                        bSQL.Append(" " + item.Value);
                        break;
                    // return value as is for numbers
                    case StatementItemType.Count:
                    case StatementItemType.Score:
                        bSQL.Append(" " + item.Value);
                        break;
                    // return value escapted by ' for comparison with value
                    case StatementItemType.Value:
                        // if previous item is comparison operator likes "<=>=", do not add ' character around value - for number comparison like SSN digit calculation
                        var previousItem = index - 1 >= 0 ? statement.Items[index - 1] : null;
                        // Contains checks for a substring, so any operator value that occurs
                        // inside "<=>=" makes the value go in unquoted. Examples are "<", ">",
                        // "=", "<=", ">=" and "=>".
                        if (previousItem != null && "<=>=".Contains(previousItem.Value))
                        {
                            bSQL.Append(" " + item.Value.Replace("'", "\\'"));
                            break;
                        }
                        // escape all existing ' characters with \'
                        bSQL.Append(" '" + item.Value.Replace("'", "\\'") + "'");
                        break;
                    case StatementItemType.Country:
                        bSQL.Append(" '" + item.Value + "'");
                        break;
                    case StatementItemType.CenterCountry:
                        // The site's country uid is compared as a quoted string.
                        bSQL.Append($" '{_currentCenter.f_country_uid}'");
                        break;
                    case StatementItemType.FunctionWithParameter:
                        if (item.FunctionParameters.Count() > 0)
                        {
                            // Only the first function parameter is used. The helper may set
                            // NullResult, and then this value becomes null in the expression; an
                            // earlier function's null does not carry over to it.
                            statement.NullResult = false;
                            int res = ProcessBaseDateTime(item.Value, item.FunctionParameters[0], ref statement);
                            if (statement.NullResult)
                                bSQL.Append(" null");
                            else
                                bSQL.Append($" {res}");
                        }
                        else
                        {
                            statement.ErrorType = ErrorType.ExecuteError;
                            statement.ErrorDescrption = $"Function parameter is not defined";
                            return;
                        }
                        break;
                    case StatementItemType.FunctionWithParameters:
                        {
                            // NullResult is cleared first, so only this function's own missing
                            // value appends null.
                            statement.NullResult = false;
                            int res = ProcessComplexDateTime(item, ref statement);
                            if (statement.NullResult)
                                bSQL.Append(" null");
                            else
                                bSQL.Append($" {res}");
                            break;
                        }
                    case StatementItemType.Date:
                        if(item.Date == null)
                        {
                            statement.ErrorType = ErrorType.ExecuteError;
                            statement.ErrorDescrption = "Date can't be null.";
                            return;
                        }
                        // date is escaped by # character
                        bSQL.Append(" #" + item.Date.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "#");
                        break;
                    case StatementItemType.Time:
                        if (item.Date == null)
                        {
                            statement.ErrorType = ErrorType.ExecuteError;
                            statement.ErrorDescrption = "Date can't be null.";
                            return;
                        }
                        bSQL.Append(" #" + item.Date.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "#");
                        break;
                    case StatementItemType.Form:
                        // If the form has no data, -1 is used as its state. Otherwise the sign
                        // status is cast to its int value.
                        if (item.FormData == null)
                            bSQL.Append(" -1");
                        else
                            bSQL.Append($" {(int)item.FormData.f_sign_status.Value}");
                        break;
                    case StatementItemType.Signature:
                        bSQL.Append($" {(int)item.Signature.status}");
                        break;
                    default:
                        statement.ErrorType = ErrorType.ExecuteError;
                        statement.ErrorDescrption = $"Type {item.Type} is not supported.";
                        return;
                }
                // Stops at the first error so that a partial expression is never evaluated.
                if (statement.ErrorType != null)
                    return;
            }

            // use Expression library to calculate bSQL query as math expression
            try
            {
                var expression = new Expression(bSQL.ToString());
                // Any result that is not a bool makes the cast throw. That exception, like parse
                // and evaluation errors, is turned into an ExecuteError below.
                var result = (bool?)expression.Evaluate();
                // A null result means some part had no value yet. It is reported through
                // NullResult, and Result is left as it was.
                if (result.HasValue)
                    statement.Result = result.Value;
                else
                    statement.NullResult = true;
            }
            catch (Exception e)
            {
                statement.ErrorType = ErrorType.ExecuteError;
                statement.ErrorDescrption = e.Message;
            }
        }
    }
}
