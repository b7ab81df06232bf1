using System.Runtime.CompilerServices;

namespace AccessTcp
{
    /// <summary>
    /// The rest of CoElevatorClass: the OnElevator event of IElevatorEvents_Event, whose add and
    /// remove the runtime supplies for the COM object, like the class's other members.
    /// </summary>
    public partial class CoElevatorClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IElevatorEvents_OnElevatorEventHandler OnElevator;
    }
}
