// Stand-in for FKWeb.FKWebCmdTrans (FK terminal web library): builds and reads the command buffers
// that carry a command's JSON text: a 4-byte little-endian length (text bytes + 1), the UTF-8 text, one 0 byte;
// binary blocks may follow the text.
using System;
using System.Text;

namespace FKWeb
{
    public class FKWebCmdTrans
    {
        public const int FK_COMM_HEADER_LEN = 4;

        /// <summary>The buffer for a text: its length, its UTF-8 bytes and a closing 0. An empty text gives a zero length.</summary>
        public bool CreateBSCommBufferFromString(string asCmdParamText, ref byte[] abytBuffer)
        {
            if (string.IsNullOrEmpty(asCmdParamText))
            {
                abytBuffer = new byte[FK_COMM_HEADER_LEN];
                return true;
            }
            byte[] text = Encoding.UTF8.GetBytes(asCmdParamText);
            abytBuffer = new byte[FK_COMM_HEADER_LEN + text.Length + 1];
            BitConverter.GetBytes(text.Length + 1).CopyTo(abytBuffer, 0);
            text.CopyTo(abytBuffer, FK_COMM_HEADER_LEN);
            return true;
        }

        /// <summary>The text at the start of a buffer ("" when the buffer holds none).</summary>
        public string GetStringFromBSCommBuffer(byte[] abytBSComm)
        {
            int length = TextLength(abytBSComm);
            if (length <= 0) return "";
            return Encoding.UTF8.GetString(abytBSComm, FK_COMM_HEADER_LEN, length).TrimEnd('\0');
        }

        /// <summary>Splits a buffer into its text and the binary blocks that follow the text.</summary>
        public bool GetStringAndBinaryFromBSCommBuffer(byte[] abytBSComm, out string asCmdParamText, out byte[] abytBinData)
        {
            asCmdParamText = GetStringFromBSCommBuffer(abytBSComm);
            int length = TextLength(abytBSComm);
            if (length < 0)
            {
                abytBinData = new byte[0];
                return false;
            }
            int start = FK_COMM_HEADER_LEN + length;
            abytBinData = new byte[abytBSComm.Length - start];
            Array.Copy(abytBSComm, start, abytBinData, 0, abytBinData.Length);
            return true;
        }

        // The length held in the header, or -1 when the buffer is too short for it.
        static int TextLength(byte[] buffer)
        {
            if (buffer == null || buffer.Length < FK_COMM_HEADER_LEN) return -1;
            int length = BitConverter.ToInt32(buffer, 0);
            if (length < 0 || length > buffer.Length - FK_COMM_HEADER_LEN) return -1;
            return length;
        }
    }
}
