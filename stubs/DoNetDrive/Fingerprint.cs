// Stand-in for the DoNetDrive SDK of the Pro2k face terminals (DoNetDrive.Protocol.Fingerprint): the person
// (user) record, the person, feature code (face photo), file and record-log commands, and the record types.
// Each command's Execute is what the simulated terminal (Simulation/Pro2kTerminal.cs) does with it.
using System;
using System.Collections.Generic;
using DoNetDrive.Core.Command;
using DoNetDrive.Core.Simulation;
using DoNetDrive.Protocol.Door.Door8800.Data;
using DoNetDrive.Protocol.Door.Door8800.Transaction;
using DoNetDrive.Protocol.Fingerprint.Data;
using DoNetDrive.Protocol.Fingerprint.Data.Transaction;
using DoNetDrive.Protocol.Transaction;

namespace DoNetDrive.Protocol.Fingerprint.Data
{
    /// <summary>A user of the terminal.</summary>
    public class Person
    {
        public Person()
        {
            Expiry = DateTime.Now.AddYears(10);
            OpenTimes = 65535;
            Password = "FFFFFFFF";
        }

        public Person(uint userCode, string name) : this()
        {
            UserCode = userCode;
            PName = name;
        }

        public uint UserCode { get; set; }
        public string PName { get; set; }
        public string Dept { get; set; }
        public string PCode { get; set; }
        public ulong CardData { get; set; }
        public string Password { get; set; }
        /// <summary>0 normal, 1 lost.</summary>
        public int CardStatus { get; set; }
        /// <summary>0 normal user, 1 administrator.</summary>
        public int Identity { get; set; }
        public DateTime Expiry { get; set; }
        public int OpenTimes { get; set; }
        public int TimeGroup { get; set; }
        public int FingerprintFeatureCodeCout { get; set; }
        /// <summary>Whether the terminal holds a face photo of this user (as read from it).</summary>
        public bool IsFaceFeature { get; set; }
    }
}

namespace DoNetDrive.Protocol.Fingerprint.Data.Transaction
{
    /// <summary>Type 1: a user verified at the terminal (a punch).</summary>
    public class CardTransaction : AbstractTransaction
    {
        public CardTransaction() : base(1) { }

        public uint UserCode { get; set; }
    }

    /// <summary>Type 2: door sensor.</summary>
    public class DoorSensorTransaction : AbstractTransaction
    {
        public DoorSensorTransaction() : base(2) { }
    }

    /// <summary>Type 3: system.</summary>
    public class SystemTransaction : AbstractTransaction
    {
        public SystemTransaction() : base(3) { }
    }

    /// <summary>Type 4: body temperature taken with a punch, in tenths of a degree (365 = 36.5 C); same serial number as the punch.</summary>
    public class BodyTemperatureTransaction : AbstractTransaction
    {
        public BodyTemperatureTransaction() : base(4) { }

        public uint UserCode { get; set; }
        public int BodyTemperature { get; set; }
    }
}

namespace DoNetDrive.Protocol.Fingerprint.Person
{
    public class AddPerson_Parameter : INCommandParameter
    {
        public AddPerson_Parameter(List<DoNetDrive.Protocol.Fingerprint.Data.Person> personList)
        {
            PersonList = personList;
        }

        public List<DoNetDrive.Protocol.Fingerprint.Data.Person> PersonList { get; }
    }

    /// <summary>Adds the users to the terminal; a user already there is replaced.</summary>
    public class AddPerson : AbstractCommand
    {
        public AddPerson(INCommandDetail detail, AddPerson_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            terminal.SavePersons(((AddPerson_Parameter)Parameter).PersonList);
            return null;
        }
    }

    public class ReadPersonDataBase_Result : INCommandResult
    {
        public int DataBaseSize { get; set; }
        public List<DoNetDrive.Protocol.Fingerprint.Data.Person> PersonList { get; } = new List<DoNetDrive.Protocol.Fingerprint.Data.Person>();
    }

