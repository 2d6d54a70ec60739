#pragma warning disable 1591

namespace WelmeBex.Mobile.Applications {
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
