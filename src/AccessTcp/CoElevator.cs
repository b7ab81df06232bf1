using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// The coclass interface: it carries IElevator's Guid and names CoElevatorClass as its coclass,
    /// so "new CoElevator()" creates the COM object and hands back IElevator and its events.
    /// </summary>
    [ComImport, Guid("E066FCC4-13FC-4904-9877-F95754976562"), CoClass(typeof(CoElevatorClass))]
    public interface CoElevator : IElevator, IElevatorEvents_Event
    {
    }
}
