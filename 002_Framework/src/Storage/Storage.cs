using System;

namespace Framework.Storage
{
	public interface Storable
	{
		void SaveTo(Saver saver, string name);
		void LoadFrom(Loader loader, string name);
	}

	public interface Saver
	{
		void AddString(string name, string val);
		void AddDateTime(string name, DateTime val);
	}

	/// <summary>
	/// A value that can't be read throws; the callers keep their value then.
	/// </summary>
	public interface Loader
	{
		string GetString(string name);
		DateTime GetDateTime(string name);
	}
}
