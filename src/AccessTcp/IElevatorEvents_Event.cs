using System.Runtime.InteropServices;

namespace AccessTcp
{
    /// <summary>
    /// The .NET event side of the IElevatorEvents source interface: OnElevator is raised for each
    /// controller event the IElevatorEvents.OnElevator sink method receives.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IElevatorEvents_Event
    {
        event IElevatorEvents_OnElevatorEventHandler OnElevator;
    }
}
