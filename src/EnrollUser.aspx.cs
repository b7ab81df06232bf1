/*
 * Takes a photo uploaded through the form, writes it to disk under a generated name, reads it back
 * as bytes, and sends it Base64-encoded to BioServcie.EnrollPhoto. The device serial, user id and
 * user name go with it, each trimmed. Nothing happens when no file is posted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;

public class EnrollUser : System.Web.UI.Page
{
    protected TextBox txtuserid;
    protected TextBox txtusername;
    protected TextBox deviceSRno;
    protected FileUpload FileUpload1;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Sizes the array from the stream length and fills it one byte at a time; disposing the
    /// BinaryReader also closes the FileStream.
    /// </summary>
    public static byte[] ConvertImageToByteArray(string imagePath)
    {
        byte[] imageByteArray = null;
        FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
        using (BinaryReader br = new BinaryReader(fs))
        {
            imageByteArray = new byte[br.BaseStream.Length];
            for (int i = 0; i < br.BaseStream.Length; i++)
                imageByteArray[i] = br.ReadByte();
        }

        return imageByteArray;
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (FileUpload1.HasFile)
        {
            try
            {
                // A GUID in "N" format (32 hex digits) names the saved file, so the client's file
                // name never reaches the path.
                string savePath = Path.Combine(Server.MapPath("/UploadedFiles"), Guid.NewGuid().ToString("N") + ".upload");
                FileUpload1.SaveAs(savePath);
                byte[] imgByteArr = ConvertImageToByteArray(savePath);

                // Base64 turns every 3 bytes into 4 characters, so a 300-byte photo becomes 400
                // characters.
                string strBase64 = Convert.ToBase64String(imgByteArr, 0, imgByteArr.Length);

                BioServcie op = new BioServcie();

                op.EnrollPhoto(deviceSRno.Text.Trim(), txtuserid.Text.Trim(), txtusername.Text.Trim(), strBase64);

            }
            catch (Exception ex)
            {


            }

        }

    }
}
