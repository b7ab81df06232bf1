// Stand-in for Saplin.Controls (the DropDownCheckBoxes multi-select list control): a plain list of
// check boxes; the code binds it (DataSource/DataTextField/DataValueField/DataBind) and reads
// Items[i].Selected after a post-back.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Saplin.Controls
{
    public class DropDownCheckBoxes : CheckBoxList
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dd-checkboxes");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.Render(writer);
            writer.RenderEndTag();
        }
    }
}
