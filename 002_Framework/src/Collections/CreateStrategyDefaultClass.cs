using System;
using Framework.UI;

namespace Framework.Collections
{
	/// <summary>
	/// Wraps each item in a list item that shows its translated text.
	/// </summary>
	public class CreateStrategyDefaultClass : CreateStrategy
	{
		private static translator _translator = new translator();

		public object Create(object original)
		{
			return new ItemInListClass(original, _translator);
		}

		private class translator : global::MultiLengualSupport.TranslationProvider
		{
			public string TranslateFormat(string format, params object[] p)
			{
				return MultiLengualSupport.TranslateFormat(format, p);
			}
		}
	}
}
