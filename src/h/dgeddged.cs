/*
 * Launches an activity for its result and passes successful results, with a caller-chosen kind
 * value, to a callback. The constructor registers the launcher once, ABp stores the callback and
 * kind before each launch, and tn unregisters it.
 */
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;

namespace h {
	[Register("dgeddged")]
	internal class dgeddged : Java.Lang.Object, IActivityResultCallback {
		ActivityResultLauncher launcher;
		AndroidX.Activity.Result.IActivityResultCaller resultCaller;
		Action<ActivityResult, D.b> onResult;
		D.b requestKind;

		internal dgeddged(AndroidX.Activity.Result.IActivityResultCaller caller) {
			resultCaller = caller;
			this.launcher = resultCaller.RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
		}

		/// <summary>
		/// Only one callback and kind are held. A later call replaces them, so a result still
		/// pending is reported with the newest kind.
		/// </summary>
		internal void ABp(Intent intent, D.b kind, Action<ActivityResult, D.b> callback) {
			onResult = callback;
			requestKind = kind;
			this.launcher.Launch(intent);
		}

		public void OnActivityResult(Java.Lang.Object result) {
			try {
				var activityResult = result as ActivityResult;
				// Any other result code is dropped without calling back.
				if(activityResult.ResultCode == (int)Android.App.Result.Ok) {
					onResult?.Invoke(activityResult, requestKind);
				}
			} catch(Exception ex) {
				e.A.BZe.__n42dd5ec2e9d65c7d4827d498(ex);
			}
		}

		internal void tn() {
			var previousLauncher = this.launcher;
			this.launcher = null;
			previousLauncher?.Unregister();

			resultCaller = null;
			onResult = null;
		}
	}
}
