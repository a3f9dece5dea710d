namespace Framework
{
	public class Debug
	{
		private Debug()
		{
		}

		/// <summary>
		/// Writes the text to the trace, after the time of day to the millisecond.
		/// </summary>
		public static void WriteTimeLine(string text)
		{
			System.Diagnostics.Trace.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
		}
	}
}
