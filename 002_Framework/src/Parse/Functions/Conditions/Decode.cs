using System;

namespace Framework.Parse.Functions.Conditions
{
	/// <summary>
	/// Decode function
	/// </summary>
	[Serializable]
	public class Decode : iParseOperator
	{
		/// <summary>
		/// returns the function name = decode
		/// </summary>
		public string Operator
		{
			get
			{
                return "Decode";
			}
		}

        /// <summary>
        /// Calculates the value
        /// </summary>
        /// <param name="val">input parameters</param>
        /// <returns>decoded value</returns>
        public object Calc(OperatorParams val)
        {
            // Arguments are the value followed by match/result pairs; the first match is returned.
            object a = val.Pop();
            object b;
            object c;
            while(val.Count>1)
            {
                b = val.Pop();
                c = val.Pop();
                if(a.Equals(b)) return c;
            }
            // With no pairs left over, the value itself is returned; a single leftover argument is
            // the default.
            if(val.Count==0) return a;
            return val.Pop();
        }

        /// <summary>
        /// Attempts to find the datatype of the output of the function
        /// </summary>
        /// <param name="param">input paramaters</param>
        /// <returns>returns the datatype of the output</returns>
        public System.Type GetReturnType(OperatorParams param) 
        {
            // The result type is taken from argument 3, the first result in a pair.
            return param.GetReturnTypeOf(3);
        }  

	}
}
