// Stand-in for the door/elevator controller (the device that the AccessTcp COM object,
// CoElevatorClass, drives over TCP). It implements the wrapper's IElevator in plain managed code
// and keeps the controller's state (connection, clock, card table, doors, time zones, holidays,
// settings) so that a caller can read it back. Written from the declarations and documentation
// comments of src/AccessTcp; the error codes are this stand-in's own.
// It is a source file, not a project: it is compiled into examples/AccessTcp beside the wrapper.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AccessTcp;

namespace AccessTcpController
{
    public class Card
    {
        public int Index;
        public long CardNo;
        public string PIN;
        public ushort TZ;
        public string SelectLevel;
        public byte Status;
        public string CardName;   // kept only when IntControl set UseName
        public DateTime? End;     // kept only when IntControl set UseEndDate
    }

    public class ElevatorController : IElevator
    {
        // LastError codes
        public const int ErrNone = 0, ErrNotOpen = 1, ErrBadArgument = 2, ErrNotInitialised = 3, ErrNoCard = 4;
        public const int DoorCount = 4;

        int lastError = ErrNone;
        TimeSpan clockOffset = TimeSpan.Zero;
        readonly bool[] doorOpen = new bool[DoorCount + 1];
        readonly bool[] doorHeld = new bool[DoorCount + 1];

        public bool Connected { get; private set; }
        public string Address { get; private set; }
        public int Port { get; private set; }
        public DateTime Clock => DateTime.Now + clockOffset;
        public byte Week { get; private set; }

        public bool Initialised { get; private set; }
        public TControlType ControlType { get; private set; }
        public int OEMCode { get; private set; }
        public bool UseFun { get; private set; }
        public bool UseEndDate { get; private set; }
        public bool UseName { get; private set; }
        public byte CardNum { get; private set; }

        public readonly SortedDictionary<int, Card> Cards = new SortedDictionary<int, Card>();
        public readonly SortedDictionary<byte, byte[]> TimeZones = new SortedDictionary<byte, byte[]>();   // Index -> from h,m,s, to h,m,s, week, Indetify, Group
        public readonly SortedDictionary<byte, DateTime[]> Holidays = new SortedDictionary<byte, DateTime[]>();
        public readonly SortedDictionary<byte, string[]> HidFormats = new SortedDictionary<byte, string[]>();
        public int Delay { get; private set; }
        public bool UseAES { get; private set; }
        public bool FireClose { get; private set; }
        public bool FireLong { get; private set; }
        public int OpenTime { get; private set; }
        public int AlarmTime { get; private set; }
        public string DuressPIN { get; private set; }

        public bool IsDoorOpen(byte door) => door >= 1 && door <= DoorCount && doorOpen[door];
        public bool IsDoorHeldOpen(byte door) => door >= 1 && door <= DoorCount && doorHeld[door];

        bool Fail(int code) { lastError = code; return false; }
        bool ValidDoor(byte door) => door >= 1 && door <= DoorCount;

        /// <summary>
        /// Open only records the address and port and marks the controller connected, without
        /// contacting anything. It fails only when both IP and Domain are empty or the port is
        /// outside 1 to 65535. The COM object instead opens a TCP connection to the controller,
        /// which can fail when the controller cannot be reached.
        /// </summary>
        public bool Open(string IP, string Domain, int Port)
        {
            string address = !string.IsNullOrEmpty(IP) ? IP : Domain;
            if (string.IsNullOrEmpty(address) || Port <= 0 || Port > 65535) return Fail(ErrBadArgument);
            Address = address; this.Port = Port; Connected = true;
            return true;
        }

        public bool Close()
        {
            if (!Connected) return Fail(ErrNotOpen);
            Connected = false;
            return true;
        }

        public bool Active() => Connected || Fail(ErrNotOpen);

        public bool SetTime(int Year, byte Month, byte day, byte week, byte hour, byte minute, byte second)
        {
            if (!Connected) return Fail(ErrNotOpen);
            DateTime t;
            try { t = new DateTime(Year, Month, day, hour, minute, second); }
            catch (ArgumentOutOfRangeException) { return Fail(ErrBadArgument); }
            clockOffset = t - DateTime.Now;
            Week = week;
            return true;
        }

        public bool IntControl(TControlType ControlType, int OEMCode, bool UseFun, bool UseEndDate, bool UseName, byte CardNum)
        {
            if (!Connected) return Fail(ErrNotOpen);
            this.ControlType = ControlType; this.OEMCode = OEMCode; this.UseFun = UseFun;
            this.UseEndDate = UseEndDate; this.UseName = UseName; this.CardNum = CardNum;
            Initialised = true;
            return true;
        }

        // The card record layout comes from IntControl, so AddCard fails until IntControl was called.
        // A card added at an Index already in use replaces the card there.
        public bool AddCard(int Index, long CardNo, string PIN, ushort TZ, string SelectLevel, byte Status, string CardName, int EndYear, byte EndMonth, byte EndDay, byte EndHour, byte EndMinute, byte EndSecond)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (!Initialised) return Fail(ErrNotInitialised);
            if (Index < 0 || CardNo <= 0) return Fail(ErrBadArgument);
            var card = new Card { Index = Index, CardNo = CardNo, PIN = PIN, TZ = TZ, SelectLevel = SelectLevel, Status = Status };
            if (UseName) card.CardName = CardName;
            if (UseEndDate)
            {
                try { card.End = new DateTime(EndYear, EndMonth, EndDay, EndHour, EndMinute, EndSecond); }
                catch (ArgumentOutOfRangeException) { return Fail(ErrBadArgument); }
            }
            Cards[Index] = card;
            return true;
        }

