using System;
using System.Text;
using System.Collections;
using NUnit.Framework;

namespace Framework.FrameWorkTypes
{
	/// <summary>
	/// Summary description for FrameWorkString.
	/// </summary>
	public class String
	{
		private String()
		{
		}

		/// <summary>
		/// Pads on the right with spaces and never shortens. A longer string comes back as it is.
		/// </summary>
		public static string FitStringSize(string s, int size)
		{
			while (s.Length < size)
				s += " ";
			return s;
		}

		/// <summary>
		/// Overwrites exactly Length characters at Position. The source is padded with spaces first
		/// when it is short. Example: Replace("abc","XY",5,2) gives "abc  XY".
		/// </summary>
		public static string Replace(string source, string string2insert, int Position, int Length)
		{
			string2insert = FitStringSize(string2insert, Length);
			source = FitStringSize(source,Position + Length);
			source = source.Remove(Position,Length);
			return source.Insert(Position, string2insert.Substring(0, Length));
		}

		public static string Replace(string source, string string2insert, int Position)
		{
			return Replace(source,string2insert,Position,string2insert.Length);
		}
		
		/// <summary>
		/// Padding makes a read past the end return spaces. Example: Mid("ab",1,3) gives "b  ".
		/// </summary>
		public static string Mid(string source, int Position, int Length)
		{
			source = FitStringSize(source,Position + Length);
			return source.Substring(Position, Length);
		}

		public static bool Contains(string s, char[] chars)
		{
			foreach (char c in chars)
				if (Contains(s,c))
					return true;
			return false;
		}
		public static bool Contains(string s, char c)
		{
			return (!(s.IndexOf(c) == -1));
		}

		public static string ReplaceCaseInSensetive(string source, string oldString, string newStrong)
		{
			string SourceUpper = source.ToUpper();
			string newString = source;
			string replaceThisUpper = oldString.ToUpper();
			// The condition moves i to the next match, and the loop ends when none is left.
			for (int i = 0; i < SourceUpper.Length && (i = SourceUpper.IndexOf(replaceThisUpper,i)) >= 0; )
			{
				newString = newString.Remove(i, replaceThisUpper.Length);
				newString = newString.Insert(i, newStrong);
				// The upper-case copy is rebuilt so its indices line up with newString after the
				// length changes.
				SourceUpper = newString.ToUpper();
				i += newStrong.Length + (oldString.Length == 0 ? 1 : 0); // an empty oldString matches at i forever
			}
			return newString;
		}

		#region CString

		public static string SeperatorChars
		{
			get{return " \n.()\t";}
		}

		public static bool IsSeperatorChar(char c)
		{
			return (!(SeperatorChars.IndexOf(c.ToString()) == -1));
		}

		#region Reverse Strings

		public static string Reverse (string input)
		{
			string reverse = string.Empty;
			for(int i = input.Length-1; i >= 0; i--)
				reverse += input[i];
			
			return reverse;
		}
		
		public static string ConvertToHighHebrewInString(string inThisString)
		{
			string newString = string.Empty;
			char c;
			foreach (char l in inThisString)
			{
				c = l; //the low letter
				if (Convert.ToInt32(c) > 0x7f && Convert.ToInt32(c) < 0x9b) //if the letter is in the high hebrew range
					newString += Convert.ToChar(Convert.ToInt64(c) + 0x550); //Add a value
				else if (Convert.ToInt32(c) > 0xdf && Convert.ToInt32(c) < 0xfb) //if the letter is in the high hebrew range special letters
					newString += Convert.ToChar(Convert.ToInt64(c) + 0x550 - 0x60); //Add a value
				else
					newString += c; //Add the original letter
			}
			return newString;
		}

		/// <summary>
		/// This subtracts the same offset that ConvertToHighHebrewInString adds for its first
		/// range. Characters from that method's second range therefore come back in the first
		/// range.
		/// </summary>
		public static string ConvertToLowHebrewInString(string inThisString)
		{
			string newString = string.Empty;
			char c;
			foreach (char l in inThisString)
			{
				c = l; //the low letter
				if (Convert.ToInt32(c) > 0x5cf && Convert.ToInt32(c) <= 0x5ea) //if the letter is in the high hebrew range
					newString += Convert.ToChar(Convert.ToInt64(c) - 0x550); //Add a value
				else
					newString += c; //Add the original letter
			}
			return newString;
		}
		#endregion
		
		#region CSV logic
		/// <summary>
		/// Splits out words from a comma separated line. Quotes are respected.
		/// </summary>
		public static string[] CSVSplit(string CSVLine)
		{
			return SplitEnhanced(CSVLine,',');
		}

