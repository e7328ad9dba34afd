/*
 * Runs form rules through LogicStatementProcessor over one fixed form with ten questions, four
 * list items and eight answers, and checks Result and NullResult, independence from culture and
 * user formats, and the parse errors of broken rules. Run rewrites a rule's placeholders into ids,
 * builds the data and processor afresh on each call, and returns the statement. Tests that change
 * CurrentCulture or AppConfig's formats restore them in finally, since other tests read the same
 * globals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Lornebex.BusinessLogic.StatementProcessors;
using Lornebex.Models;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    // The form rules (visibility and validation statements) as FormPage runs them: Parse, then
    // Execute when Parse found no error, on a processor built the way FormPageViewModel builds it.
    public class StatementTests
    {
        /// <summary>
        /// A name's position in this array fixes its id; questions, lists, list items and the
        /// visit, form and section take their ids from it.
        /// </summary>
        static readonly string[] Names = { "V", "F", "S", "AGE", "SEX", "SYM", "DOB", "VD", "NAME", "EMPTY", "SYM2", "L1", "L2", "MALE", "FEMALE", "ITEM3", "NOPE", "WT", "TODAY" };

        /// <summary>
        /// The id's first field is the position plus one, so "V" gets 1 and "AGE" gets 5, giving
        /// 00000005-0000-0000-0000-000000000000; the other fields are zero.
        /// </summary>
        static Guid Id(string name) => new Guid(Array.IndexOf(Names, name) + 1, 0, 0, new byte[8]);

        // "$Q" is the scope of question Q on the current visit, form and section; "@X" is X's uid.
        // Dates and numbers are answered as the pages write them, in AppConfig's formats.
        static StatementContainerModel<bool> Run(string rule)
        {
            // The \w+ match stops at ▪ or :, so "$DOB:$VD" becomes two scopes; "@L1" becomes L1's
            // id as text, and "$AGE" a scope built from the ids of V, F, S and AGE.
            rule = Regex.Replace(rule, @"([$@])(\w+)", m => m.Groups[1].Value == "@" ? Id(m.Groups[2].Value).ToString()
                : $"0{Id("V")}:11:2{Id("F")}:31:4{Id("S")}:5{Id(m.Groups[2].Value)}");
            // Choice questions get a single list whose uid is the named list's id; other questions
            // get none.
            QuestionExtendedModel Q(string n, ControlType type, Format format, string list = null) => new QuestionExtendedModel
            { f_uid = Id(n), f_type = type, f_format = format, Lists = list == null ? null : new List<ListExtendedModel> { new ListExtendedModel { f_uid = Id(list) } } };
            // Every answer is Filled and sits on occurrence 1 of visit V and form F in section S,
            // the same place each "$" scope names.
            QuestionDataExtendedModel A(string n, string value) => new QuestionDataExtendedModel
            {
                f_question_uid = Id(n), f_value = value, f_status = QuestionDataStatus.Filled, f_visit_uid = Id("V"), f_visit_occurrence = 1,
                f_form_uid = Id("F"), f_form_occurrence = 1, f_section_uid = Id("S")
            };
            var questions = new[] { Q("AGE", ControlType.Editbox, Format.Numeric), Q("SEX", ControlType.RadioList, Format.String, "L1"),
                Q("SYM", ControlType.CheckboxList, Format.String, "L2"), Q("SYM2", ControlType.CheckboxList, Format.String, "L2"),
                Q("DOB", ControlType.Editbox, Format.Date), Q("VD", ControlType.Editbox, Format.Date),
                Q("NAME", ControlType.Editbox, Format.String), Q("EMPTY", ControlType.Editbox, Format.Numeric), Q("WT", ControlType.Editbox, Format.Numeric),
                Q("TODAY", ControlType.Editbox, Format.Date) };
            // SEX's answer "2" is item 2 of L1, FEMALE; SYM's answer "1,3" picks the L2 items
            // scored 2.5 and 5, for a score of 7.5.
            var listItems = new[] { new ListItemModel { f_uid = Id("MALE"), f_list_uid = Id("L1"), f_item_id = 1 },
                new ListItemModel { f_uid = Id("FEMALE"), f_list_uid = Id("L1"), f_item_id = 2 },
                new ListItemModel { f_list_uid = Id("L2"), f_item_id = 1, f_score = 2.5 },
                new ListItemModel { f_uid = Id("ITEM3"), f_list_uid = Id("L2"), f_item_id = 3, f_score = 5 } };
            // Reads AppConfig.DateFormat at call time, so answers follow whatever format a test
            // has set before Run.
            string Date(int year, int month, int day) => new DateTime(year, month, day).ToString(AppConfig.DateFormat, CultureInfo.InvariantCulture);
            // WT's 72.46 is written with the current separator, as "72,46" when it is ","; TODAY
            // is today's UTC date.
            var questionDatas = new List<QuestionDataExtendedModel> { A("AGE", "42"), A("SEX", "2"), A("SYM", "1,3"),
                A("DOB", Date(1990, 5, 20)), A("VD", Date(2024, 1, 15)), A("NAME", "O'Brien"),
                A("WT", 72.46.ToString(new NumberFormatInfo { NumberDecimalSeparator = AppConfig.NumberDecimalSeparator })),
                A("TODAY", DateTime.UtcNow.ToString(AppConfig.DateFormat, CultureInfo.InvariantCulture)) };
            var form = new FormExtendedModel
            {
                f_uid = Id("F"), Data = new FormDataExtendedModel { f_form_uid = Id("F"), f_occurrence = 1 },
                Visit = new VisitExtendedModel { f_uid = Id("V"), Data = new VisitDataExtendedModel { f_occurrence = 1 }, Subject = new SubjectExtendedModel { Center = new CenterExtendedModel() } }
            };
            var processor = new LogicStatementProcessor(questions, listItems, questionDatas, form, form.Visit, form.Visit.Subject.Center);
            var statement = processor.Parse(rule);
            // A rule with a parse error is returned without being executed.
            if (statement.ErrorType == null)
                processor.Execute(ref statement);
            return statement;
        }

        /// <summary>
        /// AGE is 42, so at least 18 holds and at least 65 fails; in the bracketed rule 42 over 65
        /// fails but FEMALE holds, and NAME matches O'Brien with its apostrophe, so the whole rule
        /// holds.
        /// </summary>
        [Theory]
        [InlineData("QA:$AGE▪OP>=▪VA18", true)]                      // validation holds
        [InlineData("QA:$AGE▪OP>=▪VA65", false)]                     // validation fails
        [InlineData("QA:$SEX▪OP==▪LI:9@L1:9@FEMALE", true)]          // visibility: hide when female
        [InlineData("QA:$SEX▪OP==▪LI:9@L1:9@MALE", false)]
        [InlineData("QA:$SYM▪OP⊂▪LI:9@L2:9@ITEM3", true)]            // multiselect contains
        [InlineData("QA:$SYM▪OP!⊂▪LI:9@L2:9@ITEM3", false)]
        [InlineData("QA:$SYM2▪OP⊂▪LI:9@L2:9@ITEM3", false)]          // nothing selected
        [InlineData("CS:$SYM▪OP>▪VA6", true)]                        // score 2.5 + 5
        [InlineData("CS:$SYM▪OP>▪VA8", false)]
        [InlineData("DD:$DOB:$VD▪OP==▪VA12293", true)]               // days between the dates
        [InlineData("YD:$DOB:$VD▪OP>=▪VA40", false)]                 // 34 years
        [InlineData("DD:$TODAY:7▪OP==▪VA0", true)]                   // today's date to now, at any hour
        [InlineData("BR(▪QA:$AGE▪OP>▪VA65▪OP||▪QA:$SEX▪OP==▪LI:9@L1:9@FEMALE▪BR)▪OP&&▪QA:$NAME▪OP==▪VAO'Brien", true)]
        [InlineData("QA:$EMPTY▪OP==▪MIE", true)]
        [InlineData("", true)]                                       // no condition
        [InlineData("QA:$EMPTY", null)]                              // unanswered: NullResult
        public void Rule_gives_its_result(string rule, bool? expected)
        {
            var statement = Run(rule);
            Assert.Null(statement.ErrorDescrption);
            // An expected null means an unanswered question: NullResult set and Result false.
            Assert.Equal(expected == null, statement.NullResult);
            Assert.Equal(expected ?? false, statement.Result);
        }

        [Fact]
        public void Score_keeps_its_decimal_point_on_a_german_phone()
        {
            var culture = CultureInfo.CurrentCulture;
            // In de-DE the comma is the decimal separator; the score of 7.5 must still compare
            // above 7.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { Assert.True(Run("CS:$SYM▪OP>▪VA7").Result); }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        // A user with "," and "dd-MM-yyyy" / "h:mm:ss tt" gets what one with "." and "yyyy-MM-dd"
        // gets: a numeric validation, a date comparison with today and a date difference hold.
        [Fact]
        public void Answers_in_the_users_own_formats_give_the_same_results()
        {
            // Saves the three formats to restore them in finally.
            var formats = (AppConfig.NumberDecimalSeparator, AppConfig.DateFormat, AppConfig.TimeFormat);
            (AppConfig.NumberDecimalSeparator, AppConfig.DateFormat, AppConfig.TimeFormat) = (",", "dd-MM-yyyy", "h:mm:ss tt");
            try
            {
                // WT reads back as 72.46 from "72,46", between 30 and 250, and the date difference
                // is the same 12293 days as with the default formats.
                foreach (var rule in new[] { "QA:$WT▪OP>=▪VA30▪OP&&▪QA:$WT▪OP<=▪VA250", "QA:$VD▪OP<=▪MIT", "DD:$DOB:$VD▪OP==▪VA12293" })
                {
                    var statement = Run(rule);
                    Assert.Null(statement.ErrorDescrption);
                    Assert.True(statement.Result, rule);
                }
            }
            finally { (AppConfig.NumberDecimalSeparator, AppConfig.DateFormat, AppConfig.TimeFormat) = formats; }
        }

        [Theory]
        [InlineData("QA:$NOPE▪OP==▪VA1", "question doesn't exist")]
        [InlineData("QA:$AGE▪OP%▪VA1", "operator % is not supported")]
        [InlineData("ZZ12", "type Z is not supported")]
        public void Broken_rule_is_a_parse_error(string rule, string error)
        {
            var statement = Run(rule);
            // The description is compared as exact text, so a changed message breaks these cases.
            Assert.Equal(ErrorType.ParseError, statement.ErrorType);
            Assert.Equal(error, statement.ErrorDescrption);
        }
    }
}
