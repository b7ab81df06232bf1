namespace AccessTcp
{
    /// <summary>
    /// The kind of controller that IElevator.IntControl sets up: a door controller or an elevator
    /// (floor) controller. Written from IntControl's ControlType parameter; the interop
    /// wrapper does not name the members.
    /// </summary>
    public enum TControlType
    {
        Door = 0,
        Elevator = 1
    }
}
