/*
 * Defines a parameterless Command and adapts a plain delegate into one; the nested bridge keeps
 * the delegate and calls it on each Run.
 */
namespace Framework
{
	public interface Command
	{
		void Run();
	}

	public delegate void CommandDelegate();
}

namespace Framework
{
	public class CommandClass
	{
		/// <summary>
		/// The private constructor means the class is used only through its static factory.
		/// </summary>
		private CommandClass()
		{
		}

		public static Command BridgeForDelegate(CommandDelegate d)
		{
			return new DelegateBridge(d);
		}

		private class DelegateBridge : Command
		{
			private CommandDelegate _d;

			public DelegateBridge(CommandDelegate d)
			{
				_d = d;
			}

			public void Run()
			{
				_d();
			}
		}
	}
}
