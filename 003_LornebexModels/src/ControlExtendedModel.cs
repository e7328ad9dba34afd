/*
 * Extends ControlModel with display state, values, a style map and links to a question, a subform
 * and a view. The constructor runs after ControlModel's, so it keeps the alignment and label
 * defaults set there, then sets the layout and fills Styles with an empty string for each of seven
 * ControlStyle keys. ControlStyleDictionary maps the same seven keys to CSS property names, so
 * each style entry can be paired with its property by key.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ControlExtendedModel : ControlModel
    {
        public ControlExtendedModel()
        {
            f_layout = "1"; // Horizontal layout by default
            // Every one of the seven keys is present from the start, so reading Styles for any of
            // them does not throw KeyNotFoundException.
            Styles = new Dictionary<ControlStyle, string>();
            Styles[ControlStyle.BackgroundColor] = "";
            Styles[ControlStyle.FontColor] = "";
            Styles[ControlStyle.FontWeight] = "";
            Styles[ControlStyle.FontStyle] = "";
            Styles[ControlStyle.BorderType] = "";
            Styles[ControlStyle.BorderWidth] = "";
            Styles[ControlStyle.BorderColor] = "";
        }

        public bool Faulted { get; set; }
        public string DisplayType { get; set; }
        public string DisplayName { get; set; }
        public List<string> Values { get; set; }
        public Dictionary<ControlStyle, string> Styles { get; set; }
        public bool IsReadonly { get; set; }

        public QuestionExtendedModel Question { get; set; }
        public FormExtendedModel Subform { get; set; }
        public ViewExtendedModel View { get; set; }

        public Guid? RandomizationItemId { get; set; }

        public Dictionary<ControlStyle, string> ControlStyleDictionary
        {
            get
            {
                // A new dictionary is built on every read.
                return new Dictionary<ControlStyle, string>
                          {
                              { ControlStyle.BackgroundColor, "background-color" },
                              { ControlStyle.FontColor, "color" },
                              { ControlStyle.FontWeight, "font-weight" },
                              { ControlStyle.FontStyle, "font-style" },
                              { ControlStyle.BorderType, "border-style" },
                              { ControlStyle.BorderWidth, "border-width" },
                              { ControlStyle.BorderColor, "border-color" }
                          };
            }
        }
    }
}
