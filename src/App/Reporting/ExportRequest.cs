/*
 * Plain data for one export: a file name, a title, a details flag, a session and a pair of source
 * and target paths. PathPair fixes both paths at construction.
 */
using App.Metrics;

namespace App.Reporting
{
	public class ExportRequest
	{
		string fileName;
		string title;
		bool includeDetails;
		PathPair paths;
		SessionTracker session;
	}

	public class PathPair
	{
		readonly string sourcePath;
		readonly string targetPath;

		public PathPair(string sourcePath, string targetPath)
		{
			this.sourcePath = sourcePath;
			this.targetPath = targetPath;
		}
	}
}
