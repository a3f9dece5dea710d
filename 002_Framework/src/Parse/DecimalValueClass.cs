/*
 * Holds a decimal literal for the parser. Its factory builds one from text starting with a digit,
 * plus or minus, and returns null for any other text.
 */
using System;
using System.Windows.Forms ;
using NUnit.Framework;

namespace Framework.Parse
{

	[Serializable()]
	public class DecimalValueClass : Value
	{
		decimal _o ;
		public DecimalValueClass(decimal value)
		{
			_o = value ;
		}
		#region Value Members

		public object GetValue()
		{
			return _o;
		}
		public string GetExpression()
		{
			return _o.ToString();
		}
		public Type GetReturnType()
		{
			return typeof (decimal);
		}

		#endregion
		public class Factory:ValueFactory{
		
			#region ValueFactory Members

			public Value CreateValue(string text)
			{
				if (FrameWorkTypes.String.Contains("1234567890+-",text[0]))
				{
					// decimal.Parse throws on text such as "1a" that only begins like a number.
					return new DecimalValueClass(decimal.Parse(text ));
				}
				return null;
			}

			#endregion
		}
		}
}
