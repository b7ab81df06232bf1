// Stand-in for FKWeb.FKWebTools and FKWeb.FKWebTools1 (FK terminal web library): the backup numbers of a user's
// enrolled data, the user being edited (photo, face, fingers), the binary blocks of a command buffer
// (4-byte little-endian length + bytes), and the command queue in the master database (connection string
// SqlConnFkWeb): a command is a row of tbl_fkcmd_trans (trans_id, device_id, cmd_code, status, update_time),
// its parameter buffer a row of tbl_fkcmd_trans_cmd_param (trans_id, device_id, cmd_param); a terminal reports itself in
// tbl_fkdevice_status (device_id, connected, last_update_time, ...).
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace FKWeb
{
    public class FKWebTools
    {
        public static int BACKUP_FP_0 = 0;
        public static int BACKUP_FP_9 = 9;
        public static int BACKUP_PSW = 10;
        public static int BACKUP_CARD = 11;
        public static int BACKUP_FACE = 12;
        public static int BACKUP_USER_PHOTO = 13;
        public static int BACKUP_MAX = 13;

        /// <summary>A terminal whose last report is older than this is not live (the pages use the same 3 minutes).</summary>
        public static TimeSpan LiveTimeout = TimeSpan.FromMinutes(3);

        public static byte[] mPhoto = new byte[0];
        public static byte[] mFace = new byte[0];
        public static byte[][] mFinger = NewFingers();

        static byte[][] NewFingers()
        {
            byte[][] fingers = new byte[10][];
            for (int i = 0; i < fingers.Length; i++) fingers[i] = new byte[0];
            return fingers;
        }

        /// <summary>The name that a command's JSON gives to its n-th binary block (1-based).</summary>
        public static string GetBinIndexString(int anIndex)
        {
            return "BIN_" + anIndex;
        }

        /// <summary>The block number of a name made by GetBinIndexString; 0 when it is not one.</summary>
        public static int GetBinIndex(string asBinIndexString)
        {
            int index;
            if (asBinIndexString == null || !asBinIndexString.StartsWith("BIN_")) return 0;
            return int.TryParse(asBinIndexString.Substring(4), out index) ? index : 0;
        }

        /// <summary>Adds a block (its length, then its bytes) to a buffer.</summary>
        public static void AppendBinaryData(ref byte[] abytDest, byte[] abytData)
        {
            ConcateByteArray(ref abytDest, BitConverter.GetBytes(abytData.Length));
            ConcateByteArray(ref abytDest, abytData);
        }

        /// <summary>Adds bytes to the end of a buffer.</summary>
        public static void ConcateByteArray(ref byte[] abytDest, byte[] abytSrc)
        {
            if (abytDest == null) abytDest = new byte[0];
            if (abytSrc == null || abytSrc.Length == 0) return;
            byte[] joined = new byte[abytDest.Length + abytSrc.Length];
            abytDest.CopyTo(joined, 0);
            abytSrc.CopyTo(joined, abytDest.Length);
            abytDest = joined;
        }

        /// <summary>Reads the length of the block at the start of a buffer and leaves the buffer after that length.</summary>
        public static int GetBinarySize(byte[] abytSrc, ref byte[] abytRest)
        {
            if (abytSrc == null || abytSrc.Length < 4)
            {
                abytRest = new byte[0];
                return 0;
            }
            int size = BitConverter.ToInt32(abytSrc, 0);
            abytRest = Slice(abytSrc, 4, abytSrc.Length - 4);
            return size;
        }

        /// <summary>Takes anSize bytes from the start of a buffer into the data and leaves the buffer after them.</summary>
        public static void GetBinaryData(byte[] abytSrc, int anSize, ref byte[] abytData, ref byte[] abytRest)
        {
            int size = Math.Max(0, Math.Min(anSize, abytSrc.Length));
            abytData = Slice(abytSrc, 0, size);
            abytRest = Slice(abytSrc, size, abytSrc.Length - size);
        }

        static byte[] Slice(byte[] src, int start, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(src, start, part, 0, count);
            return part;
        }

        /// <summary>A time as the terminals write it: yyyyMMddHHmmss.</summary>
        public static string GetFKTimeString14(DateTime adtTime)
        {
            return adtTime.ToString("yyyyMMddHHmmss");
        }

        /// <summary>A time as SQL text: yyyy-MM-dd HH:mm:ss.</summary>
        public static string TimeToString(DateTime adtTime)
        {
            return adtTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>An open connection to the master database (SqlConnFkWeb).</summary>
        public static SqlConnection GetDBPool()
        {
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>Runs one SQL statement; the rows it touched.</summary>
        public static int ExecuteSimpleCmd(SqlConnection asqlConn, string asSql)
        {
            Open(asqlConn);
            using (SqlCommand cmd = new SqlCommand(asSql, asqlConn))
                return cmd.ExecuteNonQuery();
        }

        static readonly object transLock = new object();
        static string lastTransId = "";

        /// <summary>Queues a command for a terminal (status WAIT) with its parameter buffer; its trans id, or "" when it could not be queued.</summary>
        public static string MakeCmd(SqlConnection asqlConn, string asCmdCode, string asDevId, byte[] abytCmdParam)
        {
            try
            {
                Open(asqlConn);
                string transId = NewTransId();
                using (SqlCommand cmd = new SqlCommand("INSERT INTO tbl_fkcmd_trans(trans_id, device_id, cmd_code, status, update_time) VALUES(@trans_id, @device_id, @cmd_code, 'WAIT', @update_time)", asqlConn))
                {
                    cmd.Parameters.AddWithValue("@trans_id", transId);
                    cmd.Parameters.AddWithValue("@device_id", asDevId ?? "");
                    cmd.Parameters.AddWithValue("@cmd_code", asCmdCode);
                    cmd.Parameters.AddWithValue("@update_time", DateTime.Now);
                    cmd.ExecuteNonQuery();
                }
                if (abytCmdParam != null && abytCmdParam.Length > 0)
                {
                    using (SqlCommand cmd = new SqlCommand("INSERT INTO tbl_fkcmd_trans_cmd_param(trans_id, device_id, cmd_param) VALUES(@trans_id, @device_id, @cmd_param)", asqlConn))
                    {
                        cmd.Parameters.AddWithValue("@trans_id", transId);
                        cmd.Parameters.AddWithValue("@device_id", asDevId ?? "");
                        cmd.Parameters.Add("@cmd_param", System.Data.SqlDbType.VarBinary, -1).Value = abytCmdParam;
                        cmd.ExecuteNonQuery();
                    }
                }
                return transId;
            }
            catch (Exception)
            {
                return "";
            }
        }

        // Trans ids (15 characters) are the time to the millisecond, kept rising within the process.
        static string NewTransId()
        {
            lock (transLock)
            {
                DateTime now = DateTime.Now;
                string id = now.ToString("yyMMddHHmmssfff");
                while (string.CompareOrdinal(id, lastTransId) <= 0)
                {
                    now = now.AddMilliseconds(1);
                    id = now.ToString("yyMMddHHmmssfff");
                }
                lastTransId = id;
                return id;
            }
        }

        /// <summary>1 when the terminal reports itself connected and its last report is recent, else 0;
        /// shows the green or red lamp and the time of its last report.</summary>
        public static int CheckDeviceLives(SqlConnection asqlConn, Image aStatusImg, Label aUpdateTimeTxt, string asDevId)
        {
            int live = 0;
            Open(asqlConn);
            using (SqlCommand cmd = new SqlCommand("select connected, last_update_time from tbl_fkdevice_status where device_id=@device_id", asqlConn))
            {
                cmd.Parameters.AddWithValue("@device_id", asDevId ?? "");
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        DateTime updated = reader.IsDBNull(1) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(1));
                        bool connected = !reader.IsDBNull(0) && Convert.ToInt32(reader.GetValue(0)) == 1;
                        if (connected && DateTime.Now - updated <= LiveTimeout) live = 1;
                        if (aUpdateTimeTxt != null) aUpdateTimeTxt.Text = Convert.ToString(updated);
                    }
                }
            }
            if (aStatusImg != null) aStatusImg.ImageUrl = live == 1 ? "~/images/greenon.png" : "~/images/redon.png";
            return live;
        }

        static void Open(SqlConnection conn)
        {
            if (conn.State != System.Data.ConnectionState.Open) conn.Open();
        }
    }

    /// <summary>A second user being edited: its own photo and face; the rest as FKWebTools.</summary>
    public class FKWebTools1 : FKWebTools
    {
        public static new byte[] mPhoto = new byte[0];
        public static new byte[] mFace = new byte[0];
    }
}
