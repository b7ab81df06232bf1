/*
 * Declares the elevator controller's COM interface for early-bound calls. A ComImport interface
 * with no InterfaceType attribute is treated as dual, so its vtable starts after the three
 * IUnknown and four IDispatch slots, and each declared method takes the next slot in order. Each
 * method has a runtime body that forwards the call to the COM object, and the DispIds serve
 * callers that bind through IDispatch. CoElevatorClass repeats every signature and DispId, so a
 * change here has to be mirrored there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// The dual and dispatchable flags mean the interface can be called through the
    /// vtable or through IDispatch. The method order must stay the same as in the type library.
    /// </summary>
    [ComImport, Guid("E066FCC4-13FC-4904-9877-F95754976562"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IElevator
    {
        /// <summary>
        /// This is the first method, so it sits in vtable slot 7 (0-based), after the seven
        /// inherited IUnknown and IDispatch entries.
        /// </summary>
        [DispId(501)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetTime([In] int Year, [In] byte Month, [In] byte day, [In] byte week, [In] byte hour, [In] byte minute, [In] byte second);
        /// <summary>
        /// This is slot 8. Moving any method shifts every later slot, and vtable calls then land on
        /// the wrong native function with the wrong arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(502)]
        bool DelTimeZone();
        /// <summary>
        /// This is slot 9. The sixteen arguments are pushed by position, so their order and widths
        /// (int EndYear, bytes elsewhere) must match the native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(503)]
        bool AddTimeZone([In] byte Index, [In] byte FrmHour, [In] byte FrmMinute, [In] byte FrmSecond, [In] byte ToHour, [In] byte ToMinute, [In] byte ToSecond, [In] byte week, [In] byte Indetify, [In] int EndYear, [In] byte EndMonth, [In] byte EndDay, [In] byte EndHour, [In] byte EndMinute, [In] byte EndSecond, [In] byte Group);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(504)]
        bool DelHoliday();
        /// <summary>
        /// This is slot 11, with int years and byte months and days.
        /// </summary>
        [DispId(505)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddHoliday([In] byte Index, [In] int FrmYear, [In] byte FrmMonth, [In] byte FrmDay, [In] int ToYear, [In] byte ToMonth, [In] byte ToDay);
        /// <summary>
        /// This is slot 12. The three strings are BSTRs, and TZ is a 16-bit unsigned value.
        /// </summary>
        [DispId(506)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddCard([In] int Index, [In] long CardNo, [In, MarshalAs(UnmanagedType.BStr)] string PIN, [In] ushort TZ, [In, MarshalAs(UnmanagedType.BStr)] string SelectLevel, [In] byte Status, [In, MarshalAs(UnmanagedType.BStr)] string CardName, [In] int EndYear, [In] byte EndMonth, [In] byte EndDay, [In] byte EndHour, [In] byte EndMinute, [In] byte EndSecond);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(507)]
        bool IntControl([In] TControlType ControlType, [In] int OEMCode, [In] bool UseFun, [In] bool UseEndDate, [In] bool UseName, [In] byte CardNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(508)]
        bool OpenDoor([In] byte Door);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(509)]
        bool CloseDoor([In] byte Door);
        /// <summary>
        /// This is slot 16. With PreserveSig the int comes back directly, and there is no HRESULT
        /// to check.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(510)]
        int LastError();
        /// <summary>
        /// This is slot 17. Without PreserveSig the native method returns an HRESULT, and a failing
        /// one is thrown as an exception.
        /// </summary>
        [DispId(511)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDelay([In] int Delay);
        [DispId(512)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Active();
        [DispId(513)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ResetSystem();
        [DispId(514)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ClearAllCards();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(515)]
        bool SetControl([In] int OpenTime, [In] int AlarmTime, [In] int Group, [In] int FloorDelay, [In] int AlarmMast, [In, MarshalAs(UnmanagedType.BStr)] string DuressPIN, [In, MarshalAs(UnmanagedType.BStr)] string OutMast, [In] bool Direct);
        /// <summary>
        /// This is slot 22. IP and Domain cross as BSTRs and Port as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(516)]
        bool Open([In, MarshalAs(UnmanagedType.BStr)] string IP, [In, MarshalAs(UnmanagedType.BStr)] string Domain, [In] int Port);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(518)]
        bool Restart();
        [DispId(519)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Close();
        /// <summary>
        /// This is slot 25. DispIds drop to 201 here, which shows they need not follow vtable
        /// order, though the vtable order itself is fixed.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetFire([In] bool AClose, [In] bool ALong);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(202)]
        bool OpenDoorLong([In] byte Door);
        /// <summary>
        /// This is slot 27, with the same HRESULT-to-exception handling as SetDelay.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(203)]
        void SetAES([In] bool useAES, [In, MarshalAs(UnmanagedType.BStr)] string AESKey);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(204)]
        bool DelCard([In] int Index);
        [DispId(205)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OpenAllDoor([In] bool Open);
        [DispId(206)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ResetHID();
        /// <summary>
        /// This is the last method, at slot 31. It takes eleven arguments, including three BSTR
        /// masks and four VARIANT_BOOL flags.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AddHID([In] byte Index, [In] bool Enable, [In] byte BitLen, [In] byte OddParity, [In] byte EvenParity, [In] bool CheckOdd, [In] bool CheckEven, [In, MarshalAs(UnmanagedType.BStr)] string OddMast, [In, MarshalAs(UnmanagedType.BStr)] string EvenMast, [In, MarshalAs(UnmanagedType.BStr)] string CardMast, [In] bool Returnbit);
    }
}
