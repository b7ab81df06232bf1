// Stand-in for the AjaxControlToolkit library (namespace AjaxControlToolkit): only the types and
// members this project's code and page markup use. Extenders render nothing: the text box they
// extend stays a plain text box, so a date typed into it (dd/MM/yyyy) reaches the code as before.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Common part of the extenders: the id of the control extended. Other markup
    /// attributes of the real extenders (BehaviorID, ...) are accepted and ignored.</summary>
    public abstract class ExtenderControlBase : Control, IAttributeAccessor
    {
        public string TargetControlID { get; set; }
        public bool Enabled { get; set; } = true;

        string IAttributeAccessor.GetAttribute(string key) { return null; }
        void IAttributeAccessor.SetAttribute(string key, string value) { }

        protected override void Render(HtmlTextWriter writer) { }
    }

    /// <summary>Date pop-up for a text box (the text box itself takes the typed date).</summary>
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; } = "d";
        public string PopupButtonID { get; set; }
        public string CssClass { get; set; }
    }

    /// <summary>Cascading drop-down lists filled from a script web service (WebService.cs).</summary>
    public class CascadingDropDown : ExtenderControlBase
    {
        public string Category { get; set; }
        public string PromptText { get; set; }
        public string ParentControlID { get; set; }
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }

        /// <summary>"Company:1;Branch:2;" gives Company=1, Branch=2.</summary>
        public static StringDictionary ParseKnownCategoryValuesString(string knownCategoryValuesString)
        {
            StringDictionary values = new StringDictionary();
            if (knownCategoryValuesString == null) return values;
            foreach (string pair in knownCategoryValuesString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = pair.IndexOf(':');
                if (colon > 0)
                    values[pair.Substring(0, colon)] = pair.Substring(colon + 1);
            }
            return values;
        }
    }

    /// <summary>One entry of a cascading drop-down list, as the web service returns it.</summary>
    [Serializable]
    public class CascadingDropDownNameValue
    {
        public string name;
        public string value;
        public bool isDefaultValue;

        public CascadingDropDownNameValue() { }
        public CascadingDropDownNameValue(string name, string value) : this(name, value, false) { }
        public CascadingDropDownNameValue(string name, string value, bool isDefaultValue)
        {
            this.name = name;
            this.value = value;
            this.isDefaultValue = isDefaultValue;
        }
    }

    /// <summary>Tab strip: a plain container of its child controls (clsServices enables/disables it).</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class TabContainer : WebControl
    {
        public TabContainer() : base(HtmlTextWriterTag.Div) { }
    }

    /// <summary>The toolkit's script manager: the ordinary ASP.NET AJAX one.</summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
