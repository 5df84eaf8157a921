/// <summary>
/// Exposes source-control state and version numbers as compile-time constants, grouped under nested
/// Git, BaseVersion and SemVer classes; because they are const, code that uses them embeds the
/// values when it is compiled.
/// </summary>
internal class ThisAssembly
{
	public class Git
	{
		public const bool IsDirty = false;
		public const string IsDirtyString = "false";
		public const string Branch = "release-4.6.0-sr5";
		public const string Commit = "89422fbb5";
		public const string Sha = "89422fbb58d4de63c188461462e56d4e7e8b7433";
		public const string Commits = "548";
		public const string Tag = "release-4.6.0-sr5";
		public const string BaseTag = "release-4.6.0-sr5";
		public class BaseVersion
		{
			public const string Major = "4";
			public const string Minor = "6";
			public const string Patch = "0";
		}

		public class SemVer
		{
			public const string Major = "4";
			public const string Minor = "6";
			/// <summary>
			/// Holds the same text as Commits, not the BaseVersion patch.
			/// </summary>
			public const string Patch = "548";
			public const string Label = "";
			public const string DashLabel = "";
			public const string Source = "File";
		}
	}
}
