/*
 * Runs a location disclosure screen through an AndroidX result launcher, then calls an optional
 * completion action. The constructor registers the launcher on the caller. YN chooses one of three
 * paths: open the screen after the P.XX callback, open it directly, or skip it. OnActivityResult
 * runs the completion whatever the screen returned, and tn unregisters the launcher and drops all
 * references.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using C = WelmeBex.Mobile.Applications.Settings.LocationDisclosureActivity;
using padad = e.padad;
using lprfap = e.lprfap;
using X = e.X;
using A = e.A;

namespace e {
	[Register("lddfap")]
	internal class lddfap : Java.Lang.Object, IActivityResultCallback {
		ActivityResultLauncher launcher;
		AndroidX.Activity.Result.IActivityResultCaller resultCaller;
		Action onCompleted;

		internal lddfap(AndroidX.Activity.Result.IActivityResultCaller caller, Action onCompleted = null) {
			resultCaller = caller;
			launcher = resultCaller.RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
			this.onCompleted = onCompleted;
		}

		internal void YN(Activity activity, string rationale) {

			if(X.YC(activity)) {
				P.XX(activity, rationale, WelmeBex.Resources.General.Strings.LocationPermissionRequiredText, () => {
					try {
						var disclosureIntent = new Intent(activity, typeof(C));
						launcher.Launch(disclosureIntent);
					} catch(Exception ex) {
						A.BZe.__n42dd5ec2e9d65c7d4827d498(ex);
					}
				});

			} else if(A.BZE.cZA.LocationPermissionCount < 2) {
				// Reached when X.YC is false. With a stored count of 0 or 1 the screen opens
				// directly; from 2 on, the completion runs at once instead.
				var intent = new Intent(activity, typeof(C));
				launcher.Launch(intent);

			} else {
				onCompleted?.Invoke();
			}
		}

		public void OnActivityResult(Java.Lang.Object result) {
			try {
				onCompleted?.Invoke();
			} catch(Exception ex) {
				A.BZe.__n42dd5ec2e9d65c7d4827d498(ex);
			}
		}

		internal void tn() {
			var previousLauncher = launcher;
			launcher = null;
			previousLauncher?.Unregister();

			resultCaller = null;
			onCompleted = null;
		}
	}
}
