// Stand-in for the Pro2k face terminals themselves (used by the DoNetDrive SDK stand-in): each simulated terminal
// is a folder of a store whose files a user can fill and read (see README.md beside the project file).
// The store is $PRO2K_DATA, else the appSettings key "Pro2kData", else ../data/pro2k from the application folder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DoNetDrive.Protocol.Door.Door8800.Data;
using DoNetDrive.Protocol.Fingerprint.Data;
using DoNetDrive.Protocol.Fingerprint.Data.Transaction;
using DoNetDrive.Protocol.Transaction;

namespace DoNetDrive.Core.Simulation
{
    internal sealed class Pro2kTerminal
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Dictionary<string, Pro2kTerminal> mTerminals = new Dictionary<string, Pro2kTerminal>(StringComparer.OrdinalIgnoreCase);
        private int mFileHandle;

        private Pro2kTerminal(string folder)
        {
            Folder = folder;
            SN = Path.GetFileName(folder);
        }

        public readonly object Lock = new object();
        public string SN { get; }
        public string Folder { get; }

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("PRO2K_DATA");
                if (string.IsNullOrEmpty(root)) root = ConfigurationManager.AppSettings["Pro2kData"];
                if (string.IsNullOrEmpty(root)) root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "data", "pro2k");
                return Path.GetFullPath(root);
            }
        }

        /// <summary>Every terminal of the store: one folder each, named by the terminal's SN.</summary>
        public static List<Pro2kTerminal> All()
        {
            List<Pro2kTerminal> list = new List<Pro2kTerminal>();
            string root = Root;
            if (!Directory.Exists(root)) return list;
            lock (mTerminals)
            {
                foreach (string dir in Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal))
                {
                    string sn = Path.GetFileName(dir);
                    Pro2kTerminal t;
                    if (!mTerminals.TryGetValue(sn, out t))
                    {
                        t = new Pro2kTerminal(dir);
                        mTerminals.Add(sn, t);
                    }
                    list.Add(t);
                }
            }
            return list;
        }

        public static Pro2kTerminal Find(string sn)
        {
            return All().FirstOrDefault(t => string.Equals(t.SN, sn, StringComparison.OrdinalIgnoreCase));
        }

        private string FilePath(string name) => Path.Combine(Folder, name);

        /// <summary>The connection password: "Password=..." in device.txt, else FFFFFFFF.</summary>
        public string Password
        {
            get
            {
                string file = FilePath("device.txt");
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] kv = line.Split(new[] { '=' }, 2);
                        if (kv.Length == 2 && kv[0].Trim().Equals("Password", StringComparison.OrdinalIgnoreCase)) return kv[1].Trim();
                    }
                }
                return "FFFFFFFF";
            }
        }

        public int NextFileHandle()
        {
            return ++mFileHandle;
        }

        // ---- users: users.txt, one user a line, tab separated; a line starting with # is a comment ----
        // UserCode, Name, Dept, PCode, CardData, Password, CardStatus, Identity, Expiry, OpenTimes, TimeGroup, Fingerprints
        private const string UsersHeader = "#UserCode\tName\tDept\tPCode\tCardData\tPassword\tCardStatus\tIdentity\tExpiry\tOpenTimes\tTimeGroup\tFingerprints";

        public List<Person> ReadPersons()
        {
            List<Person> list = new List<Person>();
            foreach (string line in DataLines("users.txt"))
            {
                string[] f = line.Split('\t');
                Person p = new Person();
                p.UserCode = uint.Parse(f[0].Trim());
                p.PName = Field(f, 1, "");
                p.Dept = Field(f, 2, "");
                p.PCode = Field(f, 3, "");
                p.CardData = ulong.Parse(Field(f, 4, "0"));
                p.Password = Field(f, 5, "FFFFFFFF");
                p.CardStatus = int.Parse(Field(f, 6, "0"));
                p.Identity = int.Parse(Field(f, 7, "0"));
                string expiry = Field(f, 8, "");
                p.Expiry = expiry == "" ? new DateTime(2099, 12, 31) : DateTime.Parse(expiry, CultureInfo.InvariantCulture);
                p.OpenTimes = int.Parse(Field(f, 9, "65535"));
                p.TimeGroup = int.Parse(Field(f, 10, "1"));
                p.FingerprintFeatureCodeCout = int.Parse(Field(f, 11, "0"));
                p.IsFaceFeature = File.Exists(FacePath(p.UserCode));
                list.Add(p);
            }
            return list;
        }

        /// <summary>Adds the users; a user whose code is already there is replaced.</summary>
        public void SavePersons(IEnumerable<Person> persons)
        {
            List<Person> all = ReadPersons();
            foreach (Person p in persons)
            {
                all.RemoveAll(x => x.UserCode == p.UserCode);
                all.Add(p);
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(UsersHeader);
            foreach (Person p in all.OrderBy(x => x.UserCode))
            {
                sb.Append(p.UserCode).Append('\t').Append(Clean(p.PName)).Append('\t').Append(Clean(p.Dept)).Append('\t').Append(Clean(p.PCode))
                  .Append('\t').Append(p.CardData).Append('\t').Append(Clean(p.Password)).Append('\t').Append(p.CardStatus)
                  .Append('\t').Append(p.Identity).Append('\t').Append(p.Expiry.ToString(DateFormat, CultureInfo.InvariantCulture))
                  .Append('\t').Append(p.OpenTimes).Append('\t').Append(p.TimeGroup).Append('\t').Append(p.FingerprintFeatureCodeCout).AppendLine();
            }
            File.WriteAllText(FilePath("users.txt"), sb.ToString(), Encoding.UTF8);
        }

        // ---- face photos: faces/<UserCode>.jpg ----
        private string FacePath(uint userCode) => Path.Combine(Folder, "faces", userCode + ".jpg");

        /// <summary>Stores a user's face photo (feature type 1). Refused when the user is not on the terminal or the data is no JPEG.</summary>
        public bool WriteFeature(uint userCode, int type, int index, byte[] data)
        {
            if (type != 1 || data == null || data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8) return false;
            if (!ReadPersons().Any(p => p.UserCode == userCode)) return false;
            Directory.CreateDirectory(Path.Combine(Folder, "faces"));
            File.WriteAllBytes(FacePath(userCode), data);
            return true;
        }

        public byte[] ReadFeature(uint userCode, int type, int index)
        {
            string file = FacePath(userCode);
            return type == 1 && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>File type 3: the photo taken with a record, recordphotos/<serial>.jpg.</summary>
        public byte[] ReadFile(int serialNumber, int fileType)
        {
            string file = Path.Combine(Folder, "recordphotos", serialNumber + ".jpg");
            return fileType == 3 && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        // ---- records: punches.txt, one punch a line: UserCode <tab> yyyy-MM-dd HH:mm:ss [<tab> temperature, e.g. 36.5] ----
        // A punch's serial number is its line number among the punch lines (1, 2, ...). Type 1 records are all
        // the punches; type 4 records are the punches that have a temperature, with the punch's serial number.
        // readindex.txt keeps the read pointer of each type ("1=5").
        private List<AbstractTransaction> Records(int type)
        {
            List<AbstractTransaction> list = new List<AbstractTransaction>();
            if (type != 1 && type != 4) return list;
            int serial = 0;
            foreach (string line in DataLines("punches.txt"))
            {
                serial++;
                string[] f = line.Split('\t');
                uint user = uint.Parse(f[0].Trim());
                DateTime time = DateTime.ParseExact(f[1].Trim(), DateFormat, CultureInfo.InvariantCulture);
                string temperature = Field(f, 2, "");
                if (type == 1)
                {
                    list.Add(new CardTransaction { SerialNumber = serial, UserCode = user, TransactionDate = time, TransactionCode = 1 });
                }
                else if (temperature != "")
                {
                    int tenths = (int)Math.Round(decimal.Parse(temperature, CultureInfo.InvariantCulture) * 10);
                    list.Add(new BodyTemperatureTransaction { SerialNumber = serial, UserCode = user, TransactionDate = time, TransactionCode = 1, BodyTemperature = tenths });
                }
            }
            return list;
        }

        private Dictionary<int, int> ReadIndexes()
        {
            Dictionary<int, int> idx = new Dictionary<int, int>();
            foreach (string line in DataLines("readindex.txt"))
            {
                string[] kv = line.Split('=');
                if (kv.Length == 2) idx[int.Parse(kv[0].Trim())] = int.Parse(kv[1].Trim());
            }
            return idx;
        }

        public TransactionDatabaseDetail ReadDatabaseDetail()
        {
            Dictionary<int, int> idx = ReadIndexes();
            TransactionDatabaseDetail detail = new TransactionDatabaseDetail();
            for (int type = 1; type <= 4; type++)
            {
                int read;
                idx.TryGetValue(type, out read);
                detail.ListTransaction.Add(new TransactionDetail { WriteIndex = Records(type).Count, ReadIndex = read });
            }
            return detail;
        }

        /// <summary>The records after the read pointer (all of them when quantity is 0); the pointer moves past them.</summary>
        public List<AbstractTransaction> ReadNewRecords(int type, int quantity)
        {
            List<AbstractTransaction> all = Records(type);
            Dictionary<int, int> idx = ReadIndexes();
            int read;
            idx.TryGetValue(type, out read);
            read = Math.Min(Math.Max(read, 0), all.Count);
            List<AbstractTransaction> result = all.Skip(read).Take(quantity > 0 ? quantity : int.MaxValue).ToList();
            idx[type] = read + result.Count;
            File.WriteAllLines(FilePath("readindex.txt"), idx.OrderBy(kv => kv.Key).Select(kv => kv.Key + "=" + kv.Value));
            return result;
        }

        private IEnumerable<string> DataLines(string name)
        {
            string file = FilePath(name);
            if (!File.Exists(file)) return new string[0];
            return File.ReadAllLines(file, Encoding.UTF8).Where(l => l.Trim() != "" && !l.StartsWith("#"));
        }

        private static string Field(string[] f, int i, string empty)
        {
            return i < f.Length && f[i].Trim() != "" ? f[i].Trim() : empty;
        }

        private static string Clean(string s)
        {
            return (s ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
