// Stand-in for Heidarpour.WebControlUI (the Persian date-picker control library): DatePicker is a
// plain text box; the code reads and writes its Text (and DatePersian, the same text) as a Persian
// date "yyyy/MM/dd".
using System.Web.UI.WebControls;

namespace Heidarpour.WebControlUI
{
    public class DatePicker : TextBox
    {
        public string DatePersian
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
