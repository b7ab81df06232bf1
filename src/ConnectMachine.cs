// ConnectMachine: the class ChangeShift.cmdShowReport_Click creates (new ConnectMachine()) before it
// changes the shifts. Its only caller uses nothing of it but the parameterless constructor.
public class ConnectMachine
{
    public ConnectMachine()
    {
    }
}
