// Stand-in for AndroidX.Fragment.App.FragmentManager and FragmentTransaction (Xamarin.AndroidX.Fragment): adds, replaces and removes fragments in containers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace AndroidX.Fragment.App
{
	public class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> fragments = new List<Fragment>();
		readonly Stack<List<Action>> backStack = new Stack<List<Action>>();
		internal readonly FragmentActivity Host;
		internal FragmentManager(FragmentActivity host) { Host = host; }

		public IList<Fragment> Fragments => fragments.Where(f => !f.IsDetached).ToList();
		public int BackStackEntryCount => backStack.Count;
		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
		public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.ContainerId == id);
		public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
		/// <summary>
		/// Runs nothing and always answers true, while AndroidX runs the commits still waiting and
		/// answers whether there were any.
		/// </summary>
		public bool ExecutePendingTransactions() => true;
		public void PopBackStack() => Android.Host.HostState.Post(() => PopBackStackImmediate());
		public bool PopBackStackImmediate()
		{
			if (backStack.Count == 0) return false;
			foreach (var undo in Enumerable.Reverse(backStack.Pop())) undo();
			return true;
		}

		internal IEnumerable<Fragment> AllFragments() => fragments.ToArray().SelectMany(f => new[] { f }.Concat(f.ChildFragmentManager.AllFragments()));
		internal LState Target => Host?.State ?? LState.Initialized;

		ViewGroup Container(int id) => id == 0 ? null : Host.FindViewById<ViewGroup>(id) ?? Host.ContentView.FindViewById<ViewGroup>(id);

		internal void Add(Fragment f, int containerId, string tag)
		{
			f.Manager = this;
			// A fragment added again (a replaced one the back stack brings back) is created anew.
			if (f.State == LState.Destroyed) f.State = LState.Initialized;
			f.ContainerId = containerId;
			f.Tag = tag ?? f.Tag;
			fragments.Add(f);
			if (Host != null && Target > LState.Initialized) f.MoveTo(Target < f.MaxState ? Target : f.MaxState, Container(containerId));
		}

		internal void Remove(Fragment f)
		{
			if (!fragments.Contains(f)) return;
			f.IsRemoving = true;
			f.MoveTo(LState.Destroyed, null);
			fragments.Remove(f);
			f.IsRemoving = false;
		}

		internal void MoveAll(LState state)
		{
			foreach (var f in fragments.ToArray())
				if (!f.IsDetached) f.MoveTo(state < f.MaxState ? state : f.MaxState, Container(f.ContainerId));
		}

		internal void Push(List<Action> undo) => backStack.Push(undo);
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new List<Action>(), undo = new List<Action>();
		bool addToBackStack;
		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
		public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			ops.Add(() => { manager.Add(fragment, containerViewId, tag); undo.Add(() => manager.Remove(fragment)); });
			return this;
		}
		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			ops.Add(() =>
			{
				foreach (var old in manager.Fragments.Where(f => f.ContainerId == containerViewId).ToArray())
				{
					manager.Remove(old);
					undo.Add(() => manager.Add(old, containerViewId, old.Tag));
				}
				manager.Add(fragment, containerViewId, tag);
				undo.Add(() => manager.Remove(fragment));
			});
			return this;
		}
		public FragmentTransaction Remove(Fragment fragment) { ops.Add(() => manager.Remove(fragment)); return this; }
		public FragmentTransaction Show(Fragment fragment) { ops.Add(() => { fragment.IsHidden = false; if (fragment.View != null) fragment.View.Visibility = ViewStates.Visible; fragment.OnHiddenChanged(false); }); return this; }
		public FragmentTransaction Hide(Fragment fragment) { ops.Add(() => { fragment.IsHidden = true; if (fragment.View != null) fragment.View.Visibility = ViewStates.Gone; fragment.OnHiddenChanged(true); }); return this; }
		public FragmentTransaction Detach(Fragment fragment) { ops.Add(() => { fragment.IsDetached = true; fragment.MoveTo(LState.Destroyed, null); }); return this; }
		public FragmentTransaction Attach(Fragment fragment) { ops.Add(() => { fragment.IsDetached = false; fragment.State = LState.Initialized; manager.MoveAll(manager.Target); }); return this; }
		public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; return this; }
		public FragmentTransaction SetTransition(int transit) => this;
		public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
		public FragmentTransaction SetReorderingAllowed(bool allowed) => this;

		void Execute()
		{
			foreach (var op in ops) op();
			if (addToBackStack) manager.Push(undo);
		}

		/// <summary>
		/// Always returns 0, while AndroidX returns the back stack entry id, or a negative number
		/// when the transaction is not added to the back stack.
		/// </summary>
		public int Commit() { Android.Host.HostState.Post(Execute); return 0; }
		public int CommitAllowingStateLoss() => Commit();
		public void CommitNow() => Execute();
		public void CommitNowAllowingStateLoss() => Execute();
	}
}
