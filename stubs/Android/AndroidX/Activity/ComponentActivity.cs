// Stand-in for AndroidX.Activity.ComponentActivity (Xamarin.AndroidX.Activity): menu providers, activity-result launchers, lifecycle owner.
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.Core.View;
using AndroidX.Lifecycle;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace AndroidX.Activity
{
	public class ComponentActivity : Android.App.Activity, ILifecycleOwner, Result.IActivityResultCaller
	{
		readonly List<(IMenuProvider provider, ILifecycleOwner owner, LState state)> providers = new List<(IMenuProvider, ILifecycleOwner, LState)>();

		public ComponentActivity() { }
		protected ComponentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Lifecycle.Lifecycle Lifecycle => new Lifecycle.Lifecycle(() => State);
		public OnBackPressedDispatcher OnBackPressedDispatcher { get; } = new OnBackPressedDispatcher();

		public void AddMenuProvider(IMenuProvider provider) => AddMenuProvider(provider, this, LState.Created);
		public void AddMenuProvider(IMenuProvider provider, ILifecycleOwner owner) => AddMenuProvider(provider, owner, LState.Created);
		public void AddMenuProvider(IMenuProvider provider, ILifecycleOwner owner, LState state) { providers.Add((provider, owner, state)); InvalidateOptionsMenu(); }
		public void RemoveMenuProvider(IMenuProvider provider) { providers.RemoveAll(p => p.provider == provider); InvalidateOptionsMenu(); }

		IEnumerable<IMenuProvider> Active()
		{
			providers.RemoveAll(p => p.owner.Lifecycle.CurrentState == LState.Destroyed);
			foreach (var p in providers.ToArray())
				if (p.owner.Lifecycle.CurrentState >= p.state) yield return p.provider;
		}

		public Result.ActivityResultLauncher RegisterForActivityResult(Result.Contract.ActivityResultContract contract, Result.IActivityResultCallback callback) =>
			new Result.ActivityResultLauncher(() => this, contract, callback);

		internal override void CreateMenu(Menu menu)
		{
			base.CreateMenu(menu);
			foreach (var p in Active()) p.OnCreateMenu(menu, MenuInflater);
		}

		internal override void PrepareMenu(Menu menu)
		{
			base.PrepareMenu(menu);
			foreach (var p in Active()) p.OnPrepareMenu(menu);
		}

		internal override bool SelectMenuItem(IMenuItem item)
		{
			if (base.SelectMenuItem(item)) return true;
			foreach (var p in Active()) if (p.OnMenuItemSelected(item)) return true;
			return false;
		}

		internal override bool HandleBack()
		{
			if (OnBackPressedDispatcher.Handle()) return true;
			return base.HandleBack();
		}
	}

	public class OnBackPressedDispatcher : Java.Lang.Object
	{
		readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback>();
		public void AddCallback(OnBackPressedCallback callback) => callbacks.Add(callback);
		/// <summary>
		/// The owner is ignored here. In AndroidX the callback counts only while the owner is
		/// started, and it is removed when the owner is destroyed.
		/// </summary>
		public void AddCallback(ILifecycleOwner owner, OnBackPressedCallback callback) => callbacks.Add(callback);
		internal bool Handle()
		{
			for (int i = callbacks.Count - 1; i >= 0; i--)
				if (callbacks[i].Enabled) { callbacks[i].HandleOnBackPressed(); return true; }
			return false;
		}
	}

	public abstract class OnBackPressedCallback : Java.Lang.Object
	{
		protected OnBackPressedCallback(bool enabled) { Enabled = enabled; }
		public bool Enabled { get; set; }
		public abstract void HandleOnBackPressed();
	}
}
