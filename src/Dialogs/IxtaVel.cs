using System;
using System.Collections.Generic;
using App;
using R = WelmeBex.Resources.General.Strings;

namespace Dialogs
{
	[global::UiComponents.ComponentName("prhfap")]
	internal class PermissionRequester : Java.Lang.Object, AndroidX.Activity.Result.IActivityResultCallback
	{
		private Android.App.Activity activity;
		private AndroidX.Activity.Result.ActivityResultLauncher launcher;
		private AndroidX.Activity.Result.IActivityResultCaller caller;
		private Action onGranted;
		private Action onDenied;
		private SettingsLauncher settingsLauncher;
		private string[] permissions;
		private PermissionKind requestedPermission;

		internal PermissionRequester(Android.App.Activity activity, AndroidX.Activity.Result.IActivityResultCaller caller)
		{
			this.activity = activity;
			this.caller = caller;
			// Registration happens in the constructor because AndroidX requires launchers to be
			// registered before the caller reaches the started state; registering later throws.
			launcher = this.caller.RegisterForActivityResult(new AndroidX.Activity.Result.Contract.ActivityResultContracts.RequestMultiplePermissions(), this);
			// The settings launcher calls back into LaunchAfterDisclosure, so after the disclosure
			// screen returns, the real permission request runs.
			settingsLauncher = new SettingsLauncher(caller, LaunchAfterDisclosure);
		}

		/// <summary>
		/// For Android enforces number of times asking for same permission before going to the app permission page.
		/// </summary>
		private void CountLocationRequest()
		{
			// Only location requests are counted; Bluetooth requests never change the stored
			// count, so they never switch to the settings path.
			if (requestedPermission == PermissionKind.Location)
			{
				AppBootstrap.Preferences2.Settings.LocationPermissionCount++;
			}
		}

		/// <summary>
		/// For Android, determines if app should go to permissions page to allow/deny permission based on the count limit.
		/// </summary>
		private bool ShouldOpenSettings(PermissionKind permissionNeeded)
		{
			// Anything other than location always returns false, so those kinds follow the
			// disclosure path unless forced.
			bool result = false;

			if (permissionNeeded == PermissionKind.Location)
			{
				// After two counted location launches this returns true, and RequestPermission
				// skips the disclosure and launches the request directly.
				result = AppBootstrap.Preferences2.Settings.LocationPermissionCount >= 2;
			}

			return result;
		}

		/// <summary>
		/// This follows recommended approach from Google to, check if permission has been denied or not.
		/// If denied, Give explanation to the user if needed, then request permission.
		/// </summary>
		/// <param name="permissionNeeded">Permission being checked/requested.</param>
		/// <param name="granted">Method to execute if permission is granted.</param>
		/// <param name="denied">Method to execute if permissions is denied.</param>
		/// <param name="explanation">Optional text to provide explaining permssion request if needed.</param>
		/// <param name="forcePermissionRequest">Set to true to bypass the dialog prompt that may explain why permission is required.</param>
		internal void RequestPermission(PermissionKind permissionNeeded, Action granted = null, Action denied = null, string explanation = null, bool forcePermissionRequest = false)
		{
			// The callbacks are overwritten on every call, so only the most recent request's
			// callbacks receive a result; an earlier pending request loses its own.
			this.onGranted = granted;
			this.onDenied = denied;
			// This throws ArgumentException for a kind that is neither Location nor Bluetooth,
			// before any state below is changed.
			this.permissions = GetPermissions(permissionNeeded);

			PermissionDisclosure permissionDisplay = GetDisclosure(permissionNeeded);

			// Must be set before LaunchRequest, because CountLocationRequest reads it to decide
			// whether to increment the counter.
			this.requestedPermission = permissionNeeded;

			// Need a specific permission, have not asked yet, or we want to bypass permission rationale display
			if (forcePermissionRequest
				|| permissionDisplay == null
				|| ShouldOpenSettings(permissionNeeded))
			{
				this.LaunchRequest();
			}
			else
			{
				// A caller-supplied explanation wins; null or empty falls back to the built-in
				// text for the permission kind.
				if (string.IsNullOrEmpty(explanation))
				{
					explanation = GetExplanation(permissionNeeded);
				}

				// Read on device and in app for explanation as to why permission is needed
				this.settingsLauncher.ShowDisclosure(activity, permissionDisplay, explanation);
			}
		}

