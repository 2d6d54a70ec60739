/*
 * The base constructor sets the Kind of each new calculator to Gasoline.
 */
using System.Collections.Concurrent;
using ConnectionTypes;
namespace Physics
{
    internal abstract partial class CalcBase
    {
        protected CalcBase()
        {
            this.Kind = __n8aabab9ba98811ca008e8883.Gasoline;
        }
    }
}
