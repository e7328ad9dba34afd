/*
 * Turns a study statement string into a list of typed ExpressionModel items, and offers date
 * helpers that subclasses call while evaluating those items in Execute. The constructors capture
 * study questions and list items, subject answers and form data, and the current form, visit and
 * center. Parse resolves references against that captured state, so counts, scores, answers, list
 * items and signed forms are looked up at parse time. It splits the text on Delimiter and
 * dispatches on each element's leading code. It fills scopes through ProcessCrfQuestion and
 * ApplyQuestionForStatementItem, then pairs form scopes with signatures in ProcessForms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornebex.Mobile;
using Lornebex.Models;
using System.Globalization;

namespace Lornebex.BusinessLogic.StatementProcessors
{
    /// <summary>
    /// Performs calculations on a study statement.
    /// </summary>
    /// <typeparam name="T">Return type of PerformCalculation.</typeparam>
    public abstract class CommonStatementProcessor<T> : BaseStatementProcessor, IStatementProcessor<T>
    {
        /// <summary>
        /// These sets are tested with string.Contains, so an operator belongs to a set when it is
        /// any substring of that set's text. For example, "=" and "!" land in compare and "&amp;"
        /// lands in logic. Parse tries the sets in the order logic, compare, math, join, and the
        /// first hit decides the item type.
        /// </summary>
        protected const string logic = "&&||";
        protected const string compare = "!==<=>=!⊂";
        protected const string math = "*/-+";
        protected const string join = ",";

        /// <summary>
        /// Subject answers searched for count, score and answer lookups. These lookups use ?. on
        /// this field, so a null set gives no answers instead of an exception.
        /// </summary>
        private IEnumerable<QuestionDataExtendedModel> _subjectQuestionDatas;
        /// <summary>
        /// Study question definitions, matched by f_uid when a scope names a question or when
        /// scores are summed.
        /// </summary>
        private IEnumerable<QuestionExtendedModel> _studyQuestions;
        /// <summary>
        /// Study list items, matched by list uid and item id for list values, answered radio or
        /// drop-down items and scores.
        /// </summary>
        private IEnumerable<ListItemModel> _studyListItems;
        /// <summary>
        /// Current context. An empty Guid in a visit or form scope resolves to these ids, and a
        /// negative occurrence resolves to these occurrences.
        /// </summary>
        protected FormExtendedModel _currentForm;
        protected FormDataModel _currentFormData;
        protected VisitModel _currentVisit;
        protected VisitDataModel _currentVisitData;
        protected CenterModel _currentCenter;

        /// <summary>
        /// Filled forms per subject, searched in ProcessForms for the one whose ids and profile
        /// match a form scope and its signature.
        /// </summary>
        private IEnumerable<FormDataExtendedModel> _subjectFormsData;

        public bool AllowNullValues;

        /// <summary>
        /// Performs calculations on a study statement.
        /// </summary>
        /// <param name="statement">Element to evaluate.</param>
        /// <returns>Dynamic type to deliver Calculation result on a given statement.</returns>
        public abstract void Execute(ref StatementContainerModel<T> statement);

        /// <summary>
        /// Performs calculations on a study statement.
        /// </summary>
        /// <param name="questions">Set of questions defined for study.</param>
        /// <param name="listItems">Set of listItems defined for study.</param>
        /// <param name="questionDatas">Set of answered questions in study.</param>
        /// <param name="currentForm">Current form(where user is now) definition with data.</param>
        /// <param name="currentVisit">Current visit(where user is now) definition with data.</param>
        /// <param name="subjectFormsData">Set of all form data of study.</param>
        public CommonStatementProcessor(IEnumerable<QuestionExtendedModel> questions
            , IEnumerable<ListItemModel> listItems
            , IEnumerable<QuestionDataExtendedModel> questionDatas
            , FormExtendedModel currentForm
            , VisitExtendedModel currentVisit
            , IEnumerable<FormDataExtendedModel> subjectFormsData
            , CenterModel center)
        {
            // This constructor derives the form and visit data from the extended models through
            // ?., so a null form or visit leaves the matching data field null.
            _studyQuestions = questions;
            _studyListItems = listItems;
            _subjectQuestionDatas = questionDatas;
            _currentForm = currentForm;
            _currentFormData = currentForm?.Data;
            _currentVisit = currentVisit;
            _currentVisitData = currentVisit?.Data;
            _subjectFormsData = subjectFormsData;
            _currentCenter = center;
        }

        /// <summary>
        /// Performs calculations on a study statement.
        /// </summary>
        /// <param name="questions">Set of questions defined for study.</param>
        /// <param name="listItems">Set of listItems defined for study.</param>
        /// <param name="questionDatas">Set of answered questions in study.</param>
        /// <param name="formData">Form data, that need to be evaluated.</param>
        /// <param name="visitData">Visit data, that need to be evaluated.</param>
        /// <param name="form">Form definition that need to be evaluated.</param>
        /// <param name="visit">Visit definition that need to be evaluated.</param>
        public CommonStatementProcessor(IEnumerable<QuestionExtendedModel> questions
            , IEnumerable<ListItemModel> listItems
            , IEnumerable<QuestionDataExtendedModel> questionDatas
            , FormDataModel formData
            , VisitDataModel visitData
            , FormExtendedModel form
            , VisitModel visit)
        {
            // This overload receives the data objects directly and never assigns _subjectFormsData
            // or _currentCenter, so both stay null and a CE item built after it carries a null
            // Center.
            _studyQuestions = questions;
            _studyListItems = listItems;
            _subjectQuestionDatas = questionDatas;
            _currentFormData = formData;
            _currentVisitData = visitData;
            _currentForm = form;
            _currentVisit = visit;
        }

        /// <summary>
        /// Parses a study statement.
        /// </summary>
        /// <param name="statement">Element to parse and evaluate</param>
        /// <returns>Parse item, that contains StatementItem list.</returns>
        public StatementContainerModel<T> Parse(string statement)
        {
            // Items are appended in the order met. On any error, ErrorType and ErrorDescrption are
            // set and the container returns with the items parsed so far, and ProcessForms is not
            // run.
            var result = new StatementContainerModel<T>();
            if (string.IsNullOrEmpty(statement))
            {
                // The check compares exact runtime types, so only an instance of
                // LogicStatementProcessor itself turns an empty statement into the single item
                // "true"; any other processor reports a parse error.
                if (GetType() == typeof(LogicStatementProcessor))
                    result.Items.Add(new ExpressionModel { Type = StatementItemType.LogicOperator, Value = "true" });
                else
                {
                    result.ErrorType = ErrorType.ParseError;
                    result.ErrorDescrption = "statement can't be empty";
                }
                return result;
            }

            // Each piece after splitting on the base Delimiter is one element, made of a leading
            // code of length characters followed by its payload.
            var elements = statement.Split(Delimiter);
            if (elements.Length < 1)
            {
                result.ErrorType = ErrorType.ParseError;
                result.ErrorDescrption = "at least 1 elements should be present in the statement";
                return result;
            }

            //iterate through expression builder to find appropriate logic 
            foreach (var element in elements)
            {
                // Only an empty element or exactly one space is rejected here; longer whitespace
                // passes on to the length check and the code switch.
                if (string.IsNullOrEmpty(element) || element == " ")
                {
                    result.ErrorType = ErrorType.ParseError;
                    result.ErrorDescrption = "elements can't be empty";
                    return result;
                }
                // An element needs at least one character after its code, so a bare code with no
                // payload is reported as unfinished.
                if (element.Length < length + 1)
                {
                    result.ErrorType = ErrorType.ParseError;
                    result.ErrorDescrption = "unfinished element";
                    return result;
                }

                // BR, MI, VA, OP, QA and SI read the payload with Substring(length). Scope codes
                // skip one more character before splitting on ScopeDelimiter, and SI, CE and CR
                // skip two before reading their value.
                var type = element.Substring(0, length);
                switch (type)
                {
                    // The bracket text is stored unchanged; grouping is left to the subclass that
                    // evaluates the items.
                    case "BR": //break statement
                        result.Items.Add(new ExpressionModel
                        {
                            Type = StatementItemType.Brackets,
                            Value = element.Substring(length)
                        });
                        break;
                    // T and N both record DateTime.UtcNow in Date at parse time, so a container
                    // parsed once keeps that clock reading in Date. E adds a value-less Empty
                    // item. Any other payload is a parse error.
                    case "MI":
                        if (element.Substring(length) == "T")
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.Date,
                                Value = element.Substring(length),
                                Date = DateTime.UtcNow
                            });
                        else if (element.Substring(length) == "N")
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.Time,
                                Value = element.Substring(length),
                                Date = DateTime.UtcNow
                            });
                        else if (element.Substring(length) == "E")
                        {
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.Empty
                            });
                        }
                        else
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = "only EMPTY,TODAY and NOW in Miscellaneous category is supported";
                            return result;
                        }
                        break;
                    case "VA":
                        //Value entry displays manually written value since this manually written value can only be constant itself it can't be evaluated just reproduces or do simple calculations
                        result.Items.Add(new ExpressionModel
                        {
                            Type = StatementItemType.Value,
                            Value = element.Substring(length)
                        });
                        break;
                    case "OP":
                        string operation = element.Substring(length);
                        // A ',' found in join is stored as a MathOperator, the same type used for
                        // arithmetic operators, so evaluators tell them apart only by Value.
                        if (logic.Contains(operation))
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.LogicOperator,
                                Value = operation
                            });
                        else
                        if (compare.Contains(operation))
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.CompareOperator,
                                Value = operation
                            });
                        else
                        if (math.Contains(operation))
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.MathOperator,
                                Value = operation
                            });
                        else
                        if (join.Contains(operation))
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.MathOperator,
                                Value = operation
                            });
                        else
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = $"operator {operation} is not supported";
                            return result;
                        }
                        break;
                    case "LI":
                        try
                        {
                            // One separator after the code is skipped. The payload must split into
                            // at least two scope parts, and only the last part is used, with its
                            // first character dropped before it is parsed as the list item Guid.
                            var listElement = element.Substring(length + 1);
                            var listElements = listElement.Split(ScopeDelimiter);
                            if (listElements.Count() < 2)
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = "list value not selected.";
                                return result;
                            }

                            // Guid.Parse throws on a malformed id and First throws when no list
                            // item has that uid. Both land in the catch below, which reports the
                            // corrupted-id message.
                            var currentStudyListItem = _studyListItems.First(a => a.f_uid == Guid.Parse(listElements.Last().Substring(1)));
                            var resultItemCount = result.Items.Count();
                            // A list value must directly follow a Question item and a
                            // CompareOperator. For example, a QA element, then OP "==", then LI is
                            // accepted, while LI right after the OP with no question before it is
                            // rejected.
                            if (resultItemCount < 2 || result.Items[resultItemCount - 1].Type != StatementItemType.CompareOperator || result.Items[resultItemCount - 2].Type != StatementItemType.Question)
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = "list value should be after question and compare operator";
                                return result;
                            }

                            // Only the question's first list is compared. If that earlier question
                            // item has no Question or no Lists, the access throws and the catch
                            // reports the corrupted-id message rather than this one.
                            if (result.Items[resultItemCount - 2].Question.Lists.First().f_uid != currentStudyListItem.f_list_uid)
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = "list is not related to question";
                                return result;
                            }

                            // Value keeps the bare id text, and Item holds the resolved list item
                            // for the evaluator.
                            result.Items.Add(new ExpressionModel
                            {
                                Type = StatementItemType.List,
                                Value = listElements.Last().Substring(1),
                                Item = currentStudyListItem
                            });
                        }
                        catch
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = "list item id is corrupted or list item doesn't exist";
                            return result;
                        }

                        break;
                    case "QA":
                        // The question item's Value keeps the whole payload, separator included,
                        // while the ids are taken from the split scope parts.
                        var questionElements = element.Substring(length + 1).Split(ScopeDelimiter);
                        var questionResultItem = new ExpressionModel { Type = StatementItemType.Question, Value = element.Substring(length) };
                        ProcessCrfQuestion(questionElements, ref questionResultItem, ref result);
                        if (result.ErrorType.HasValue)
                            return result;


                        // Errors from this call are not checked before the item is added. Parsing
                        // continues with ErrorType set, and the next branch that checks ErrorType
                        // returns at that point.
                        ApplyQuestionForStatementItem(questionResultItem, ref result);
                        result.Items.Add(questionResultItem);
                        break;
                    case "CO":
                    case "CS":
                    case "TQ":

                        // CO counts answers and CS sums their list scores. TQ shares the scope
                        // checks but its Value is never filled here.
                        var scopeElements = element.Substring(length + 1).Split(ScopeDelimiter);

                        var currentScope = element.Substring(0, length);

                        // A count or score scope must have between 3 and 6 parts, inclusive of
                        // both bounds.
                        CheckScope(ref scopeElements, ref result, 3, 6);
                        if (result.ErrorType.HasValue)
                            return result;


                        // The type set here is overwritten by the switch below. TQ takes the
                        // Question type but goes through the count-and-score scope without
                        // ApplyQuestionForStatementItem, so no question metadata is attached.
                        var statementItem = new ExpressionModel { Type = currentScope == "CO" ? StatementItemType.Count : StatementItemType.Score };

                        switch (element.Substring(0, length))
                        {
                            case "CO":
                                statementItem.Type = StatementItemType.Count;
                                break;
                            case "CS":
                                statementItem.Type = StatementItemType.Score;
                                break;
                            case "TQ":
                                statementItem.Type = StatementItemType.Question;
                                break;
                            default:
                                statementItem.Type = StatementItemType.Score;
                                break;
                        }

                        ProcessCrfQuestion(scopeElements, ref statementItem, ref result);
                        if (result.ErrorType.HasValue)
                            return result;

                        // Counts only answers that are Filled, not marked missed, and have no
                        // opened or answered conversations. A query on an answer removes it from
                        // the count and from the score. The match is on exact visit and form
                        // occurrence, so an occurrence left null matches only data with a null
                        // occurrence.
                        var compliteQuestions = _subjectQuestionDatas?.Where(item => item.f_form_uid == statementItem.f_form_uid && item.f_visit_uid == statementItem.f_visit_uid && item.f_form_occurrence == statementItem.f_form_occurrence && item.f_visit_occurrence == statementItem.f_visit_occurrence && item.f_status == QuestionDataStatus.Filled && item.f_miss_state != true && (item._conversation_opened_count ?? 0) == 0 && (item._conversation_answered_count ?? 0) == 0); //not missed
                        // Guid.Empty for section or question means no filter, so a scope naming
                        // only visit and form counts every qualifying answer on that form
                        // occurrence.
                        if (statementItem.f_section_uid != Guid.Empty)
                            compliteQuestions = compliteQuestions?.Where(a => a.f_section_uid == statementItem.f_section_uid);
                        if (statementItem.f_question_uid != Guid.Empty)
                            compliteQuestions = compliteQuestions?.Where(a => a.f_question_uid == statementItem.f_question_uid);

                        // The count is stored as text. With no answer set, compliteQuestions is
                        // null and Value becomes null instead of "0".
                        if (element.Substring(0, length) == "CO")
                            statementItem.Value = compliteQuestions?.Count().ToString();

                        if (element.Substring(0, length) == "CS")
                        {
                            // The score starts at 0, so an empty or null answer set yields "0".
                            double scoreSum = 0;
                            if (compliteQuestions != null)
                            {
                                foreach (var completeSubjectQuestionData in compliteQuestions)
                                {
                                    // Only answers to questions that have Lists are scored.
                                    // Others, and answers whose question is not in the study set,
                                    // add nothing.
                                    var studyQuestion = _studyQuestions.FirstOrDefault(item => item.Lists != null && completeSubjectQuestionData.f_question_uid == item.f_uid);
                                    if (studyQuestion != null)
                                    {
                                        if (studyQuestion.f_type == ControlType.CheckboxList)
                                        {
                                            if (!string.IsNullOrEmpty(completeSubjectQuestionData.f_value))
                                            {
                                                // A checkbox answer holds comma-separated item ids.
                                                // For example, "2,5" with items 2 and 5 scoring 1
                                                // and 3 adds 4, and an id with no matching item in
                                                // the question's first list adds 0.
                                                var values = completeSubjectQuestionData.f_value.Split(',');
                                                for (int i = 0; i < values.Length; i++)
                                                {
                                                    var itemValue = values[i];
                                                    var score = _studyListItems.FirstOrDefault(li => li.f_list_uid == studyQuestion.Lists.First().f_uid && li.f_item_id.ToString() == itemValue);
                                                    if (score != null)
                                                        scoreSum += score.f_score;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Other list controls hold one item id, compared as
                                            // text against f_item_id.ToString(), so "03" does not
                                            // match item 3.
                                            var score = _studyListItems.FirstOrDefault(li => li.f_list_uid == studyQuestion.Lists.First().f_uid && li.f_item_id.ToString() == completeSubjectQuestionData.f_value);
                                            if (score != null)
                                                scoreSum += score.f_score;
                                        }
                                    }
                                }
                            }

                            // Invariant, so a fractional score keeps its '.' in the expression.
                            statementItem.Value = scoreSum.ToString(CultureInfo.InvariantCulture);
                        }

                        // Count and score items get the current-form flag from their scope ids
                        // even though they hold no Question.
                        ApplyIsCurrentFormState(statementItem);

                        result.Items.Add(statementItem);

                        break;
                    case "DE":
                        // No CheckScope is applied to dependencies, so any number of scope parts
                        // reaches ProcessCrfQuestion. The check that follows only catches an error
                        // left by an earlier element.
                        var dependencyElements = element.Substring(length + 1).Split(ScopeDelimiter);
                        if (result.ErrorType.HasValue)
                            return result;

                        // A dependency item keeps only scope ids and the current-form flag. No
                        // question metadata or answer is attached.
                        var dependencyItem = new ExpressionModel { Type = StatementItemType.Dependency };
                        ProcessCrfQuestion(dependencyElements, ref dependencyItem, ref result);
                        if (result.ErrorType.HasValue)
                            return result;

                        ApplyIsCurrentFormState(dependencyItem);
                        result.Items.Add(dependencyItem);
                        break;
                    case "YE":
                    case "MO":
                    case "DA":
                    case "HO":
                    case "MN":
                    case "SC":
                        // Value holds the part code (YE, MO, DA, HO, MN or SC), which
                        // ProcessTestBaseDateTime reads back from this item's Value.
                        var questionTimeItemResultItem = new ExpressionModel { Type = StatementItemType.FunctionWithParameter, Value = element.Substring(0, length), FunctionParameters = new List<ExpressionModel>() };

                        var questionTimeElements = element.Substring(length + 1).Split(ScopeDelimiter);

                        // A single-part scope is allowed here because a lone part can stand for
                        // the placeholder below. Otherwise up to 6 parts describe a question.
                        CheckScope(ref questionTimeElements, ref result, 1, 6);
                        if (result.ErrorType.HasValue)
                            return result;

                        // A single element with leading digit 7 adds a Count
                        // placeholder without question data. ProcessBaseDateTime then finds no
                        // Question on it and returns a null result.
                        if (questionTimeElements.Length == 1 && int.Parse(questionTimeElements[0].Substring(0, 1)) == 7)
                        {
                            questionTimeItemResultItem.FunctionParameters.Add(new ExpressionModel { Type = StatementItemType.Count });
                        }
                        else
                        {
                            // The question operand is stored in FunctionParameters, not on the
                            // function item, so the function item itself never gets a Question.
                            var questionTimeResultItem = new ExpressionModel { Type = StatementItemType.Question };
                            ProcessCrfQuestion(questionTimeElements, ref questionTimeResultItem, ref result);
                            if (result.ErrorType.HasValue)
                                return result;

                            ApplyQuestionForStatementItem(questionTimeResultItem, ref result);
                            questionTimeItemResultItem.FunctionParameters.Add(questionTimeResultItem);
                        }
                        result.Items.Add(questionTimeItemResultItem);

                        break;
                    case "YD":
                    case "MD":
                    case "DD":
                    case "HD":
                    case "MF":
                    case "SD":
                        // Value holds the difference code, which ProcessComplexDateTime and
                        // ProcessTestComplexDateTime switch on.
                        var questionTimeComplexItemResultItem = new ExpressionModel { Type = StatementItemType.FunctionWithParameters, Value = element.Substring(0, length), FunctionParameters = new List<ExpressionModel>() };

                        var questionTimeComplexElements = element.Substring(length + 1).Split(ScopeDelimiter);

                        // Two operands share one scope list, so from 2 to 12 parts are accepted,
                        // twice the single-question limit of 6.
                        CheckScope(ref questionTimeComplexElements, ref result, 2, 12);
                        if (result.ErrorType.HasValue)
                            return result;

                        var startIndex = 0;
                        // Scans backwards from the last element for the first one, other than
                        // index 0, whose leading digit is 7 or 0. That index starts the second
                        // operand, and everything before it forms the first. If no such element is
                        // found, startIndex stays 0, and the first branch below is skipped unless
                        // only one element exists.
                        for (int i = questionTimeComplexElements.Length - 1; i > 0; i--)
                        {
                            var item = questionTimeComplexElements[i];
                            // An empty element or one with another leading character is not a
                            // split point.
                            if (item.StartsWith("7") ||
                                item.StartsWith("0"))
                            {
                                startIndex = i;
                                break;
                            }
                        }

                        // For example, parts [a, b, c, 7x] split at index 3, giving first [a, b,
                        // c] and second [7x]. Parts [0p, 1q, 2r, 0s, 1t] split at index 3, giving
                        // first [0p, 1q, 2r] and second [0s, 1t]. With no split point, first stays
                        // empty and second takes every part.
                        var firstDateTimeElements = new List<string>();
                        var secondDateTimeElements = new List<string>();
                        if (startIndex == questionTimeComplexElements.Length - 1)
                        {
                            secondDateTimeElements.Add(questionTimeComplexElements[startIndex]);
                            for (int i = 0; i < questionTimeComplexElements.Length - 1; i++)
                            {
                                firstDateTimeElements.Add(questionTimeComplexElements[i]);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < startIndex; i++)
                            {
                                firstDateTimeElements.Add(questionTimeComplexElements[i]);
                            }

                            for (int i = startIndex; i < questionTimeComplexElements.Length; i++)
                            {
                                secondDateTimeElements.Add(questionTimeComplexElements[i]);
                            }
                        }

                        // A first operand that is a single part starting with 7 becomes a Date
                        // item. Its Value is the culture-formatted UtcNow text, but
                        // ProcessComplexDateTime reads the clock again instead of using it.
                        var firstDateTimeStatementElements = firstDateTimeElements.ToArray();
                        if (firstDateTimeStatementElements.Length == 1 && firstDateTimeStatementElements[0].StartsWith("7"))
                            questionTimeComplexItemResultItem.FunctionParameters.Add(new ExpressionModel { Type = StatementItemType.Date, Value = DateTime.UtcNow.ToString() });
                        else
                        {
                            // An empty first operand passes through ProcessCrfQuestion with no ids
                            // set, so ApplyQuestionForStatementItem looks up the question with
                            // whatever default ids the item holds.
                            var itemEl = new ExpressionModel { Type = StatementItemType.Question };
                            ProcessCrfQuestion(firstDateTimeStatementElements, ref itemEl, ref result);
                            if (result.ErrorType.HasValue)
                                return result;

                            ApplyQuestionForStatementItem(itemEl, ref result);
                            questionTimeComplexItemResultItem.FunctionParameters.Add(itemEl);
                        }

                        // The second operand follows the same rule as the first: a lone part
                        // starting with 7 becomes today, otherwise it is resolved as a question
                        // scope.
                        var secondDateTimeStatementElements = secondDateTimeElements.ToArray();
                        if (secondDateTimeStatementElements.Length == 1 && secondDateTimeStatementElements[0].StartsWith("7"))
                            questionTimeComplexItemResultItem.FunctionParameters.Add(new ExpressionModel { Type = StatementItemType.Date, Value = DateTime.UtcNow.ToString() });
                        else
                        {
                            var itemEl2 = new ExpressionModel { Type = StatementItemType.Question };
                            ProcessCrfQuestion(secondDateTimeStatementElements, ref itemEl2, ref result);
                            if (result.ErrorType.HasValue)
                                return result;

                            ApplyQuestionForStatementItem(itemEl2, ref result);
                            questionTimeComplexItemResultItem.FunctionParameters.Add(itemEl2);
                        }

                        result.Items.Add(questionTimeComplexItemResultItem);
                        break;

                    case "SI":
                        try
                        {
                            // The payload skips one separator after the prefix. A leading '-'
                            // means the expression tests for Unsigned. The rest must parse as
                            // the signer profile Guid, or the element fails with the exception
                            // message.
                            var scope = element.Substring(length + 2);
                            var isNeagtive = false;
                            if (scope[0] == '-')
                            {
                                isNeagtive = true;
                                scope = scope.Substring(1);
                            }
                            // Value keeps the text after one separator, including any leading '-',
                            // while Signature holds the parsed status and profile.
                            result.Items.Add(new ExpressionModel()
                            {
                                Type = StatementItemType.Signature,
                                Value = element.Substring(length + 1),
                                Signature = new SignatureDefinitionExtendedModel()
                                {
                                    status = (isNeagtive ? SignStatus.Unsigned : SignStatus.Signed),
                                    f_profile_uid = Guid.Parse(scope)
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = $"sign parse. {ex.Message}";
                            return result;
                        }
                        break;
                    case "CE":
                        try
                        {
                            // Only the exact text "Country" is accepted. An element too short for
                            // the two-character skip throws in Substring, and the catch reports it
                            // with the exception message.
                            var scope = element.Substring(length + 2);
                            if (scope == "Country")
                                result.Items.Add(new ExpressionModel()
                                {
                                    Type = StatementItemType.CenterCountry,
                                    Value = scope,
                                    Center = _currentCenter
                                });
                            else
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = "not valid center statement";
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = $"Center parse. {ex.Message}";
                            return result;
                        }
                        break;
                    case "CR":
                        try
                        {
                            var scope = element.Substring(length + 2);
                            // The Guid is only validated; the item keeps the original text as
                            // Value, and guidResult is not stored.
                            if (Guid.TryParse(scope, out var guidResult))
                                result.Items.Add(new ExpressionModel()
                                {
                                    Type = StatementItemType.Country,
                                    Value = scope
                                });
                            else
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = "not valid country statement";
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = $"Country parse: {ex.Message}";
                            return result;
                        }
                        break;
                    case "FO"://form
                        // Form scope ids are gathered into a FormDataExtendedModel, which
                        // ProcessForms later replaces with the matching filled form.
                        var formResultItem = new FormDataExtendedModel();
                        var formElements = element.Substring(length + 1).Split(ScopeDelimiter);
                        bool isProperty = false;

                        foreach (var item in formElements)
                        {
                            try
                            {
                                // Each part's leading digit selects its role, as in
                                // ProcessCrfQuestion. A non-digit, an empty part or a bad Guid
                                // throws, and the catch turns that into a parse error carrying the
                                // exception message.
                                switch ((crfEnum)int.Parse(item[0].ToString()))
                                {
                                    case crfEnum.Visit:
                                        // An empty visit Guid means the current visit, and the
                                        // current visit occurrence is copied too, unless a later
                                        // visit-occurrence part overrides it.
                                        formResultItem.f_visit_uid = Guid.Parse(item.Substring(1)) == Guid.Empty ? _currentVisit?.f_uid ?? Guid.Empty : Guid.Parse(item.Substring(1));
                                        if (Guid.Parse(item.Substring(1)) == Guid.Empty && _currentVisitData != null && _currentVisitData.f_occurrence != null)
                                            formResultItem.f_visit_occurrence = _currentVisitData.f_occurrence.Value;
                                        break;
                                    case crfEnum.VisitOccurrence:
                                        var parsedVisitOccurence = int.Parse(item.Substring(1));
                                        // A negative occurrence means the current one and may
                                        // become null when there is no current visit data. Zero
                                        // and positive values are used as given.
                                        formResultItem.f_visit_occurrence = parsedVisitOccurence < 0 ? _currentVisitData?.f_occurrence : parsedVisitOccurence;
                                        break;
                                    case crfEnum.Form:
                                        // Unlike ProcessCrfQuestion, an empty form Guid is kept as
                                        // Guid.Empty here and is not replaced by the current form.
                                        formResultItem.f_form_uid = Guid.Parse(item.Substring(1));
                                        break;
                                    case crfEnum.FormOccurrence:
                                        var parsedFormOccurence = int.Parse(item.Substring(1));
                                        // The negative-means-current rule applies to the form
                                        // occurrence regardless of which form the scope names,
                                        // with no parent-form fallback.
                                        formResultItem.f_occurrence = parsedFormOccurence < 0 ? _currentFormData?.f_occurrence : parsedFormOccurence;
                                        break;
                                    case crfEnum.Property:
                                        // A property element adds its own item and suppresses the
                                        // Form item, so a scope with a property is never
                                        // checked for a signature.
                                        if (item.Substring(1) == "#")
                                        {
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Occurrence, Value = item.Substring(1) });
                                            isProperty = true;
                                        }
                                        else if (item.Substring(1) == "date")
                                        {
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Date, Value = item.Substring(1) });
                                            isProperty = true;
                                        }
                                        else if (item.Substring(1) == "desc")
                                        {
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Description, Value = item.Substring(1) });
                                            isProperty = true;
                                        }
                                        else
                                        {
                                            result.ErrorType = ErrorType.ParseError;
                                            result.ErrorDescrption = "only 'Occurrence' ,'Create date' and 'Description' is supported";
                                            return result;
                                        }
                                        break;
                                    default:
                                        result.ErrorType = ErrorType.ParseError;
                                        result.ErrorDescrption = $"scope type {item[0]} is not supported";
                                        return result;
                                }
                            }
                            catch (Exception ex)
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = ex.Message;

                                return result;
                            }
                        }

                        // A plain form scope becomes a Form item. ProcessForms later requires
                        // it to be followed by a compare operator and a signature.
                        if (!isProperty)
                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Form, Value = element.Substring(length), FormData = formResultItem });
                        break;

                    case "VI"://visit
                        // Visit scopes accept only property parts. Each produces a standalone
                        // Occurrence, Date or Description item with no visit ids attached, and any
                        // other role is a parse error.
                        var visitElements = element.Substring(length + 1).Split(ScopeDelimiter);

                        if (!elements.Any())
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = "scope has no elements";
                            return result;
                        }

                        foreach (var item in visitElements)
                        {
                            try
                            {
                                // The same leading-digit dispatch as in form scopes. A non-digit
                                // or empty part throws into the catch below and becomes a parse
                                // error with the exception message.
                                switch ((crfEnum)int.Parse(item[0].ToString()))
                                {
                                    case crfEnum.Property:
                                        if (item.Substring(1) == "#")
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Occurrence, Value = item.Substring(1) });
                                        else if (item.Substring(1) == "date")
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Date, Value = item.Substring(1) });
                                        else if (item.Substring(1) == "desc")
                                            result.Items.Add(new ExpressionModel { Type = StatementItemType.Description, Value = item.Substring(1) });
                                        else
                                        {
                                            result.ErrorType = ErrorType.ParseError;
                                            result.ErrorDescrption = "only 'Occurrence' ,'Create date' and 'Description' is supported";
                                            return result;
                                        }
                                        break;
                                    default:
                                        result.ErrorType = ErrorType.ParseError;
                                        result.ErrorDescrption = $"scope type {item[0]} is not supported";
                                        return result;
                                }
                            }
                            catch (Exception ex)
                            {
                                result.ErrorType = ErrorType.ParseError;
                                result.ErrorDescrption = ex.Message;

                                return result;
                            }
                        }
                        break;
                    default:
                        result.ErrorType = ErrorType.ParseError;
                        // The message quotes only the first character of the unknown element.
                        result.ErrorDescrption = $"type {element[0]} is not supported";
                        return result;
                }
            }

            // Runs only when every element parsed, since each error branch above returns before
            // reaching it.
            ProcessForms(ref result);

            return result;
        }

        /// <summary>
        /// Checks the number of elements of the range.
        /// </summary>
        /// <param name="questionElements">Current Question UID or type if form selected or metadata information</param>
        /// <param name="result">Result StatementContainerModel</param>
        /// <param name="min">Minimum values length</param>
        /// <param name="max">Maximum values length</param>
        private void CheckScope(ref string[] questionElements, ref StatementContainerModel<T> result, int min, int max)
        {
            // Counts parts of a split scope. The bounds are inclusive, so with min 3 and max 6,
            // counts 3 through 6 pass, while 2 and 7 set a parse error on result.
            if (!questionElements.Any())
            {
                result.ErrorType = ErrorType.ParseError;
                result.ErrorDescrption = "Not valid expression, Question scope has no elements.";
                return;
            }

            var length = questionElements.Count();
            if (length < min || length > max)
            {
                result.ErrorType = ErrorType.ParseError;
                result.ErrorDescrption = "Not valid expression, Question scope isn't completed or is broken.";
                return;
            }
        }

        /// <summary>
        /// Processes and checks wheter completed form is signed or not.
        /// </summary>
        /// <param name="result">Result StatementContainerModel</param>
        private void ProcessForms(ref StatementContainerModel<T> result)
        {
            // Every Form item must be followed by a compare operator and then a Signature item. An
            // index past the end throws, and the catch below turns that into the generic sequence
            // error.
            for (int i = 0; i < result.Items.Count; i++)
            {
                if (result.Items[i].Type == StatementItemType.Form)
                {
                    try
                    {
                        // The operator must be typed CompareOperator and its Value must be a
                        // substring of the compare set.
                        if (!(compare.Contains(result.Items[i + 1].Value) && result.Items[i + 1].Type == StatementItemType.CompareOperator))
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = "Not valid expression, wrong sequence of elements, compare operator should be after form scope.";
                            return;
                        }

                        if (result.Items[i + 2].Type != StatementItemType.Signature)
                        {
                            result.ErrorType = ErrorType.ParseError;
                            result.ErrorDescrption = "Not valid expression, wrong sequence of elements, signture status should be after form scope.";
                            return;
                        }

                        var form = result.Items[i].FormData;
                        var signature = result.Items[i + 2].Signature;
                        // The lookup needs exact equality on form, visit, both occurrences and the
                        // signer profile, so a null occurrence matches only a form whose
                        // occurrence is null too.
                        var filledForm = _subjectFormsData.FirstOrDefault(a => a.f_form_uid == form.f_form_uid && a.f_visit_uid == form.f_visit_uid && a.f_occurrence == form.f_occurrence && a.f_visit_occurrence == form.f_visit_occurrence && a.f_profile_uid == signature.f_profile_uid);
                        // FormData becomes the filled form that matched, or null when none did.
                        // The evaluator can then read a null FormData as no form signed by that
                        // profile.
                        result.Items[i].FormData = filledForm;
                    }
                    catch
                    {
                        result.ErrorType = ErrorType.ParseError;
                        result.ErrorDescrption = "Not valid expression, wrong sequence of elements.";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the question metadata to the statement item.
        /// </summary>
        /// <param name="statementItem">Selected statement item</param>
        /// <param name="result">Result StatementContainerModel</param>
        private void ApplyQuestionForStatementItem(ExpressionModel statementItem, ref StatementContainerModel<T> result)
        {
            // An unknown question id ends with a parse error, and the item keeps no Question.
            var currentStudyQuestion = _studyQuestions.FirstOrDefault(item => item.f_uid == statementItem.f_question_uid);
            // This lookup runs on the ids left by ProcessCrfQuestion, so Form and Question parts
            // must have been parsed before it.
            if (currentStudyQuestion == null)
            {
                result.ErrorType = ErrorType.ParseError;
                result.ErrorDescrption = "question doesn't exist";
                return;
            }

            // Only selected definition fields are copied into a new QuestionExtendedModel, and
            // Lists is shared with the study question. The answer is attached to this new object,
            // so the study definition itself is not changed.
            statementItem.Question = new QuestionExtendedModel
            {
                f_uid = currentStudyQuestion.f_uid,
                f_section_uid = currentStudyQuestion.f_section_uid,
                f_form_uid = currentStudyQuestion.f_form_uid,
                f_type = currentStudyQuestion.f_type,
                f_format = currentStudyQuestion.f_format,
                Lists = currentStudyQuestion.Lists
            };

            // The answer must match all six ids exactly, section included. A scope with null
            // occurrences finds only answers whose occurrences are null.
            statementItem.Question.Data = _subjectQuestionDatas?.FirstOrDefault(item => item.f_form_uid == statementItem.f_form_uid && item.f_visit_uid == statementItem.f_visit_uid && item.f_form_occurrence == statementItem.f_form_occurrence && item.f_visit_occurrence == statementItem.f_visit_occurrence && item.f_section_uid == statementItem.f_section_uid && item.f_question_uid == statementItem.f_question_uid);

            try
            {
                // Only answered RadioList and DropDownList questions with Lists get Item set. The
                // answer text must parse as an int that matches an item in the first list;
                // otherwise int.Parse or First throws.
                if (statementItem.Question.Data != null && !string.IsNullOrEmpty(statementItem.Question.Data.f_value))
                    if (statementItem.Question.Lists != null)
                        if (statementItem.Question.f_type == ControlType.RadioList || statementItem.Question.f_type == ControlType.DropDownList)
                            statementItem.Item = _studyListItems.First(item => item.f_list_uid == statementItem.Question.Lists.First().f_uid && item.f_item_id == int.Parse(statementItem.Question.Data.f_value));
            }
            catch
            {
                // On this failure the method returns before ApplyIsCurrentFormState, so
                // IsCurrentForm keeps whatever value the item already had, while Question and Data
                // stay set.
                result.ErrorType = ErrorType.ParseError;
                result.ErrorDescrption = "question list item doesn't exist";
                return;
            }

            ApplyIsCurrentFormState(statementItem);
        }

        /// <summary>
        /// Sets the f_is_current field of the statemnt item.
        /// </summary>
        /// <param name="statementItem">Selected statement item</param>
        private void ApplyIsCurrentFormState(ExpressionModel statementItem)
        {
            // Visit and form uids must equal the current ones, and a null occurrence on the item
            // acts as a wildcard. For example, an item with null visit occurrence and form
            // occurrence 2 is current when the current form data has occurrence 2.
            statementItem.IsCurrentForm = statementItem.f_visit_uid == _currentVisit?.f_uid && statementItem.f_form_uid == _currentForm?.f_uid
                && (statementItem.f_visit_occurrence == null || statementItem.f_visit_occurrence == _currentVisitData?.f_occurrence)
                && (statementItem.f_form_occurrence == null || statementItem.f_form_occurrence == _currentFormData?.f_occurrence);
        }

        /// <summary>
        /// Processes CRF questions of given type and assignes elements.
        /// </summary>
        /// <param name="questionElements">Current Question UID or type if form selected or metadata information</param>
        /// <param name="statementItem">Selected statement item</param>
        /// <param name="result">Result StatementContainerModel</param>
        private void ProcessCrfQuestion(string[] questionElements, ref ExpressionModel statementItem, ref StatementContainerModel<T> result)
        {
            // Parts are applied in order, so a later part overwrites what an earlier part set. For
            // example, an explicit visit-occurrence part after an empty visit Guid replaces the
            // copied current occurrence.
            foreach (var item in questionElements)
            {
                try
                {
                    // The leading digit of each element selects its role, and the rest of the
                    // element is the payload. A non-digit leading character or an unknown role
                    // stops parsing with a parse error. The loop breaks at the first error,
                    // so later elements are ignored.
                    switch ((crfEnum)int.Parse(item[0].ToString()))
                    {
                        case crfEnum.Visit:
                            var visitUid = Guid.Parse(item.Substring(1));
                            // An empty Guid resolves to the current visit, or stays Guid.Empty
                            // when there is none.
                            statementItem.f_visit_uid = visitUid == Guid.Empty ? _currentVisit?.f_uid ?? Guid.Empty : visitUid;
                            if (visitUid == Guid.Empty && _currentVisitData != null && _currentVisitData.f_occurrence != null)
                                statementItem.f_visit_occurrence = _currentVisitData.f_occurrence.Value;
                            break;
                        case crfEnum.VisitOccurrence:
                            var acutalVisitOccurrenceCount = int.Parse(item.Substring(1));
                            // A negative value selects the current visit occurrence, which is null
                            // without current visit data.
                            statementItem.f_visit_occurrence = acutalVisitOccurrenceCount < 0 ? _currentVisitData?.f_occurrence : acutalVisitOccurrenceCount;
                            break;
                        case crfEnum.Form:
                            var formUid = Guid.Parse(item.Substring(1));
                            // An empty Guid resolves to the current form and copies its
                            // occurrence, mirroring the visit rule.
                            statementItem.f_form_uid = formUid == Guid.Empty ? _currentForm?.f_uid ?? Guid.Empty : formUid;
                            if (formUid == Guid.Empty && _currentFormData != null && _currentFormData.f_occurrence != null)
                                statementItem.f_form_occurrence = _currentFormData.f_occurrence.Value;
                            break;
                        case crfEnum.FormOccurrence:
                            var actualFormOccurrenceCount = int.Parse(item.Substring(1));
                            // This comparison needs the Form part to come before the
                            // FormOccurrence part. Otherwise f_form_uid is not yet set and the
                            // parent and literal branches are used instead.
                            if (_currentFormData?.f_form_uid == statementItem.f_form_uid)
                            {
                                statementItem.f_form_occurrence = actualFormOccurrenceCount < 0 ? _currentFormData?.f_occurrence : actualFormOccurrenceCount;
                            }
                            else
                            {
                                // When the scope names the parent of the current form, a negative
                                // occurrence takes the parent's occurrence. For example, -1 inside
                                // a child form resolves to the parent form's occurrence.
                                if (_currentFormData != null && _currentFormData.f_parent_a_form_uid != null && _currentForm.ParentForm?.f_uid == statementItem.f_form_uid && _currentForm.ParentForm.Data != null)
                                    statementItem.f_form_occurrence = actualFormOccurrenceCount < 0 ? _currentForm.ParentForm.Data.f_occurrence : actualFormOccurrenceCount;
                                else if (actualFormOccurrenceCount >= 0)
                                    statementItem.f_form_occurrence = actualFormOccurrenceCount;
                            }
                            break;
                        case crfEnum.Section:
                            // Section and question Guids are taken literally, with no empty-Guid
                            // substitution.
                            statementItem.f_section_uid = Guid.Parse(item.Substring(1));
                            break;
                        case crfEnum.Question:
                            statementItem.f_question_uid = Guid.Parse(item.Substring(1));
                            break;
                        case crfEnum.Property:
                            // The property code is cast to the Property enum without a range
                            // check, so any integer is accepted.
                            statementItem.Property = (Property?)int.Parse(item.Substring(1));
                            break;
                        default:
                            // The thrown message becomes ErrorDescrption through the catch below,
                            // the same way Guid.Parse and int.Parse failures do.
                            throw new Exception($"Not valid expression, scope type {item[0]} is not supported.");
                    }
                }
                catch (Exception ex)
                {
                    // The first failing part stops the loop; parts already applied stay on the
                    // item.
                    result.ErrorType = ErrorType.ParseError;
                    result.ErrorDescrption = ex.Message;
                    break;
                }
            }
        }

        /// <summary>
        /// Parses the datetime of a date item.
        /// </summary>
        /// <param name="functionType">Type of difference</param>
        /// <param name="parameter">Datetime item to parese</param>
        /// <param name="statement">Result StatementContainerModel</param>
        /// <returns></returns>
        protected int ProcessBaseDateTime(string functionType, ExpressionModel parameter, ref StatementContainerModel<T> statement)
        {
            // Reads the answer of the question operand and returns one calendar or clock part of
            // it as an int.
            DateTime dateTime;

            // Without a Question, answer or non-empty value, the result is marked null and 0 is
            // returned, so callers must check NullResult before using the number.
            if (parameter.Question?.Data != null && !string.IsNullOrEmpty(parameter.Question.Data.f_value))
            {
                try
                {
                    // Date and Time answers must be exactly in AppConfig.DateFormat and
                    // AppConfig.TimeFormat, as the pages write them. Other formats, empty answers
                    // and parse failures give a null result and return 0.
                    if (parameter.Question.f_format == Format.Date)
                        dateTime = DateTime.ParseExact(parameter.Question.Data.f_value, AppConfig.DateFormat, CultureInfo.InvariantCulture);
                    else if (parameter.Question.f_format == Format.Time)
                        dateTime = DateTime.ParseExact(parameter.Question.Data.f_value, AppConfig.TimeFormat, CultureInfo.InvariantCulture);
                    else
                    {
                        statement.NullResult = true;
                        return 0;
                    }
                }
                catch
                {
                    statement.NullResult = true;
                    return 0;
                }
            }
            else
            {
                statement.NullResult = true;
                return 0;
            }

            // For a Time answer, ParseExact fills the date part with the current date, so YE, MO
            // and DA then come from today.
            switch (functionType)
            {
                case "YE":
                    return dateTime.Year;
                case "MO":
                    return dateTime.Month;
                case "DA":
                    return dateTime.Day;
                case "HO":
                    return dateTime.Hour;
                case "MN":
                    return dateTime.Minute;
                case "SC":
                    return dateTime.Second;
            }

            // An unknown part code is treated as an execute error rather than a parse error,
            // since Parse only creates the six codes listed above.
            statement.ErrorType = ErrorType.ExecuteError;
            statement.ErrorDescrption = $"Unrecognized type {parameter.Value}.";

            return 0;
        }

        /// <summary>
        /// Parses the Time (now) or Date (today).
        /// </summary>
        /// <param name="model">Time (now) or Date (today) item to parese</param>
        /// <param name="statement">Result StatementContainerModel</param>
        /// <returns></returns>
        protected int ProcessTestBaseDateTime(ExpressionModel model, ref StatementContainerModel<T> statement)
        {
            DateTime dateTime;

            // The answer value is never read. Only the question's format decides whether the
            // current local clock is used.
            if (model.Question != null)
            {
                try
                {
                    // Both Date and Time use local DateTime.Now, unlike the UTC clock used by the
                    // difference methods. For a time question, the year, month and day parts still
                    // come from today.
                    if (model.Question.f_format == Format.Date)
                        dateTime = DateTime.Now;
                    else if (model.Question.f_format == Format.Time)
                        dateTime = DateTime.Now;
                    else
                    {
                        statement.NullResult = true;
                        return 0;
                    }
                }
                catch
                {
                    statement.NullResult = true;
                    return 0;
                }
            }
            else
            {
                statement.NullResult = true;
                return 0;
            }

            // The part selector is taken from model.Value. Parse stores the two-letter code there
            // for FunctionWithParameter items.
            switch (model.Value)
            {
                case "YE":
                    return dateTime.Year;
                case "MO":
                    return dateTime.Month;
                case "DA":
                    return dateTime.Day;
                case "HO":
                    return dateTime.Hour;
                case "MN":
                    return dateTime.Minute;
                case "SC":
                    return dateTime.Second;
            }

            statement.ErrorType = ErrorType.ExecuteError;
            statement.ErrorDescrption = $"Unrecognized type {model.Value}.";
            return 0;
        }

        /// <summary>
        /// Parses the datetime-difference of two date items.
        /// </summary>
        /// <param name="model">Datetime-difference comparison item to parese</param>
        /// <param name="statement">Result StatementContainerModel</param>
        /// <returns></returns>
        protected int ProcessComplexDateTime(ExpressionModel model, ref StatementContainerModel<T> statement)
        {
            // Reads two operands and returns the second minus the first in the unit named by the
            // item's Value.
            DateTime value1, value2;
            if (model.FunctionParameters != null && model.FunctionParameters.Any())
            {
                // Any null parameter gives a null result. A question operand without a Question
                // throws inside the try and is also turned into a null result.
                if (!model.FunctionParameters.Any(a => a == null))
                {
                    try
                    {
                        // First and Last are the two operands that Parse adds. With only one
                        // parameter, both refer to the same item and the difference is 0.
                        var first = model.FunctionParameters.First();

                        var second = model.FunctionParameters.Last();

                        // A Date (today) operand takes the clock at evaluation time in UTC, not
                        // the Date captured during Parse. Question values are parsed without a
                        // kind, so a question operand is compared against UTC as if it were in the
                        // same zone.
                        if (first.Type == StatementItemType.Date)
                            value1 = DateTime.UtcNow;
                        else
                        {
                            // A missing answer or a format other than Date or Time makes the whole
                            // difference null, and the other operand is not read.
                            var question = first.Question;
                            if (question.Data == null || string.IsNullOrEmpty(question.Data.f_value))
                            {
                                statement.NullResult = true;
                                return 0;
                            }

                            if (question.f_format == Format.Date)
                                value1 = DateTime.ParseExact(question.Data.f_value, AppConfig.DateFormat, CultureInfo.InvariantCulture);
                            else if (question.f_format == Format.Time)
                                value1 = DateTime.ParseExact(question.Data.f_value, AppConfig.TimeFormat, CultureInfo.InvariantCulture);
                            else
                            {
                                statement.NullResult = true;
                                return 0;
                            }
                        }

                        if (second.Type == StatementItemType.Date)
                            value2 = DateTime.UtcNow;
                        else
                        {
                            var question = second.Question;
                            if (question.Data == null || string.IsNullOrEmpty(question.Data.f_value))
                            {
                                statement.NullResult = true;
                                return 0;
                            }

                            if (question.f_format == Format.Date)
                                value2 = DateTime.ParseExact(question.Data.f_value, AppConfig.DateFormat, CultureInfo.InvariantCulture);
                            else if (question.f_format == Format.Time)
                                value2 = DateTime.ParseExact(question.Data.f_value, AppConfig.TimeFormat, CultureInfo.InvariantCulture);
                            else
                            {
                                statement.NullResult = true;
                                return 0;
                            }
                        }
                    }
                    catch
                    {
                        statement.NullResult = true;
                        return 0;
                    }
                }
                else
                {
                    statement.NullResult = true;
                    return 0;
                }
            }
            else
            {
                statement.NullResult = true;
                return 0;
            }

            switch (model.Value)
            {
                // Years compare only the year numbers. For example, month 12 of year Y against
                // month 1 of year Y+1 gives 1.
                case "YD":
                    return value2.Year - value1.Year;
                // Months use year times 12 plus month, so the same pair gives 1 even though the
                // two values may be a day apart.
                case "MD":
                    return (value2.Year - value1.Year) * 12 + value2.Month - value1.Month;
                case "DD":
                    // Day difference counts calendar days, so the time of day of a today operand
                    // does not add a day. A negative result means the second parameter lies before
                    // the first.
                    return Convert.ToInt32((value2.Date - value1.Date).TotalDays);
                case "HD":
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // neighbour. For example, 90 minutes gives 2 hours and 150 minutes also gives
                    // 2.
                    return Convert.ToInt32((value2 - value1).TotalHours);
                case "MF":
                    return Convert.ToInt32((value2 - value1).TotalMinutes);
                case "SD":
                    // Convert.ToInt32 throws OverflowException beyond the Int32 range, roughly 68
                    // years in seconds, and this switch lies outside the try.
                    return Convert.ToInt32((value2 - value1).TotalSeconds);
            }

            statement.ErrorType = ErrorType.ExecuteError;
            statement.ErrorDescrption = $"Unrecognized type {model.Value}.";
            return 0;
        }

        /// <summary>
        /// Maps null or empty to the text "null"; every other string, whitespace included, comes
        /// back unchanged.
        /// </summary>
        protected string GetNotEmptyValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "null";
            return value;
        }

        /// <summary>
        /// Parses the datetime-difference of two date items.
        /// </summary>
        /// <param name="model">Datetime-difference comparison item to parese</param>
        /// <param name="statement">Result StatementContainerModel</param>
        /// <returns></returns>
        protected int ProcessTestComplexDateTime(ExpressionModel model, ref StatementContainerModel<T> statement)
        {
            // Follows the same checks as ProcessComplexDateTime, but every accepted operand reads
            // DateTime.UtcNow, so answers are never read.
            DateTime value1 = default;
            DateTime value2 = default;
            if (model.FunctionParameters != null && model.FunctionParameters.Any())
            {
                if (!model.FunctionParameters.Any(a => a == null))
                {
                    try
                    {
                        var first = model.FunctionParameters.First();

                        var second = model.FunctionParameters.Last();

                        // Only the operand type and the question format are checked here, so a
                        // question without a Question throws and ends as a null result.
                        if (first.Type == StatementItemType.Date)
                            value1 = DateTime.UtcNow;
                        else
                        {
                            var question = first.Question;
                            if (question.f_format == Format.Date)
                                value1 = DateTime.UtcNow;
                            else if (question.f_format == Format.Time)
                                value1 = DateTime.UtcNow;
                            else
                            {
                                statement.NullResult = true;
                                return 0;
                            }
                        }

                        if (second.Type == StatementItemType.Date)
                            value2 = DateTime.UtcNow;
                        else
                        {
                            var question = second.Question;
                            if (question.f_format == Format.Date)
                                value2 = DateTime.UtcNow;
                            else if (question.f_format == Format.Time)
                                value2 = DateTime.UtcNow;
                            else
                            {
                                statement.NullResult = true;
                                return 0;
                            }
                        }
                    }
                    catch
                    {
                        statement.NullResult = true;
                        return 0;
                    }
                }
                else
                {
                    statement.NullResult = true;
                    return 0;
                }
            }
            else
            {
                statement.NullResult = true;
                return 0;
            }

            // The subtraction is first minus second, the reverse of ProcessComplexDateTime. Both
            // values come from successive UtcNow calls, so the results are near zero, and DD here
            // uses full timestamps instead of dates.
            switch (model.Value)
            {
                case "YD":
                    return value1.Year - value2.Year;
                case "MD":
                    return (value1.Year - value2.Year) * 12 + value1.Month - value2.Month;
                case "DD":
                    return Convert.ToInt32((value1 - value2).TotalDays);
                case "HD":
                    return Convert.ToInt32((value1 - value2).TotalHours);
                case "MF":
                    return Convert.ToInt32((value1 - value2).TotalMinutes);
                case "SD":
                    return Convert.ToInt32((value1 - value2).TotalSeconds);
            }

            statement.ErrorType = ErrorType.ExecuteError;
            statement.ErrorDescrption = $"Unrecognized type {model.Value}.";
            return 0;
        }
    }
}
