namespace Core
{
	public partial class UnitSystem
	{
		/// <summary>
		/// The system whose units are each group's first entry: the units readings arrive in.
		/// </summary>
		public static UnitSystem Primary
		{
			get { return _primary; }
		}

		/// <summary>
		/// The system whose units are each group's alternate entry.
		/// </summary>
		public static UnitSystem Alternate
		{
			get { return _alternate; }
		}

		/// <summary>
		/// Notes whether any unit of this system is described by a group-key placeholder rather
		/// than by its converter.
		/// </summary>
		private void Refresh()
		{
			_usesPlaceholderDescription = _descriptions.ContainsValue( ValueGroup.KeyPrefix ) || _descriptions.ContainsValue( ValueGroup.KeySuffix );
		}
	}
}
