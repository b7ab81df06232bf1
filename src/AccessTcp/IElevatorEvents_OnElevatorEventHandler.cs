/*
 * Declares the managed handler type for the OnElevator event, with the same parameters as
 * IElevatorEvents.OnElevator.
 */
using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// Kept out of COM export, and every handler must assign Ack before returning.
    /// </summary>
    [ComVisible(false)]
    public delegate void IElevatorEvents_OnElevatorEventHandler([In] byte EType, [In] byte second, [In] byte minute, [In] byte hour, [In] byte day, [In] byte Month, [In] int Year, [In] long DoorStatus, [In] byte Ver, [In] byte FuntionByte, [In] bool Online, [In] byte CardsofPackage, [In] long CardNo, [In] byte Door, [In] byte Reader, [In] byte EventType, out bool Ack);
}
