/*
 * Identifies analytics services, with explicit values zero through three.
 */
namespace BraveVan
{
    public enum AnalysisChannel
    {
        Analysis_Valdedor = 0,
        Analysis_Umeng = 1,
        Analysis_JiuYou = 2,
        Analysis_TalkingData = 3,
    }
}
