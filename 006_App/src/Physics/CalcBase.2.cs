using ConnectionTypes;
namespace Physics
{
    internal abstract partial class CalcBase
    {
        /// <summary>The fuel the calculation is for.</summary>
        public __n8aabab9ba98811ca008e8883 Kind { get; set; }
    }
}

namespace ConnectionTypes
{
    /// <summary>Fuel kinds a calculator can be set to.</summary>
    public enum __n8aabab9ba98811ca008e8883
    {
        Gasoline
    }
}
