/*
 * Requests the location permissions in X.BZa, optionally after lddfap's disclosure screen, and
 * routes the outcome to a grant or deny action. Ym stores the actions and either launches the
 * request at once or hands off to the disclosure. The disclosure's completion calls
 * OnDisclosureClosed, which launches the same request. Each launch raises the shared
 * LocationPermissionCount that lddfap reads, so after two launches the disclosure is no longer
 * opened directly.
 */
using System;
using System.Collections;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using X = e.X;
using A = e.A;
using padad = e.padad;
using lddfap = e.lddfap;

namespace e {
	[Register("lprfap")]
	internal class lprfap : Java.Lang.Object, IActivityResultCallback {
		internal string cZa { get; set; }

		Activity activity;
		ActivityResultLauncher permissionLauncher;
		AndroidX.Activity.Result.IActivityResultCaller resultCaller;
		Action onGranted, onDenied;
		lddfap disclosure;

		internal lprfap(Activity activity, AndroidX.Activity.Result.IActivityResultCaller caller) {
			this.activity = activity;
			resultCaller = caller;
			permissionLauncher = resultCaller.RegisterForActivityResult(new ActivityResultContracts.RequestMultiplePermissions(), this);
			cZa = WelmeBex.Resources.General.Strings.LocationPermissionRationaleGpsText;
			disclosure = new lddfap(caller, OnDisclosureClosed);
		}

		/// <summary>
		/// Each call replaces the stored actions, so only those from the latest call run on the
		/// next result.
		/// </summary>
		internal void Ym(Action onGranted = null, Action onDenied = null, bool skipDisclosure = false) {
			this.onGranted = onGranted;
			this.onDenied = onDenied;
			if(skipDisclosure) {
				LaunchPermissionRequest();
				return;
			}

			disclosure.YN(activity, cZa);
		}

		void OnDisclosureClosed() {
			try {
				LaunchPermissionRequest();
			} catch(Exception ex) {
				A.BZe.VI(ex);
			}
		}

		void LaunchPermissionRequest() {
			A.BZE.cZA.LocationPermissionCount++;
			permissionLauncher.Launch(X.BZa);
		}

		public void OnActivityResult(Java.Lang.Object result) {
			try {
				var permissions = result as Android.Runtime.JavaDictionary;

				if(permissions != null) {
					// An empty map, as from an interrupted request, counts as not granted.
					var allGranted = permissions.Count > 0;
					foreach(DictionaryEntry pair in permissions) {
						// Every entry must be true. For example, a map with one true and one false
						// value ends in onDenied, and a null result runs neither action.
						allGranted &= (bool)pair.Value;
					}

					if(allGranted) {
						onGranted?.Invoke();
					} else {
						onDenied?.Invoke();
					}
				}
			} catch(Exception ex) {
				A.BZe.__n42dd5ec2e9d65c7d4827d498(ex);
			}
		}

		internal void tn() {
			activity = null;
			var launcher = permissionLauncher;
			permissionLauncher = null;
			launcher?.Unregister();

			var disclosureLauncher = disclosure;
			disclosure = null;
			disclosureLauncher?.tn();

			resultCaller = null;
			onGranted = null;
			onDenied = null;
		}
	}
}