        public bool DelCard(int Index)
        {
            if (!Connected) return Fail(ErrNotOpen);
            return Cards.Remove(Index) || Fail(ErrNoCard);
        }

        public bool ClearAllCards()
        {
            if (!Connected) return Fail(ErrNotOpen);
            Cards.Clear();
            return true;
        }

        public bool OpenDoor(byte Door)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (!ValidDoor(Door)) return Fail(ErrBadArgument);
            doorOpen[Door] = true;
            return true;
        }

        public bool OpenDoorLong(byte Door)
        {
            if (!OpenDoor(Door)) return false;
            doorHeld[Door] = true;
            return true;
        }

        public bool CloseDoor(byte Door)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (!ValidDoor(Door)) return Fail(ErrBadArgument);
            doorOpen[Door] = false; doorHeld[Door] = false;
            return true;
        }

        public bool OpenAllDoor(bool Open)
        {
            if (!Connected) return Fail(ErrNotOpen);
            for (int d = 1; d <= DoorCount; d++) { doorOpen[d] = Open; if (!Open) doorHeld[d] = false; }
            return true;
        }

        public int LastError() => lastError;

        public bool DelTimeZone()
        {
            if (!Connected) return Fail(ErrNotOpen);
            TimeZones.Clear();
            return true;
        }

        public bool AddTimeZone(byte Index, byte FrmHour, byte FrmMinute, byte FrmSecond, byte ToHour, byte ToMinute, byte ToSecond, byte week, byte Indetify, int EndYear, byte EndMonth, byte EndDay, byte EndHour, byte EndMinute, byte EndSecond, byte Group)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (FrmHour > 23 || ToHour > 23 || FrmMinute > 59 || ToMinute > 59 || FrmSecond > 59 || ToSecond > 59) return Fail(ErrBadArgument);
            TimeZones[Index] = new[] { FrmHour, FrmMinute, FrmSecond, ToHour, ToMinute, ToSecond, week, Indetify, Group };
            return true;
        }

        public bool DelHoliday()
        {
            if (!Connected) return Fail(ErrNotOpen);
            Holidays.Clear();
            return true;
        }

        public bool AddHoliday(byte Index, int FrmYear, byte FrmMonth, byte FrmDay, int ToYear, byte ToMonth, byte ToDay)
        {
            if (!Connected) return Fail(ErrNotOpen);
            try { Holidays[Index] = new[] { new DateTime(FrmYear, FrmMonth, FrmDay), new DateTime(ToYear, ToMonth, ToDay) }; }
            catch (ArgumentOutOfRangeException) { return Fail(ErrBadArgument); }
            return true;
        }

        // No PreserveSig on SetDelay and SetAES: their failures are thrown, as a COM object's HRESULT would be.
        public void SetDelay(int Delay)
        {
            if (!Connected) throw new COMException("controller not open", unchecked((int)0x80004005));
            if (Delay < 0) throw new COMException("bad delay", unchecked((int)0x80070057));
            this.Delay = Delay;
        }

        public void SetAES(bool useAES, string AESKey)
        {
            if (!Connected) throw new COMException("controller not open", unchecked((int)0x80004005));
            if (useAES && (AESKey == null || (AESKey.Length != 16 && AESKey.Length != 24 && AESKey.Length != 32)))
                throw new COMException("AES key rejected", unchecked((int)0x80070057));
            UseAES = useAES;
        }

        public bool ResetSystem()
        {
            if (!Connected) return Fail(ErrNotOpen);
            Cards.Clear(); TimeZones.Clear(); Holidays.Clear(); HidFormats.Clear();
            Array.Clear(doorOpen, 0, doorOpen.Length); Array.Clear(doorHeld, 0, doorHeld.Length);
            Initialised = false;
            return true;
        }

        public bool Restart()
        {
            if (!Connected) return Fail(ErrNotOpen);
            Array.Clear(doorOpen, 0, doorOpen.Length); Array.Clear(doorHeld, 0, doorHeld.Length);
            return true;
        }

        public bool SetControl(int OpenTime, int AlarmTime, int Group, int FloorDelay, int AlarmMast, string DuressPIN, string OutMast, bool Direct)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (OpenTime < 0 || AlarmTime < 0) return Fail(ErrBadArgument);
            this.OpenTime = OpenTime; this.AlarmTime = AlarmTime; this.DuressPIN = DuressPIN;
            return true;
        }

        public bool SetFire(bool AClose, bool ALong)
        {
            if (!Connected) return Fail(ErrNotOpen);
            FireClose = AClose; FireLong = ALong;
            return true;
        }

        public bool ResetHID()
        {
            if (!Connected) return Fail(ErrNotOpen);
            HidFormats.Clear();
            return true;
        }

        public bool AddHID(byte Index, bool Enable, byte BitLen, byte OddParity, byte EvenParity, bool CheckOdd, bool CheckEven, string OddMast, string EvenMast, string CardMast, bool Returnbit)
        {
            if (!Connected) return Fail(ErrNotOpen);
            if (BitLen == 0) return Fail(ErrBadArgument);
            if (Enable) HidFormats[Index] = new[] { BitLen.ToString(), OddMast, EvenMast, CardMast };
            else HidFormats.Remove(Index);
            return true;
        }
    }
}