		/// <summary>
		/// Splits out words from a seperator line. Quotes are respected.
		/// </summary>
		public static string[] SplitEnhanced (string Line, char seperator)
		{
			// A quote opens a quoted field only at the start of a field, and a doubled quote
			// inside it yields one quote. An empty line gives an empty array, and "a," gives "a"
			// and "".
			ArrayList items = new System.Collections.ArrayList();
			int ll = Line.Length;
			int i = 0;
			string b = "";
			
			try
			{
				while (i < ll)
				{
					if (Line[i] == seperator)
					{
						items.Add (b);
						b = "";
					}
					else if (Line[i] == '"' && b.Length == 0)
					{
						i ++;
						while (Line[i] != '"')
						{
							b += Line[i];
							i ++;
							if (Line[i] == '"' && Line[i+1] == '"')
							{
								b += '"';
								i+=2;
							}
						}
					}
					else
					{
						b += Line[i];
					}
					i ++;
				}
			}
			catch{}

			if (ll > 0)
				items.Add (b);
			
			return (string[]) items.ToArray(typeof(string));
		}

		/// <summary>
		/// Joins items together using comma (CSV) delimeters.
		/// </summary>
		public static string CSVJoin (ICollection items)
		{
			return JoinEnhanced(items,',');
		}

		/// <summary>
		/// Joins items together using comma (CSV) delimeters.
		/// </summary>
		public static string JoinEnhanced (ICollection items, char seperator)
		{
			StringBuilder sb = new StringBuilder();
			bool first = true;
			foreach(object inO in items)
			{
				string s = inO.ToString();
				// Fields containing a double quote, an apostrophe or the separator are wrapped in
				// quotes, with inner quotes doubled. Example: a"b becomes "a""b".
				if(s.IndexOfAny(new char[]{'"', '\'', seperator}) != -1)
				{
					s = string.Format("\"{0}\"", s.Replace("\"", "\"\""));
				}
				if(!first)
				{
					sb.Append(seperator);
				}
				sb.Append(s);
				first = false;
			}
			return sb.ToString();
		}		
		#endregion

		#region Macro
		//seperator chars
		public static string wordSeperatorChars
		{
			get{return " \n.(){}',*=<>|&-+/:\";\t";}
		}

		public static bool isWordSeperatorChar(char c)
		{
			return (!(wordSeperatorChars.IndexOf(c) == -1));
		}

		//chars to check
		private static bool isEng(char c)
		{
			if ((c >= 'a' && c <= 'z') 
				|| (c >= 'A' && c <= 'Z'))
				return true;
			else
				return false;
		}

		private static bool isNumber(char c)
		{ 
			if (c >= '0' && c <= '9')
				return true;
			else
				return false;
		}

		private static bool isHebrew(char c)
		{
			if (c >= 1488 && c <= 1514 ) //low
				return true;
			else if (Convert.ToInt32(c) > 0x7f && Convert.ToInt32(c) < 0x9b) //hignh hebrew range
				return true;
			else if (Convert.ToInt32(c) > 0xdf && Convert.ToInt32(c) < 0xfb) //high hebrew special
				return true;
			else
				return false;
		}

		private static char getReverseBracks(char c)
		{
			switch (c)
			{
				case '(' : return ')'; 
				case ')' : return '(';
				case '{' : return '}';
				case '}' : return '{';
				case '[' : return ']';
				case ']' : return '[';
				default : return c;
			}
		}
		#endregion
		#endregion

		#region Black and White List
		/// <summary>
		/// Returns original string with all characters alternativeChar when the character appears in the string blackLisk
		/// </summary>
		public static string BlackList(string original, string blackLisk, char alternativeChar)
		{
			StringBuilder sb = new StringBuilder(original);
			for (int i = 0; i < sb.Length; i++)
				if (Contains (blackLisk, sb[i]))
					sb[i] = alternativeChar;
			return sb.ToString();
		}

		/// <summary>
		/// returns true only if all chars in the string are members of white list
		/// </summary>
		public static bool CheckWhiteList(string stringToCheck,string allowedChars)
		{
			// An empty string passes.
			foreach (char c in stringToCheck)
				if (allowedChars.IndexOf(c) == -1) return false;
			return true;
		}
		#endregion

		#region Unit Tests

		[TestFixture]
		public class TestReplaceCaseInSensetive
		{
			[Test]
			public void test1()
			{
				Assert.AreEqual("ziam loves kora",String.ReplaceCaseInSensetive("ziam xX kora","xx","loves"));
			}
			[Test]
			public void test2()
			{
				Assert.AreEqual("ziam loves kora loves",String.ReplaceCaseInSensetive("ziam xX kora xX","xx","loves"));			
			}
			[Test]
			public void test3()
			{
				Assert.AreEqual("ziam  kora ",String.ReplaceCaseInSensetive("ziam  kora ","xx","loves"));			
			}
		}
		#endregion

	}
}