    /// <summary>Reads every user of the terminal.</summary>
    public class ReadPersonDataBase : AbstractCommand
    {
        public ReadPersonDataBase(INCommandDetail detail) : base(detail, null) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            ReadPersonDataBase_Result result = new ReadPersonDataBase_Result();
            result.PersonList.AddRange(terminal.ReadPersons());
            result.DataBaseSize = result.PersonList.Count;
            return result;
        }
    }

    public class AddPersonAndImage_Parameter : INCommandParameter
    {
        public AddPersonAndImage_Parameter(DoNetDrive.Protocol.Fingerprint.Data.Person person, DoNetDrive.Protocol.Fingerprint.AdditionalData.IdentificationData data)
        {
            Person = person;
            Data = data;
        }

        public DoNetDrive.Protocol.Fingerprint.Data.Person Person { get; }
        public DoNetDrive.Protocol.Fingerprint.AdditionalData.IdentificationData Data { get; }
        public bool WaitRepeatMessage { get; set; }
    }

    public class AddPersonAndImage_Result : INCommandResult
    {
        /// <summary>1 when the user and the photo were stored.</summary>
        public int Result { get; set; }
    }

    /// <summary>Adds (or replaces) one user together with his face photo.</summary>
    public class AddPeosonAndImage : AbstractCommand
    {
        public AddPeosonAndImage(INCommandDetail detail, AddPersonAndImage_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            AddPersonAndImage_Parameter p = (AddPersonAndImage_Parameter)Parameter;
            terminal.SavePersons(new[] { p.Person });
            bool ok = terminal.WriteFeature(p.Person.UserCode, p.Data.Type, 1, p.Data.Data);
            return new AddPersonAndImage_Result { Result = ok ? 1 : 0 };
        }
    }
}

namespace DoNetDrive.Protocol.Fingerprint.AdditionalData
{
    /// <summary>An identification item of a user: type 1 face photo (JPEG), with its data.</summary>
    public class IdentificationData
    {
        public IdentificationData(int type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public int Type { get; }
        public byte[] Data { get; }
    }

    public class WriteFeatureCode_Parameter : INCommandParameter
    {
        public WriteFeatureCode_Parameter(int userCode, int type, int serialNumber, byte[] datas)
        {
            UserCode = userCode;
            Type = type;
            SerialNumber = serialNumber;
            Datas = datas;
        }

        public int UserCode { get; }
        public int Type { get; }
        public int SerialNumber { get; }
        public byte[] Datas { get; }
    }

    public class WriteFeatureCode_Result : INCommandResult
    {
        /// <summary>1 stored; 0 refused (no such user, or not a JPEG photo).</summary>
        public int Result { get; set; }
    }

    /// <summary>Writes a feature code (type 1: the face photo) of a user that is on the terminal.</summary>
    public class WriteFeatureCode : AbstractCommand
    {
        public WriteFeatureCode(INCommandDetail detail, WriteFeatureCode_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            WriteFeatureCode_Parameter p = (WriteFeatureCode_Parameter)Parameter;
            bool ok = p.UserCode >= 0 && terminal.WriteFeature((uint)p.UserCode, p.Type, p.SerialNumber, p.Datas);
            return new WriteFeatureCode_Result { Result = ok ? 1 : 0 };
        }
    }

    public class ReadFeatureCode_Parameter : INCommandParameter
    {
        public ReadFeatureCode_Parameter(int userCode, int type, int serialNumber)
        {
            UserCode = userCode;
            Type = type;
            SerialNumber = serialNumber;
        }

        public int UserCode { get; }
        public int Type { get; }
        public int SerialNumber { get; }
    }

