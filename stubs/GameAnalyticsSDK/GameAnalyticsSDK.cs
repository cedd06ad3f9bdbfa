// Stand-in for the GameAnalytics SDK: the game imports its namespace and calls nothing in it.
namespace GameAnalyticsSDK
{
}
