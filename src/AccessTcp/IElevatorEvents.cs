using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// InterfaceIsIDispatch makes this a pure IDispatch event sink. Events arrive by DispId alone, so
    /// 204 here does not clash with DelCard.
    /// </summary>
    [ComImport, Guid("87D74A79-E551-4EAE-9AE8-4444C01D4DBB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IElevatorEvents
    {
        /// <summary>
        /// Ack is an out parameter, so every handler must assign it before returning. Its value is
        /// passed back to the controller for this event.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnElevator([In] byte EType, [In] byte second, [In] byte minute, [In] byte hour, [In] byte day, [In] byte Month, [In] int Year, [In] long DoorStatus, [In] byte Ver, [In] byte FuntionByte, [In] bool Online, [In] byte CardsofPackage, [In] long CardNo, [In] byte Door, [In] byte Reader, [In] byte EventType, out bool Ack);
    }
}
