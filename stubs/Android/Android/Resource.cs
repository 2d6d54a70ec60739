// Stand-in for Android.Resource (Mono.Android): the platform's own ids and list-row layouts.
namespace Android
{
	public static class Resource
	{
		public static class Id
		{
			public const int Content = 16908290, Empty = 16908292, Home = 16908332, List = 16908298, Message = 16908299;
			public const int Text1 = 16908308, Text2 = 16908309, Button1 = 16908313, Button2 = 16908314, Button3 = 16908315, Title = 16908310;
		}

		public static class Layout
		{
			public const int SimpleListItem1 = 17367043, SimpleListItem2 = 17367044, SimpleListItemChecked = 17367045;
			public const int SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049;
			public const int SimpleListItemSingleChoice = 17367055, SimpleListItemMultipleChoice = 17367056, SimpleDropDownItem1Line = 17367050;
		}

		public static class Drawable
		{
			public const int IcDialogAlert = 17301543, IcDialogInfo = 17301659, IcMenuInfoDetails = 17301569;
		}

		public static class Color
		{
			public const int White = 17170443, Black = 17170444, Transparent = 17170445;
		}
	}
}
