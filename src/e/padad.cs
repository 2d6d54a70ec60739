/*
 * Builds a fullscreen AlertDialog that doesn't cancel on outside touch, whose body is one of two
 * inflated progress layouts, with setters for its message and progress bar. The style value picks
 * the layout. An optional action runs on dismissal, and any exception it throws is passed to
 * A.BZe.
 */
using System;
using A = e.A;
using System.Runtime.CompilerServices;

using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Runtime;

namespace e {
	[Register("padad")]
	internal class padad : Android.App.AlertDialog {
		TextView messageTextView;
		ProgressBar progressBar;

		protected padad(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal padad(Context context) : base(context) { }
		internal padad(Context context, CZa style, Action onDismiss = null) : base(context) {
			var handler = new DismissHandler {
				dismissAction = onDismiss
			};

			var layoutInflater = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			// Only CZa.BZA selects progressDialog; any other value, including BZa, selects
			// progressDialogBar.
			var layoutId = style == CZa.BZA ? WelmeBex.Resources.Resource.Layout.progressDialog : WelmeBex.Resources.Resource.Layout.progressDialogBar;
			var view = layoutInflater.Inflate(layoutId, null);
			progressBar = view.FindViewById<ProgressBar>(WelmeBex.Resources.Resource.Id.progressBar);
			SetView(view);

			this.SetCanceledOnTouchOutside(false);
			this.Window.SetFlags(
				WindowManagerFlags.Fullscreen,
				WindowManagerFlags.Fullscreen);
			messageTextView = view.FindViewById<TextView>(WelmeBex.Resources.Resource.Id.messageTextView);

			if(handler.dismissAction != null) {
				DismissEvent += handler.OnDismiss;
			}
		}

		/// <summary>
		/// SetMessage and SetProgress use views that only the three-argument constructor looks up;
		/// the other constructors leave them unset.
		/// </summary>
		public void SetMessage(string message) {
			messageTextView.Text = message;
		}

		public void SetProgress(int percentage) {
			progressBar.Progress = percentage;
		}

		internal enum CZa {
			BZa,
			BZA
		}

		sealed class DismissHandler {
			public Action dismissAction;

			internal void OnDismiss(object sender, EventArgs e) {
				try {
					dismissAction?.Invoke();
				} catch(Exception ex) {
					A.BZe.__n42dd5ec2e9d65c7d4827d498(ex);
				}
			}
		}

	}
}