    public class ReadFeatureCode_Result : INCommandResult
    {
        /// <summary>The user code asked for (for a record photo, the record's serial number).</summary>
        public int UserCode { get; set; }
        public int FileHandle { get; set; }
        /// <summary>Whether the terminal has the file.</summary>
        public bool Result { get; set; }
        public byte[] FileDatas { get; set; }
    }

    /// <summary>Reads a feature code (type 1: the face photo) of a user.</summary>
    public class ReadFeatureCode : AbstractCommand
    {
        public ReadFeatureCode(INCommandDetail detail, ReadFeatureCode_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            ReadFeatureCode_Parameter p = (ReadFeatureCode_Parameter)Parameter;
            byte[] data = p.UserCode < 0 ? null : terminal.ReadFeature((uint)p.UserCode, p.Type, p.SerialNumber);
            return new ReadFeatureCode_Result { UserCode = p.UserCode, FileHandle = terminal.NextFileHandle(), Result = data != null, FileDatas = data };
        }
    }

    public class ReadFile_Parameter : INCommandParameter
    {
        /// <summary>fileType 3: the photo taken with the record whose serial number is given.</summary>
        public ReadFile_Parameter(int userCode, int fileType, int serialNumber)
        {
            UserCode = userCode;
            FileType = fileType;
            SerialNumber = serialNumber;
        }

        public int UserCode { get; }
        public int FileType { get; }
        public int SerialNumber { get; }
    }

    /// <summary>Reads a file of the terminal (type 3: a record photo); the answer is a ReadFeatureCode_Result.</summary>
    public class ReadFile : AbstractCommand
    {
        public ReadFile(INCommandDetail detail, ReadFile_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            ReadFile_Parameter p = (ReadFile_Parameter)Parameter;
            byte[] data = terminal.ReadFile(p.UserCode, p.FileType);
            return new ReadFeatureCode_Result { UserCode = p.UserCode, FileHandle = terminal.NextFileHandle(), Result = data != null, FileDatas = data };
        }
    }
}

namespace DoNetDrive.Protocol.Fingerprint.Transaction
{
    public class ReadTransactionDatabaseDetail_Result : DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabaseDetail_Result { }

    /// <summary>Reads the write and read pointers of the four record logs.</summary>
    public class ReadTransactionDatabaseDetail : AbstractCommand
    {
        public ReadTransactionDatabaseDetail(INCommandDetail detail) : base(detail, null) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            return new ReadTransactionDatabaseDetail_Result { DatabaseDetail = terminal.ReadDatabaseDetail() };
        }
    }

    public class ReadTransactionDatabase_Parameter : INCommandParameter
    {
        /// <summary>Record type 1 to 4; quantity 0 reads every new record.</summary>
        public ReadTransactionDatabase_Parameter(int databaseType, int quantity)
        {
            DatabaseType = databaseType;
            Quantity = quantity;
        }

        public int DatabaseType { get; }
        public int Quantity { get; }
        public int PacketSize { get; set; }
    }

    /// <summary>Reads the new records (after the read pointer) of one log and moves the read pointer past them.</summary>
    public class ReadTransactionDatabase : AbstractCommand
    {
        public ReadTransactionDatabase(INCommandDetail detail, ReadTransactionDatabase_Parameter parameter) : base(detail, parameter) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            ReadTransactionDatabase_Parameter p = (ReadTransactionDatabase_Parameter)Parameter;
            ReadTransactionDatabase_Result result = new ReadTransactionDatabase_Result();
            result.TransactionList.AddRange(terminal.ReadNewRecords(p.DatabaseType, p.Quantity));
            return result;
        }
    }

    public class ReadTransactionDatabaseByIndex : AbstractCommand
    {
        /// <summary>Makes an empty record of a record type (1 to 4).</summary>
        public static readonly Func<AbstractTransaction>[] NewTransactionTable =
        {
            null,
            () => new CardTransaction(),
            () => new DoorSensorTransaction(),
            () => new SystemTransaction(),
            () => new BodyTemperatureTransaction()
        };
    }
}
