namespace Framework
{
	/// <summary>
	/// An error whose message is already translated and formatted, so it is shown as it is.
	/// </summary>
	public class Exception : System.Exception
	{
		public Exception(string format, params object[] formatParams)
			: base(MultiLengualSupport.TranslateFormat(format, formatParams))
		{
		}
	}
}

namespace Framework.FrameWorkTypes
{
	public class Exception : Framework.Exception
	{
		public Exception(string format, params object[] formatParams)
			: base(format, formatParams)
		{
		}
	}
}
