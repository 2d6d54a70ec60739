// Part of the Android stand-in: starts an app as Android would and lets a person or a test use it by text commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	public sealed class AppDriver : IDisposable
	{
		readonly CancellationTokenSource stop = new CancellationTokenSource();
		Thread ui;

		public string DataDir { get; private set; }

		// Points HOME and the XDG folders into the data folder, so the app's own Environment.GetFolderPath calls stay inside it.
		public static void UseDataFolder(string dataDir)
		{
			Directory.CreateDirectory(dataDir);
			var home = Path.Combine(dataDir, "home");
			foreach (var (name, path) in new[] { ("HOME", home), ("XDG_DATA_HOME", Path.Combine(home, ".local", "share")), ("XDG_CONFIG_HOME", Path.Combine(home, ".config")), ("XDG_CACHE_HOME", Path.Combine(home, ".cache")) })
			{
				Directory.CreateDirectory(path);
				System.Environment.SetEnvironmentVariable(name, path);
			}
			Directory.CreateDirectory(Path.Combine(home, "Documents"));
		}

		public static AppDriver Start(Assembly app, string dataDir)
		{
			var driver = new AppDriver();
			driver.Launch(app, dataDir ?? Path.Combine(Path.GetTempPath(), "app-data-" + Guid.NewGuid().ToString("N")));
			return driver;
		}

		void Launch(Assembly app, string dataDir)
		{
			DataDir = Path.GetFullPath(dataDir);
			UseDataFolder(DataDir);
			HostState.AppAssembly = app;
			HostState.DataDir = DataDir;
			HostState.PackageName = app.GetName().Name.ToLowerInvariant();
			HostState.Activities.Clear();
			HostState.Overlays.Clear();
			Android.Content.SharedPreferences.Forget();
			ResourceTable.Load(app);
			Looper.MainLooper.Clear();
			Looper.UnhandledError += Crash;
			var ready = new ManualResetEventSlim();
			ui = new Thread(() => { ready.Set(); Looper.MainLooper.Loop(stop.Token); }) { IsBackground = true, Name = "main" };
			ui.Start();
			ready.Wait();
			Run(() =>
			{
				var appType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t));
				// Xamarin creates the application through its (IntPtr, JniHandleOwnership) constructor.
				var javaCtor = appType?.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
				var application = appType == null ? new Application()
					: javaCtor != null ? (Application)javaCtor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
					: (Application)Activator.CreateInstance(appType, true);
				Application.Instance = application;
				application.OnCreate();
				var main = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
					?? throw new InvalidOperationException("The app has no activity marked MainLauncher = true");
				HostState.StartActivity(new Intent(application, main) { Action = Intent.ActionMain }, null, -1);
			});
			Settle();
		}

		static void Report(Exception e) => HostState.Message("[error] " + e.GetType().Name + ": " + e.Message + " " + (System.Environment.GetEnvironmentVariable("HOST_STACK") == null ? e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() : e.ToString()));

		// An exception nothing caught on the UI thread ends the app, as on Android: no activity or dialog stays open.
		static void Crash(Exception e)
		{
			Report(e);
			HostState.Message("[host] the app stopped");
			HostState.Activities.Clear();
			HostState.Overlays.Clear();
		}

		// Runs work on the UI thread and waits for it.
		/// <summary>Runs work on the UI thread and returns its result.</summary>
		public T Run<T>(Func<T> work)
		{
			if (Looper.MainLooper.IsCurrentThread) return work();
			T result = default;
			Exception error = null;
			using var done = new ManualResetEventSlim();
			Looper.MainLooper.Enqueue(() => { try { result = work(); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0);
			done.Wait();
			if (error != null) Report(error);
			return result;
		}

		/// <summary>Runs work on the UI thread and waits for it.</summary>
		public void Run(Action work) => Run(() => { work(); return 0; });

		// Lets queued UI work run (what a tap or start posted) before the screen is read.
		void Settle()
		{
			for (int i = 0; i < 5; i++) Run(() => 0);
			Thread.Sleep(50);
			for (int i = 0; i < 5; i++) Run(() => 0);
		}

		public string Screen() => Run(() => Host.Screen.Read().ToString());

		public string Tap(string target)
		{
			Run(() =>
			{
				var screen = Host.Screen.Read();
				var action = Find(screen, target);
				if (action == null) HostState.Message("[host] nothing to tap: " + target);
				else action();
			});
			Settle();
			return Screen();
		}

		static Action Find(Screen screen, string target)
		{
			target = target.Trim();
			if (target.StartsWith("@") && screen.Named.TryGetValue(target.Substring(1), out var view))
				return view is Spinner || view is ImageButton || !(view is TextView) ? screen.Targets.FirstOrDefault(t => t.label == target).action ?? (() => view.PerformClick()) : () => view.PerformClick();
			var exact = screen.Targets.FirstOrDefault(t => string.Equals(t.label, target, StringComparison.OrdinalIgnoreCase));
			if (exact.action != null) return exact.action;
			return screen.Targets.FirstOrDefault(t => t.label.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0).action;
		}

		public string Type(string idName, string text)
		{
			Run(() =>
			{
				var screen = Host.Screen.Read();
				if (screen.Named.TryGetValue(idName.TrimStart('@'), out var view) && view is TextView t)
				{
					t.Text = text;
					t.RaiseEditorAction();
				}
				else if (screen.Named.TryGetValue(idName.TrimStart('@'), out var v) && v is SeekBar sb && int.TryParse(text, out var p)) sb.UserSet(p);
				else HostState.Message("[host] no text field " + idName);
			});
			Settle();
			return Screen();
		}

		public string Menu(string title = null)
		{
			Run(() =>
			{
				var top = HostState.Top;
				if (top == null) return;
				Menus.Open(top);
				if (string.IsNullOrEmpty(title)) return;
				top.MenuOpen = false;
				var item = top.OptionsMenu.Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted, title, StringComparison.OrdinalIgnoreCase))
					?? top.OptionsMenu.Items.FirstOrDefault(i => i.IsVisible && i.TitleFormatted?.IndexOf(title, StringComparison.OrdinalIgnoreCase) >= 0);
				if (item == null) HostState.Message("[host] no menu item " + title);
				else if (!item.IsEnabled) HostState.Message("[host] menu item disabled: " + title);
				else Menus.Select(top, item);
			});
			Settle();
			return Screen();
		}

		public string Tab(string title) => Tap(title);

		public string Back()
		{
			Run(() =>
			{
				var top = HostState.Top;
				if (top == null) return;
				if (top.MenuOpen) { top.MenuOpen = false; return; }
				// A dialog of an activity below the top one stays with it.
				var overlay = HostState.Overlays.LastOrDefault(o => !(o is Dialog dialog) || HostState.OwnerOf(dialog) == top);
				switch (overlay)
				{
					case Dialog d: d.OnBackPressed(); return;
					case PopupMenu p: p.Dismiss(); return;
					case ContextMenuOverlay c: HostState.Overlays.Remove(c); return;
				}
				top.HandleBack();
			});
			Settle();
			return Screen();
		}

		public string Wait(TimeSpan time)
		{
			Thread.Sleep(time);
			Settle();
			return Screen();
		}

		// Runs a line of the host's command language and returns the screen after it.
		public string Command(string line)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (verb.ToLowerInvariant())
			{
				case "screen": return Screen();
				case "tap": return Tap(rest);
				case "type":
					int s = rest.IndexOf(' ');
					return s < 0 ? Type(rest, "") : Type(rest.Substring(0, s), rest.Substring(s + 1));
				case "menu": return Menu(rest);
				case "tab": return Tab(rest);
				case "back": return Back();
				case "wait": return Wait(TimeSpan.FromSeconds(double.Parse(rest.Length == 0 ? "1" : rest, System.Globalization.CultureInfo.InvariantCulture)));
				default: return "unknown command: " + verb + "\n";
			}
		}

		public void Dispose()
		{
			Looper.UnhandledError -= Crash;
			stop.Cancel();
			ui?.Join(2000);
		}
	}
}
