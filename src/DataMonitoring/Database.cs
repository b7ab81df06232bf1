namespace DataMonitoring
{
    /// <summary>Database as EnrollFromPhoto reaches it, DataMonitoring.Database: the global Database.</summary>
    public class Database : global::Database
    {
    }
}
