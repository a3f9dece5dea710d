/*
 * Holds a string literal for the parser. GetExpression writes it back in single quotes and adds an
 * H suffix when it contains any of a fixed set of characters; the factory reads such text back.
 */
using System;
using NUnit.Framework;

namespace Framework.Parse
{
	[Serializable()]
	public class StringValueClass : Value
	{
		string _o ;
		public StringValueClass(string value)
		{
			_o = value;
		}
		#region Value Members

		public object GetValue()
		{
			return _o ;
		}
		public string GetExpression()
		{
			string o = "'"+_o+"'";
			if (Framework.FrameWorkTypes.String.Contains (o,"אבגדהוזחטיכלמנסעפצקרשתץףךםץ".ToCharArray() )){
				o+= "H";
			}
			return o;
		}
		public Type GetReturnType()
		{
			return typeof(string);
		}

		#endregion

		public class Factory:ValueFactory
		{
			#region ValueFactory Members

			public Value CreateValue(string text)
			{
				if (text.StartsWith ("'")){
					if (text.EndsWith ("h")|| text.EndsWith("H")||text.EndsWith("HEB")||
						text.EndsWith ("Heb")||text.EndsWith("'"))
					{
						string str = text.Substring(1);
						// Keeps what lies between the first character and the last quote: "'ab'H"
						// gives ab.
						return new StringValueClass(str.Substring(0, str.LastIndexOf("'")));
					}
				}
				return null;
			}

			#endregion
		}
		
	}
}
