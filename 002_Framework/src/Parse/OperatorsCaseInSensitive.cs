/*
 * Holds the parser's operator factories in registration order. The indexer asks each in turn and
 * returns the first operator found, so an earlier factory wins over a later one offering the same
 * name; null means none matched.
 */
using System.Collections;
using Framework;

namespace Framework.Parse
{ 
	internal class OperatorsCaseInSensitive: iOperators
	{
		public OperatorsCaseInSensitive()
		{
		}
		public void Add(iParseOperator pOperator,tokEnum tokType){
			_operators.Add (new OldOpreatorRapper (parse.CheckSerializable(pOperator),tokType));
		}

		private ArrayList _operators = new ArrayList();

		public internalOperator this[string OperatorName]{
			get{
				foreach (OperatorFactory i in _operators){
					internalOperator o;
					if ((o=i.GetOperatorFor(OperatorName))!= null)
						return o;
				}
                return null;
			}
		}

		public void Add(OperatorFactory op)
		{
			_operators.Add(op);
		}

		public void AddYourOperatorsTo(OperatorsCollector collector)
		{
			foreach (OperatorFactory o in _operators){
				o.AddYourOperatorsTo(collector);
			}
		}
	}
}
