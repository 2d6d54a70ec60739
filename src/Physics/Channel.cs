/*
 * Binds a value and its maximum to outside storage through four caller-supplied delegates, a
 * getter and a setter for each. The channel holds only these delegates and keeps no numbers of its
 * own.
 */
using System;

namespace Physics
{
    public class Channel
    {
        private readonly Func<double> getValue;
        private readonly Action<double> setValue;
        private readonly Func<double> getMaximum;
        private readonly Action<double> setMaximum;

        public Channel(Func<double> getValue, Action<double> setValue, Func<double> getMaximum, Action<double> setMaximum)
        {
            this.getValue = getValue;
            this.setValue = setValue;
            this.getMaximum = getMaximum;
            this.setMaximum = setMaximum;
        }
    }
}
