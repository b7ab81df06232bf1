/*
 * Lets managed code create the elevator controller's COM object with new, which uses the class
 * Guid to instantiate it, and then call it directly. Every method is extern with a
 * runtime-supplied body, so each call is forwarded to the COM object and its arguments are
 * converted as the parameter attributes direct. Most methods return the native result as-is
 * through PreserveSig, while SetDelay and SetAES have their HRESULT checked instead. Events come
 * from the object through the IElevatorEvents source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// No class interface is generated, so callers reach the COM object only through IElevator or
    /// the event interface. FCanCreate marks the coclass as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [ComSourceInterfaces("AccessTcp.IElevatorEvents\0\0")]
    [Guid("97681F06-B5F1-4778-9CFD-87E073825646")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class CoElevatorClass : IElevator, CoElevator, IElevatorEvents_Event
    {
        /// <summary>
        /// DispId 501 matches IElevator.SetTime, so a call bound through IDispatch and one made
        /// through the vtable reach the same native method. Year is a full int, and the other parts
        /// are bytes from 0 to 255.
        /// </summary>
        [DispId(501)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetTime([In] int Year, [In] byte Month, [In] byte day, [In] byte week, [In] byte hour, [In] byte minute, [In] byte second);
        [DispId(502)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelTimeZone();
        /// <summary>
        /// All sixteen arguments are positional. Swapping two byte parameters still compiles, but
        /// each value then lands in the other's native field.
        /// </summary>
        [DispId(503)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddTimeZone([In] byte Index, [In] byte FrmHour, [In] byte FrmMinute, [In] byte FrmSecond, [In] byte ToHour, [In] byte ToMinute, [In] byte ToSecond, [In] byte week, [In] byte Indetify, [In] int EndYear, [In] byte EndMonth, [In] byte EndDay, [In] byte EndHour, [In] byte EndMinute, [In] byte EndSecond, [In] byte Group);
        [DispId(504)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelHoliday();
        /// <summary>
        /// FrmYear and ToYear are ints, but months and days are bytes, so a caller has to narrow
        /// them to 0-255 first.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(505)]
        public virtual extern bool AddHoliday([In] byte Index, [In] int FrmYear, [In] byte FrmMonth, [In] byte FrmDay, [In] int ToYear, [In] byte ToMonth, [In] byte ToDay);
        /// <summary>
        /// CardNo is a 64-bit long and TZ is a ushort (0-65535). PIN, SelectLevel and CardName are
        /// each marshaled as a BSTR, and a null string goes as a null BSTR.
        /// </summary>
        [DispId(506)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddCard([In] int Index, [In] long CardNo, [MarshalAs(UnmanagedType.BStr), In] string PIN, [In] ushort TZ, [In, MarshalAs(UnmanagedType.BStr)] string SelectLevel, [In] byte Status, [In, MarshalAs(UnmanagedType.BStr)] string CardName, [In] int EndYear, [In] byte EndMonth, [In] byte EndDay, [In] byte EndHour, [In] byte EndMinute, [In] byte EndSecond);
        /// <summary>
        /// ControlType crosses as the enum's integer value. The three flags go as VARIANT_BOOLs,
        /// the default bool form for COM calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(507)]
        public virtual extern bool IntControl([In] TControlType ControlType, [In] int OEMCode, [In] bool UseFun, [In] bool UseEndDate, [In] bool UseName, [In] byte CardNum);
        [DispId(508)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenDoor([In] byte Door);
        [DispId(509)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CloseDoor([In] byte Door);
        /// <summary>
        /// PreserveSig makes the native int the return value itself instead of an HRESULT, so a
        /// negative value comes back as a number rather than an exception.
        /// </summary>
        [DispId(510)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int LastError();
        /// <summary>
        /// Without PreserveSig the native method returns an HRESULT that the runtime checks. A
        /// failure code is thrown as an exception, and success yields nothing, hence void.
        /// </summary>
        [DispId(511)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDelay([In] int Delay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(512)]
        public virtual extern bool Active();
        [DispId(513)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ResetSystem();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(514)]
        public virtual extern bool ClearAllCards();
        /// <summary>
        /// DuressPIN and OutMast travel as BSTRs, and Direct goes as a VARIANT_BOOL.
        /// </summary>
        [DispId(515)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetControl([In] int OpenTime, [In] int AlarmTime, [In] int Group, [In] int FloorDelay, [In] int AlarmMast, [MarshalAs(UnmanagedType.BStr), In] string DuressPIN, [MarshalAs(UnmanagedType.BStr), In] string OutMast, [In] bool Direct);
        /// <summary>
        /// IP and Domain are separate BSTRs, and Port is a 32-bit int.
        /// </summary>
        [DispId(516)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Open([MarshalAs(UnmanagedType.BStr), In] string IP, [MarshalAs(UnmanagedType.BStr), In] string Domain, [In] int Port);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(518)]
        public virtual extern bool Restart();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(519)]
        public virtual extern bool Close();
        /// <summary>
        /// DispIds switch to the 201 range here, and each still has to equal the IElevator DispId
        /// of the same name.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetFire([In] bool AClose, [In] bool ALong);
        [DispId(202)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenDoorLong([In] byte Door);
        /// <summary>
        /// Uses the same HRESULT handling as SetDelay, so a failure throws instead of returning
        /// false.
        /// </summary>
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAES([In] bool useAES, [MarshalAs(UnmanagedType.BStr), In] string AESKey);
        /// <summary>
        /// Index is an int, as in AddCard, while AddTimeZone, AddHoliday and AddHID take byte
        /// indexes.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DelCard([In] int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(205)]
        public virtual extern bool OpenAllDoor([In] bool Open);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(206)]
        public virtual extern bool ResetHID();
        /// <summary>
        /// OddMast, EvenMast and CardMast go as BSTRs, and the four bool flags go as VARIANT_BOOLs.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddHID([In] byte Index, [In] bool Enable, [In] byte BitLen, [In] byte OddParity, [In] byte EvenParity, [In] bool CheckOdd, [In] bool CheckEven, [In, MarshalAs(UnmanagedType.BStr)] string OddMast, [In, MarshalAs(UnmanagedType.BStr)] string EvenMast, [In, MarshalAs(UnmanagedType.BStr)] string CardMast, [In] bool Returnbit);
    }
}
