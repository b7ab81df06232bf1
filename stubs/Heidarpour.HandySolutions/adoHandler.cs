// Stand-in for Heidarpour.HandySolutions (an ADO.NET helper library). The code only names the type
// in a using alias (src/thai_ReportViewer.aspx.cs) and calls none of its members.
namespace Heidarpour.HandySolutions.ADOController.MsSql
{
    public class adoHandler
    {
    }
}
