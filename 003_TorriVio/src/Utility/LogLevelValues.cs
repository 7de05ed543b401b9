/*
 * Levels spaced by ten, from Debug at 0 through Info and Error to Off at 30.
 */
namespace TorriVio.Utility
{
    public enum LogLevelValues
    {
        Error = 20,
        Debug = 0,
        Info = 10,
        Off = 30
    }
}