		/// <summary>
		/// Gets the permissions to request based on what is needed 
		/// </summary>
		/// <param name="permissionNeeded"></param>
		/// <returns></returns>
		private static string[] GetPermissions(PermissionKind permissionNeeded)
		{
			if (permissionNeeded == PermissionKind.Location)
			{
				return PermissionChecker.LocationPermissions;
			}
			else if (permissionNeeded == PermissionKind.Bluetooth)
			{
				return PermissionChecker.BluetoothPermissions;
			}

			// Every kind that reaches the disclosure path must be handled here too, or the request
			// fails with an exception.
			throw new ArgumentException(string.Format(StringTable.PermissionsNotDefinedFormat(), permissionNeeded));
		}

		/// <summary>
		/// Gets the permission display
		/// </summary>
		/// <param name="permissionNeeded"></param>
		/// <returns></returns>
		private static PermissionDisclosure GetDisclosure(PermissionKind permissionNeeded)
		{
			if (permissionNeeded == PermissionKind.Location)
			{
				return new LocationPermissionRequirement();
			}
			else if (permissionNeeded == PermissionKind.Bluetooth)
			{
				return new BluetoothPermissionRequirement();
			}

			// A null disclosure makes RequestPermission launch the system request directly, with
			// no explanation screen.
			return null;
		}

		/// <summary>
		/// Gets the permission message (not the prompt)
		/// </summary>
		/// <param name="permissionNeeded"></param>
		/// <returns></returns>
		private static string GetExplanation(PermissionKind permissionNeeded)
		{
			if (permissionNeeded == PermissionKind.Location)
			{
				return R.LocationPermissionRationaleGpsText;
			}
			else if (permissionNeeded == PermissionKind.Bluetooth)
			{
				return R.BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText;
			}

			// Only reached for kinds without a specific rationale string.
			return StringTable.DefaultPermissionExplanation();
		}

		/// <summary>
		/// Runs as a callback from SettingsLauncher, so exceptions are reported here instead of
		/// escaping into the Android callback.
		/// </summary>
		private void LaunchAfterDisclosure()
		{
			try
			{
				this.LaunchRequest();
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.ReportException(ex);
			}
		}

		private void LaunchRequest()
		{
			// Does nothing when no permissions are set, and then neither callback is ever invoked.
			if (permissions != null && permissions.Length > 0)
			{
				// The count goes up before the launch, so a launch that fails still uses up one of
				// the two attempts.
				this.CountLocationRequest();
				this.launcher.Launch(this.permissions);
			}
		}

		/// <summary>
		/// Receives the map from RequestMultiplePermissions; every permission must be granted for
		/// onGranted to run.
		/// </summary>
		public void OnActivityResult(Java.Lang.Object result)
		{
			try
			{
				Dictionary<string, bool> results = ParseResults(result);

				// If the result can't be parsed, neither callback runs and the request is silently
				// dropped.
				if (results != null)
				{
					// An empty result map counts as not granted, since no permission was reported
					// as granted.
					bool hasAllPermissions = results.Count > 0;
					foreach (KeyValuePair<string, bool> pair in results)
					{
						bool isGranted = pair.Value;

						hasAllPermissions &= isGranted;
					}

					if (hasAllPermissions)
					{
						this.onGranted?.Invoke();
					}
					else
					{
						this.onDenied?.Invoke();
					}
				}
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.ReportException(ex, StringTable.PermissionResultError());
			}
		}

