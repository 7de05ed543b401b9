namespace TorriVio.Utility
{
    /// <summary>
    /// Values are spaced by ten, with Off the highest at 30.
    /// </summary>
    public enum LogLevelValues
    {
        Error = 0,
        Debug = 10,
        Info = 20,
        Off = 30
    }
}
