namespace Framework
{
	/// <summary>
	/// Action with no arguments and no result, to be run later.
	/// </summary>
	public interface Command
	{
		void Run();
	}

	public delegate void CommandDelegate();
}
