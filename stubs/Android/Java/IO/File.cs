// Stand-in for Java.IO.File and Java.IO.IOException (Mono.Android): a path on the host's disk.
namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path) { Path = path; }
		public File(File dir, string name) { Path = System.IO.Path.Combine(dir.Path, name); }
		public File(string dir, string name) { Path = System.IO.Path.Combine(dir, name); }

		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath(Path);
		public string CanonicalPath => AbsolutePath;
		public string Name => System.IO.Path.GetFileName(Path);
		public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
		public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
		public bool IsDirectory => System.IO.Directory.Exists(Path);
		public long Length() => System.IO.File.Exists(Path) ? new System.IO.FileInfo(Path).Length : 0;
		/// <summary>
		/// Always true here; Java gives false when the directory already exists.
		/// </summary>
		public bool Mkdirs() { System.IO.Directory.CreateDirectory(Path); return true; }
		public bool Delete()
		{
			if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; }
			return false;
		}
		public override string ToString() => Path;
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
	}
}

namespace Java.IO
{
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
}
