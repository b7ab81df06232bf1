namespace DoNetDrive.Protocol.Fingerprint.Test.Model
{
    using Person = DoNetDrive.Protocol.Fingerprint.Data.Person;

    /// <summary>
    /// A terminal user (Person) as a list shows it: its place in the list (CardIndex) and its fields as texts.
    /// Identity reads "Normal User" or "Administrator", CardStatus "Normal" or "Lost", Expiry yyyy-MM-dd HH:mm:ss,
    /// the texts ProHardwareSetup reads back when it uploads a user.
    /// </summary>
    public class Person_UI
    {
        public Person_UI(Person person)
        {
            Person = person;
        }

        public Person Person { get; }
        public string CardIndex { get; set; }

        public uint UserCode => Person.UserCode;
        public string PName => Person.PName ?? "";
        public string Dept => Person.Dept ?? "";
        public string PCode => Person.PCode ?? "";
        public ulong CardData => Person.CardData;
        public string Password => Person.Password ?? "";
        public string CardStatus => Person.CardStatus == 0 ? "Normal" : "Lost";
        public string Identity => Person.Identity == 0 ? "Normal User" : "Administrator";
        public string Expiry => Person.Expiry.ToString("yyyy-MM-dd HH:mm:ss");
        public int OpenTimes => Person.OpenTimes;
        public int TimeGroup => Person.TimeGroup;
        public int FingerprintCount => Person.FingerprintFeatureCodeCout;
        public string IsFaceFeature => Person.IsFaceFeature ? "Yes" : "No";
    }
}