		private static Dictionary<string, bool> ParseResults(Java.Lang.Object result)
		{
			Dictionary<string, bool> results = null;

			// The result can arrive as either a JavaDictionary or a LinkedHashMap depending on
			// binding marshalling, so both shapes are handled.
			Android.Runtime.JavaDictionary dict = result as Android.Runtime.JavaDictionary;
			if (dict != null)
			{
				results = new Dictionary<string, bool>();
				foreach (object obj in dict)
				{
					if (obj is System.Collections.DictionaryEntry)
					{
						System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)obj;

						// Add throws on a duplicate key, and the catch in OnActivityResult then
						// reports it and skips both callbacks.
						results.Add(de.Key.ToString(), (bool)de.Value);
					}
				}
			}
			else
			{
				Java.Util.LinkedHashMap linked = result as Java.Util.LinkedHashMap;

				if (linked != null)
				{
					List<string> keys = new List<string>();
					List<bool> values = new List<bool>();

					foreach (object obj in linked.KeySet())
					{
						keys.Add(obj.ToString());
					}

					foreach (object obj in linked.Values())
					{
						values.Add((bool)obj);
					}

					// Keys and values are read in separate passes, so they are paired by position
					// only when both counts match; otherwise the result is null.
					if (keys.Count == values.Count)
					{
						results = new Dictionary<string, bool>();

						for (int i = 0; i < keys.Count; i++)
						{
							results.Add(keys[i], values[i]);
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Each launcher reference is cleared before Unregister so a second Release call is a no-op
		/// instead of unregistering twice.
		/// </summary>
		internal void Release()
		{
			this.activity = null;
			AndroidX.Activity.Result.ActivityResultLauncher launcher = this.launcher;
			this.launcher = null;
			launcher?.Unregister();
			SettingsLauncher settingsLauncher = this.settingsLauncher;
			this.settingsLauncher = null;
			settingsLauncher?.Release();

			this.caller = null;
			this.onGranted = null;
			this.onDenied = null;
		}
	}

	[global::UiComponents.ComponentName("ddhfap")]
	internal class SettingsLauncher : Java.Lang.Object, AndroidX.Activity.Result.IActivityResultCallback
	{
		private AndroidX.Activity.Result.ActivityResultLauncher launcher;
		private AndroidX.Activity.Result.IActivityResultCaller caller;
		private Action permissionRequest;

		internal SettingsLauncher(AndroidX.Activity.Result.IActivityResultCaller caller, Action permissionRequest = null)
			: base()
		{
			this.caller = caller;
			// Like PermissionRequester, this must be built before the caller starts so
			// registration is allowed.
			this.launcher = this.caller.RegisterForActivityResult(new AndroidX.Activity.Result.Contract.ActivityResultContracts.StartActivityForResult(), this);
			this.permissionRequest = permissionRequest;
		}

		/// <summary>
		/// Shows the disclosure message if it is needed, then opens the disclosure activity
		/// or continues with the permission request.
		/// </summary>
		/// <param name="activity"></param>
		/// <param name="message"></param>
		internal void ShowDisclosure(Android.App.Activity activity, PermissionDisclosure disclosureDisplay, string message)
		{
			// Show if the dialog hasn't been disabled
			if (disclosureDisplay.NeedsDisclosure(activity))
			{
				// The disclosure activity opens only after the user dismisses the message; closing
				// the dialog any other way means it never opens.
				DialogHelper.ShowMessage(activity, message, disclosureDisplay.Message, () =>
				{
					try
					{
						this.LaunchDisclosure(activity, disclosureDisplay);
					}
					catch (Exception ex)
					{
						AppBootstrap.ErrorReporter.LogException(ex);
					}
				});
			}
			else
			{
				LaunchDisclosure(activity, disclosureDisplay);
			}
		}

		private void LaunchDisclosure(Android.App.Activity activity, PermissionDisclosure disclosureDisplay)
		{
			// A disclosure without a target activity skips straight to the permission request with
			// no extra screen.
			var attachedAppDisclosureActivity = disclosureDisplay.TargetActivityType;
			if (attachedAppDisclosureActivity != null)
			{
				// Create an intent to launch the activity
				var intent = new Android.Content.Intent(activity, attachedAppDisclosureActivity);
				this.launcher.Launch(intent);
			}
			else
			{
				permissionRequest?.Invoke();
			}
		}

		/// <summary>
		/// This is the result from the disclosure for the permission. 
		/// This is invoked after they have seen the disclosure and made a decision.
		/// </summary>
		/// <param name="result"></param>
		public void OnActivityResult(Java.Lang.Object result)
		{
			try
			{
				// Runs whatever the disclosure activity returned, so leaving that screen by any
				// means still continues to the permission request.
				permissionRequest?.Invoke();
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.LogException(ex);
			}
		}

		internal void Release()
		{
			AndroidX.Activity.Result.ActivityResultLauncher launcher = this.launcher;
			this.launcher = null;
			launcher?.Unregister();

			this.caller = null;
			this.permissionRequest = null;
		}
	}

	/// <summary>
	/// A permission kind's explanation text, optional disclosure activity and whether the prompt is
	/// shown.
	/// </summary>
	internal abstract class PermissionDisclosure
	{
		// Strings for permissions needed for compliance
		internal abstract string Message { get; }
		// The read only activity that exists to support this object/app disclosure.
		internal abstract Type TargetActivityType { get; }

		// Whether the app disclosure can be shown or not.
		internal abstract bool NeedsDisclosure(Android.App.Activity activity);
	}
}
