// Stand-in for AndroidX.Activity.Result (Xamarin.AndroidX.Activity): launchers and contracts; permission requests answer granted.
using System;
using Android.Content;

namespace AndroidX.Activity.Result
{
	public interface IActivityResultCallback : Android.Runtime.IJavaObject
	{
		void OnActivityResult(Java.Lang.Object result);
	}

	public interface IActivityResultCaller : Android.Runtime.IJavaObject
	{
		ActivityResultLauncher RegisterForActivityResult(Contract.ActivityResultContract contract, IActivityResultCallback callback);
	}

	public class ActivityResult : Java.Lang.Object
	{
		public ActivityResult(int resultCode, Intent data) { ResultCode = resultCode; Data = data; }
		public int ResultCode { get; }
		public Intent Data { get; }
	}

	public class ActivityResultLauncher : Java.Lang.Object
	{
		readonly Func<Android.App.Activity> activity;
		readonly Contract.ActivityResultContract contract;
		readonly IActivityResultCallback callback;
		internal ActivityResultLauncher(Func<Android.App.Activity> activity, Contract.ActivityResultContract contract, IActivityResultCallback callback)
		{
			this.activity = activity; this.contract = contract; this.callback = callback;
		}

		public Contract.ActivityResultContract Contract => contract;
		public void Launch(Java.Lang.Object input) => contract.Launch(activity(), input, result => callback.OnActivityResult(result));
		/// <summary>
		/// Does nothing in this stub, while AndroidX drops the callback from its registry.
		/// </summary>
		public void Unregister() { }
	}
}

namespace AndroidX.Activity.Result.Contract
{
	public abstract class ActivityResultContract : Java.Lang.Object
	{
		internal abstract void Launch(Android.App.Activity activity, Java.Lang.Object input, Action<Java.Lang.Object> done);
	}

	public static class ActivityResultContracts
	{
		public class StartActivityForResult : ActivityResultContract
		{
			internal override void Launch(Android.App.Activity activity, Java.Lang.Object input, Action<Java.Lang.Object> done) =>
				Android.Host.HostState.StartActivity((Intent)input, activity, -1, (r, d) => done(new ActivityResult((int)r, d)));
		}

		public class RequestMultiplePermissions : ActivityResultContract
		{
			internal override void Launch(Android.App.Activity activity, Java.Lang.Object input, Action<Java.Lang.Object> done)
			{
				var result = new Android.Runtime.JavaDictionary();
				foreach (var p in Permissions(input)) result[p] = true;
				Android.Host.HostState.Post(() => done(result));
			}

			static string[] Permissions(Java.Lang.Object input) => input is Java.Lang.Boxed b && b.Value is string[] a ? a : new[] { input?.ToString() };
		}

		public class RequestPermission : ActivityResultContract
		{
			/// <summary>
			/// Always answers granted at once, unlike Android, where the user or the current grant
			/// decides.
			/// </summary>
			internal override void Launch(Android.App.Activity activity, Java.Lang.Object input, Action<Java.Lang.Object> done) =>
				Android.Host.HostState.Post(() => done(new Java.Lang.Boolean(true)));
		}
	}
}
