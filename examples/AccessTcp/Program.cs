// Example for the AccessTcp wrapper: drives a door/elevator controller through IElevator.
// The controller is the stand-in of stubs/AccessTcpController; the COM object CoElevatorClass is
// tried first and reported when this machine cannot create it.
using System;
using System.Runtime.CompilerServices;
using AccessTcp;
using AccessTcpController;

static class Program
{
    static int Main()
    {
        // TryCom's result is only printed, and the rest of Main uses ElevatorController whatever
        // it returns.
        Console.WriteLine("CoElevatorClass: " + TryCom());

        var controller = new ElevatorController();
        // The same object is held twice: calls go through IElevator, while the concrete controller
        // shows the state to print after each call, such as Connected, Cards, Clock and door
        // state.
        IElevator elevator = controller;

        Console.WriteLine($"Open: {elevator.Open("127.0.0.1", "", 5000)} connected={controller.Connected} at={controller.Address}:{controller.Port}");
        Console.WriteLine($"SetTime: {elevator.SetTime(2024, 5, 6, 1, 8, 30, 0)} clock={controller.Clock:yyyy-MM-dd HH:mm} week={controller.Week}");
        // Called before IntControl, so the printed result and LastError show what the controller
        // does with a card while no control type is set.
        Console.WriteLine($"AddCard before IntControl: {elevator.AddCard(1, 10012345, "1234", 1, "1", 0, "Alice", 2030, 12, 31, 23, 59, 59)} LastError={elevator.LastError()}");
        Console.WriteLine($"IntControl: {elevator.IntControl(TControlType.Door, 0, false, true, true, 4)} type={controller.ControlType}");
        Console.WriteLine($"AddCard: {elevator.AddCard(1, 10012345, "1234", 1, "1", 0, "Alice", 2030, 12, 31, 23, 59, 59)} cards={controller.Cards.Count}");
        var card = controller.Cards[1];
        Console.WriteLine($"card 1: no={card.CardNo} name={card.CardName} pin={card.PIN} until={card.End:yyyy-MM-dd HH:mm:ss}");
        Console.WriteLine($"OpenDoor 1: {elevator.OpenDoor(1)} door1={(controller.IsDoorOpen(1) ? "open" : "closed")}");
        Console.WriteLine($"CloseDoor 1: {elevator.CloseDoor(1)} door1={(controller.IsDoorOpen(1) ? "open" : "closed")}");
        // Card 7 was never added, so this result and LastError show the answer for an unknown
        // card.
        Console.WriteLine($"DelCard 7: {elevator.DelCard(7)} LastError={elevator.LastError()}");
        Console.WriteLine($"DelCard 1: {elevator.DelCard(1)} cards={controller.Cards.Count}");
        Console.WriteLine($"Close: {elevator.Close()} connected={controller.Connected}");
        // Runs after Close to print what a door command returns once the connection is shut.
        Console.WriteLine($"OpenDoor after Close: {elevator.OpenDoor(1)} LastError={elevator.LastError()}");
        return 0;
    }

    // Creating the COM object needs the controller's registered COM server (Windows).
    [MethodImpl(MethodImplOptions.NoInlining)]
    static string TryCom()
    {
        try
        {
            // The CoClass attribute on CoElevator makes this create CoElevatorClass.
            IElevator com = new CoElevator();
            return "created";
        }
        catch (Exception e)
        {
            // Any exception becomes text rather than propagating, so Main goes on with the
            // controller.
            return "not available (" + e.GetType().Name + ": " + e.Message + ")";
        }
    }
}
