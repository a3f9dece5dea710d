using System;

namespace Framework.FrameWorkTypes {

	public class Double {
		private Double() {}

		/// <summary>
		/// Lenient parse. It first tries double.Parse, then keeps only digits, '.' and '-'. For
		/// example, "$1,234.50" becomes "1234.50", giving 1234.5. Empty text or text that still
		/// fails gives 0.
		/// </summary>
		public static double Parce(string val) {
			try {
				return double.Parse(val);	// try to parse first
			} catch {
				if (val.Length==0) return 0;	// no length return 0
				string out_=""; 	// create out string
				for (int i=0;i<val.Length;i++) if ("1234567890.-".IndexOf(val[i])!=-1) out_+=val[i];	// filter off all not relevant charecters
				try {return double.Parse(out_);}	// parse result
				catch {return 0;} // Error - return 0
			}	
		}
	}
}
