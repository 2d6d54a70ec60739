// Part of the Android stand-in: reads the top activity, its dialogs and menus as lines of text, and keeps what each line lets a person tap.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	sealed class Screen
	{
		readonly StringBuilder text = new StringBuilder();
		public readonly List<(string label, Action action)> Targets = new List<(string, Action)>();
		public readonly Dictionary<string, View> Named = new Dictionary<string, View>(StringComparer.OrdinalIgnoreCase);
		int depth;

		public override string ToString() => text.ToString();

		void Line(string s)
		{
			if (string.IsNullOrWhiteSpace(s)) return;
			text.Append(new string(' ', depth * 2)).Append(s.Replace("\n", " / ")).Append('\n');
		}

		void Target(string label, Action action)
		{
			if (!string.IsNullOrWhiteSpace(label)) Targets.Add((label.Trim(), action));
		}

		public static Screen Read()
		{
			var s = new Screen();
			var top = HostState.Top;
			if (top == null) { s.Line("(the app has no activity open)"); return s.Finish(); }
			var overlay = HostState.Overlays.LastOrDefault(o => !(o is Dialog d) || HostState.OwnerOf(d) == top || HostState.OwnerOf(d) == null);
			s.Bar(top, overlay == null);
			s.View(top.ContentView, overlay == null);
			foreach (var o in HostState.Overlays.Where(o => !(o is Dialog d) || HostState.OwnerOf(d) == top || HostState.OwnerOf(d) == null))
				s.Overlay(o, o == overlay && !top.MenuOpen);
			if (top.MenuOpen && top.OptionsMenu != null)
			{
				s.Line("+-- menu --");
				s.Menu(top.OptionsMenu, item => { top.MenuOpen = false; Menus.Select(top, item); }, true);
			}
			return s.Finish();
		}

		Screen Finish()
		{
			foreach (var n in HostState.Notifications) Line("[notification] " + n);
			lock (HostState.Messages)
			{
				foreach (var m in HostState.Messages) Line(m);
				HostState.Messages.Clear();
			}
			return this;
		}

		void Bar(Activity top, bool active)
		{
			var title = top.ActionBar.Title ?? top.Title;
			var actions = top.OptionsMenu?.Items.Where(i => i.IsVisible && (i.ShowAs & (ShowAsAction.Always | ShowAsAction.IfRoom)) != 0).ToList() ?? new List<MenuItem>();
			Line("== " + title + " ==" + string.Concat(actions.Select(a => "  [" + a.TitleFormatted + "]")));
			if (active)
				foreach (var a in actions)
				{
					var item = a;
					Target(a.TitleFormatted, () => Menus.Select(top, item));
				}
		}

		void Overlay(object o, bool active)
		{
			switch (o)
			{
				case Dialog d:
					Line("+-- dialog" + (d.DialogTitle != null ? ": " + d.DialogTitle : "") + " --");
					depth++;
					if (d.Content != null) View(d.Content, active);
					depth--;
					break;
				case PopupMenu p:
					Line("+-- popup --");
					Menu((Menu)p.Menu, p.Choose, active);
					break;
				case ContextMenuOverlay c:
					Line("+-- " + (c.Menu.HeaderTitle ?? "menu") + " --");
					Menu(c.Menu, item =>
					{
						HostState.Overlays.Remove(c);
						((MenuItem)item).MenuInfo = c.Info;
						if (!c.Activity.OnContextItemSelected(item)) Menus.ContextToFragments(c.Activity, item);
					}, active);
					break;
			}
		}

		void Menu(Menu menu, Action<IMenuItem> choose, bool active)
		{
			depth++;
			foreach (var item in menu.Items.Where(i => i.IsVisible))
			{
				var i = item;
				Line((item.IsCheckable ? (item.IsChecked ? "[x] " : "[ ] ") : "- ") + item.TitleFormatted + (item.IsEnabled ? "" : " (disabled)"));
				if (!active || !item.IsEnabled) continue;
				if (item.HasSubMenu) Target(item.TitleFormatted, () => HostState.Overlays.Add(new ContextMenuOverlay(HostState.Top, (Menu)item.SubMenu, null)));
				else Target(item.TitleFormatted, () => choose(i));
			}
			depth--;
		}

		void Name(View v)
		{
			var name = v.Id != -1 ? ResourceTable.IdName(v.Id) : null;
			if (name != null) Named.TryAdd(name, v);
		}

		string IdLabel(View v) => v.Id != -1 && ResourceTable.IdName(v.Id) is string n ? "@" + n : null;

		public void View(View v, bool active)
		{
			if (v == null || v.Visibility != ViewStates.Visible) return;
			try { Show(v, active); }
			catch (Exception e) { Line($"[error] {e.GetType().Name}: {e.Message} (while showing {v.GetType().Name})"); }
		}

		void Show(View v, bool active)
		{
			if (active) Name(v);
			var type = v.GetType();
			bool custom = type.Assembly != typeof(View).Assembly;
			if (custom && Overrides(type, "OnDraw"))
			{
				EnsureSize(v);
				var canvas = new Canvas { Width = v.Width, Height = v.Height };
				v.Draw(canvas);
				if (canvas.Texts.Count > 0) Line(string.Join(" ", canvas.Texts.Where(t => !string.IsNullOrWhiteSpace(t))));
			}
			switch (v)
			{
				case EditText e:
					Line($"[{IdLabel(e) ?? "edit"}: {(e.Text.Length > 0 ? e.Text : "_" + e.Hint + "_")}]");
					if (active) Target(e.Text.Length > 0 ? e.Text : e.Hint, () => e.PerformClick());
					break;
				case CompoundButton c:
					Line((c.Checked ? "[x] " : "[ ] ") + c.Text + (c.Enabled ? "" : " (disabled)"));
					if (active && c.Enabled) Target(c.Text, () => c.PerformClick());
					break;
				case CheckedTextView ct:
					Line((ct.Checked ? "(x) " : "( ) ") + ct.Text);
					break;
				case Button b:
					Line("[ " + (b.Text.Length > 0 ? b.Text : IdLabel(b)) + " ]" + (b.Enabled ? "" : " (disabled)"));
					if (active && b.Enabled) Target(b.Text.Length > 0 ? b.Text : IdLabel(b), () => b.PerformClick());
					break;
				case TextView t:
					Line(t.Text);
					if (active && (t.Clickable || t.HasOnClickListeners)) Target(t.Text, () => t.PerformClick());
					break;
				case ImageButton ib:
					Line("[" + (IdLabel(ib) ?? "image") + (ib.ImageName != null ? " " + ib.ImageName : "") + "]");
					if (active) Target(IdLabel(ib), () => ib.PerformClick());
					break;
				case ImageView iv:
					if (iv.HasOnClickListeners) { Line("[" + (IdLabel(iv) ?? "image") + "]"); if (active) Target(IdLabel(iv), () => iv.PerformClick()); }
					break;
				case Android.Gms.Maps.MapView map:
					Line(map.Map.ToString());
					break;
				case SeekBar sb:
					Line($"<{IdLabel(sb) ?? "slider"} {sb.Progress}/{sb.Max}>");
					break;
				case ProgressBar pb:
					Line(pb.Indeterminate ? "(working…)" : $"(progress {pb.Progress}/{pb.Max})");
					break;
				case Spinner sp:
					Spinner(sp, active);
					break;
				case AbsListView lv:
					List(lv, active);
					break;
				case ViewGroup g:
					if (Special(g, active)) break;
					foreach (var c in g.Children.ToArray()) View(c, active);
					break;
			}
			if (active && v.HasLongClick) Target("long " + (Screen.TextOf(v) ?? IdLabel(v)), () => v.PerformLongClick());
		}

		bool Special(ViewGroup g, bool active)
		{
			if (g is AndroidX.ViewPager2.Widget.ViewPager2 pager)
			{
				View(pager.CurrentPageView, active);
				return true;
			}
			if (g is AndroidX.Preference.PreferenceListView prefs)
			{
				if (prefs.Fragment.PreferenceScreen != null) Preferences(prefs.Fragment, prefs.Fragment.PreferenceScreen, active);
				return true;
			}
			if (g is Google.Android.Material.Tabs.TabLayout tabs)
			{
				var line = new StringBuilder("Tabs:");
				for (int i = 0; i < tabs.TabCount; i++)
				{
					var tab = tabs.GetTabAt(i);
					// A tab without text (a page indicator) shows as its number.
					string label = string.IsNullOrEmpty(tab.Text) ? (i + 1).ToString() : tab.Text;
					line.Append(tab.IsSelected ? "  [" + label + "]" : "  " + label);
					if (active) Target(label, () => tab.Select());
				}
				Line(line.ToString());
				return true;
			}
			return false;
		}

		void Preferences(AndroidX.Preference.PreferenceFragmentCompat fragment, AndroidX.Preference.PreferenceGroup group, bool active)
		{
			foreach (var p in group.Children.ToArray())
			{
				if (!p.Visible) continue;
				if (p is AndroidX.Preference.PreferenceGroup sub)
				{
					Line("-- " + p.Title + " --");
					Preferences(fragment, sub, active);
					continue;
				}
				var dependency = p.Dependency != null ? fragment.FindPreference(p.Dependency) as AndroidX.Preference.TwoStatePreference : null;
				bool enabled = p.Enabled && (dependency == null || dependency.Checked);
				Line(p.Line + (enabled ? "" : " (disabled)"));
				if (active && enabled && p.Title != null) { var pref = p; Target(p.Title, () => fragment.Clicked(pref)); }
			}
		}

		void Spinner(Spinner sp, bool active)
		{
			var pos = sp.SelectedItemPosition;
			string shown = pos >= 0 && pos < sp.Count ? TextOf(Row(sp, pos, false)) : "";
			Line($"<{shown} v>");
			if (!active) return;
			Target(IdLabel(sp), () => OpenDropDown(sp));
			Target(shown, () => OpenDropDown(sp));
		}

		static void OpenDropDown(Spinner sp)
		{
			var items = Enumerable.Range(0, sp.Count).Select(i => TextOf(sp.Adapter.GetDropDownView(i, null, sp)) ?? "").ToArray();
			new AlertDialog.Builder(sp.Context).SetSingleChoiceItems(items, sp.SelectedItemPosition, (s, e) =>
			{
				sp.SetSelection(e.Which);
				((Dialog)s).Dismiss();
			}).Show();
		}

		static View Row(AdapterView list, int position, bool cache)
		{
			list.Rows.TryGetValue(position, out var old);
			var view = list.RawAdapter.GetView(position, old, list);
			if (view != null) list.Rows[position] = view;
			return view;
		}

		void List(AbsListView lv, bool active)
		{
			if (lv is ListView l) foreach (var h in l.Headers) View(h, active);
			int count = lv.Count;
			if (count == 0 && lv.EmptyView != null) { }
			for (int i = 0; i < count; i++)
			{
				var row = Row(lv, i, true);
				if (row == null) continue;
				int position = i;
				if (row is ICheckable checkable && lv.ChoiceMode != ChoiceMode.None) checkable.Checked = lv.IsItemChecked(i);
				var sub = new Screen();
				sub.View(row, active);
				var rowText = sub.text.ToString().Trim().Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
				var mark = lv.ChoiceMode != ChoiceMode.None && !(row is ICheckable) ? (lv.IsItemChecked(i) ? "(x) " : "( ) ") : "";
				Line("• " + mark + string.Join(" | ", rowText));
				if (!active) continue;
				foreach (var kv in sub.Named) Named.TryAdd(kv.Key, kv.Value);
				Targets.AddRange(sub.Targets);
				bool enabled = !(lv.Adapter is IListAdapter la) || la.IsEnabled(i);
				if (enabled)
				{
					// A row that handles its own clicks takes the tap, as on Android; otherwise the list does.
					Action click = row.HasOnClickListeners ? () => row.PerformClick() : () => lv.PerformItemClick(row, position, lv.Adapter.GetItemId(position));
					foreach (var t in rowText) Target(t, click);
					Target(string.Join(" | ", rowText), click);
					if (lv.HasItemLongClick) Target("long " + rowText.FirstOrDefault(), () => lv.PerformItemLongClick(row, position, lv.Adapter.GetItemId(position)));
				}
			}
			if (lv is ListView f) foreach (var h in f.Footers) View(h, active);
		}

		static void EnsureSize(View v)
		{
			if (v.Width > 0 && v.Height > 0) return;
			int w = Android.Views.View.MeasureSpec.MakeMeasureSpec(Display.Width, MeasureSpecMode.Exactly);
			int h = Android.Views.View.MeasureSpec.MakeMeasureSpec(Display.Width, MeasureSpecMode.AtMost);
			v.Measure(w, h);
			int mw = v.MeasuredWidth > 0 ? v.MeasuredWidth : Display.Width, mh = v.MeasuredHeight > 0 ? v.MeasuredHeight : Display.Width;
			v.Layout(0, 0, mw, mh);
		}

		static bool Overrides(Type type, string method)
		{
			var m = type.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			return m != null && m.DeclaringType.Assembly != typeof(View).Assembly;
		}

		// The text a view shows, on one line.
		public static string TextOf(View v)
		{
			if (v == null) return null;
			var s = new Screen();
			s.View(v, false);
			var lines = s.text.ToString().Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0);
			return string.Join(" | ", lines);
		}
	}
}
