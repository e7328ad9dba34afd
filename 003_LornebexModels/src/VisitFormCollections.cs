/*
 * Static option lists for visit-form dropdowns, built like VisitCollections: a new list on each
 * get, starting with an empty-value placeholder.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
	public class VisitFormCollections
	{
		/// <summary>
		/// Gives the same values as VisitCollections.TypeList, with enum numbers written as text by
		/// ToString("D").
		/// </summary>
		public static List<KeyValuePair<string, string>> OccurrenceList
		{
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("", "<Please select>"),
					new KeyValuePair<string, string>(FormRepetitive.Normal.ToString("D"), "Normal"),
					new KeyValuePair<string, string>(FormRepetitive.Repetitive.ToString("D"), "Repetitive")
				};
			}
		}

		/// <summary>
		/// Identical pairs to VisitCollections.TitleList, fitting the nullable int f_title_type on
		/// VisitFormModel.
		/// </summary>
		public static List<KeyValuePair<string, string>> LabelList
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
		/// The label is the literal text Hide, unlike VisitCollections, which takes it from the
		/// enum name; renaming the member leaves this label unchanged.
		/// </summary>
		public static List<KeyValuePair<string, string>> VisibilityActionList
		{
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("", "<Please select>"),
					new KeyValuePair<string, string>(VisibilityAction.Hide.ToString("D"), "Hide")
				};
			}
		}
	}
}
