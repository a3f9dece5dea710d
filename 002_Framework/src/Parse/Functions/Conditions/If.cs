/*
 * Evaluates a chained if: it pops condition and value pairs from the operand stack and returns the
 * value paired with the first true condition, else the last operand, or null when the stack is
 * empty.
 */
using System;

namespace Framework.Parse.Functions.Conditions
{
    [Serializable]
    public class If : iParseOperator
	{
		public If()
		{}

        public string Operator
        {
            get { return "If"; }
        }

        public object Calc(OperatorParams val)
        {
            if(val.Count ==0)
                return null;

            while(val.Count>1)
            {
				bool b = (bool)val.Pop();
				object o = val.Pop();
				if(b)
					return o;
            }
			return val.Pop();
        }

        public System.Type GetReturnType(OperatorParams param)
        {
            return  param.GetReturnTypeOf(2);
        }
    }
}
