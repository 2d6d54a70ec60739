namespace Core
{
    public partial class FormattedReading
    {
        private string text;

        /// <summary>
        /// The unit system the reading is shown in; null shows it in its parameter's own unit.
        /// </summary>
        public UnitSystem Units
        {
            get { return unitSystem; }
            set { unitSystem = value; }
        }

        /// <summary>
        /// The value in the unit of the reading's unit system.
        /// </summary>
        public double DisplayValue
        {
            get
            {
                ChannelSettings converter = Converter;
                return converter == null ? NumericValue : converter.FnConvert(NumericValue);
            }
        }

        /// <summary>
        /// The symbol of the unit the value is shown in; empty for a value without a unit.
        /// </summary>
        public string UnitText
        {
            get
            {
                ChannelSettings converter = Converter;
                return converter == null ? string.Empty : converter.DisplayUnit;
            }
        }

        /// <summary>
        /// The text a reading of a state or a choice shows; a reading whose text was never set
        /// shows its value.
        /// </summary>
        internal string alsk
        {
            get { return text ?? DisplayValue.ToString(); }
            set { text = value; }
        }

        /// <summary>
        /// The alternate system shows a group's alternate entry, any other its first entry.
        /// </summary>
        private ChannelSettings Converter
        {
            get
            {
                SensorParameter parameter = reading as SensorParameter;
                if (parameter == null || parameter.Unit == MeasureUnit.None)
                {
                    return null;
                }
                ValueGroup group = UnitCatalog.ForUnit(parameter.Unit);
                return unitSystem == UnitSystem.Alternate ? group.AlternateUnitsConverter : group.UIUnitsConverter;
            }
        }
    }
}
