/*
 * Static option lists for visit dropdowns. Each get builds a new list of value and text pairs, and
 * the first pair is an empty-value placeholder.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
	public class VisitCollections
	{
		/// <summary>
		/// Values come from ToString("D"), which gives the enum's number as text, so they fit a
		/// numeric f_type.
		/// </summary>
		public static List<KeyValuePair<string, string>> TypeList
		{
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("", "<Please select>"),
					new KeyValuePair<string, string>(FormRepetitive.Normal.ToString("D"),"Normal"),
					new KeyValuePair<string, string>(FormRepetitive.Repetitive.ToString("D"),"Repetitive"),
				};
			}
		}

		/// <summary>
		/// The plain strings "0" and "1" fit the nullable int f_title_type on VisitModel.
		/// </summary>
		public static List<KeyValuePair<string, string>> TitleList
		{
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("", "<Please select>"),
					new KeyValuePair<string, string>("0", "Default"),
					new KeyValuePair<string, string>("1", "Custom")
				};
			}
		}

		/// <summary>
		/// Only Hide is offered; its text comes from the enum member name, so renaming the member
		/// changes the label.
		/// </summary>
		public static List<KeyValuePair<string, string>> VisibilityActionList
		{
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("", "<Please select>"),
					new KeyValuePair<string, string>(VisibilityAction.Hide.ToString("D"), VisibilityAction.Hide.ToString())
				};
			}
		}
	}
}
