/*
 * Copies the given channels into its own list, so later changes to the passed array don't affect
 * it. currentIndex starts at zero.
 */
using System.Collections.Generic;
using System.Linq;

namespace Physics
{
    public class ChannelSet
    {
        private readonly List<Channel> channels;
        private int currentIndex;
        public ChannelSet(params Channel[] channels)
        {
            this.channels = channels.ToList();
        }
    }
}
