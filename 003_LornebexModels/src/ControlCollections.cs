/*
 * Supplies option lists for control formatting and display settings as pairs whose Key is the
 * value and whose Value is the label text. Each getter builds a new list on every call, so a
 * caller can change its own list without affecting any other caller.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ControlCollections
    {
        /// <summary>
        /// The empty key goes with the "&lt;Please select&gt;" entry and matches the empty strings
        /// that ControlExtendedModel puts in Styles, so an unset style lines up with that entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> FontWeightList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("bold", "Bold")
                };
            }
        }

        /// <summary>
        /// Keys are values for the font-style property, which
        /// ControlExtendedModel.ControlStyleDictionary gives for FontStyle.
        /// </summary>
        public static List<KeyValuePair<string, string>> FontStyleList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("italic", "Italic"),
                    new KeyValuePair<string, string>("oblique", "Oblique")
                };
            }
        }

        /// <summary>
        /// Unlike the font lists, these keys are capitalised, and each key and its label are the
        /// same text.
        /// </summary>
        public static List<KeyValuePair<string, string>> BorderTypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("None", "None"),
                    new KeyValuePair<string, string>("Solid", "Solid"),
                    new KeyValuePair<string, string>("Dotted", "Dotted"),
                    new KeyValuePair<string, string>("Dashed", "Dashed")
                };
            }
        }

        /// <summary>
        /// The alignment lists have no empty entry, and their keys include "left" and "middle", the
        /// defaults that ControlModel sets.
        /// </summary>
        public static List<KeyValuePair<string, string>> AlignList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("left", "Left"),
                    new KeyValuePair<string, string>("center", "Center"),
                    new KeyValuePair<string, string>("right", "Right")
                };
            }
        }

        public static List<KeyValuePair<string, string>> VerticalAlignList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("top", "Top"),
                    new KeyValuePair<string, string>("middle", "Middle"),
                    new KeyValuePair<string, string>("bottom", "Bottom")
                };
            }
        }

        /// <summary>
        /// Keys here are the strings "1" and "0", while ControlModel.f_list_label_visibility is an
        /// int that defaults to 1, the show entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> ListLabelVisibilityList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("1", "Show codelist labels"),
                    new KeyValuePair<string, string>("0", "Hide codelist labels")
                };
            }
        }

        /// <summary>
        /// "1" is the Horizontal entry, the layout that ControlExtendedModel's constructor assigns.
        /// </summary>
        public static List<KeyValuePair<string, string>> LayoutList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("0", "Vertical"),
                    new KeyValuePair<string, string>("1", "Horizontal")
                };
            }
        }
    }

}
