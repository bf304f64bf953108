/*
 * Bank window holding one statistic tag shared by all its instances.
 */
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    public class UIBank : WindowBase
    {
        public static StatisticTag statisticTag;
    }
}
