/*
 * Wraps an iParseOperator so it can serve both as an internalOperator and as its own
 * OperatorFactory. Calculation and return type go to the wrapped operator, and the name comes from
 * its Operator string.
 */
using System;
using Framework.Parse;
namespace Framework.Parse
{

	[Serializable]
	internal class OldOpreatorRapper : internalOperator, OperatorFactory
	{
		iParseOperator _originalOperator;
		tokEnum _tokType;
		public OldOpreatorRapper(iParseOperator po, tokEnum tokType)
		{
			_originalOperator = po;
			_tokType = tokType;
		}

		public tokEnum tokType
		{
			get{return _tokType;}
		}
		
		
		public object calc(OperatorParams val)
		{
			return _originalOperator.Calc(val);
		}

		#region OperatorFactory Members

		public internalOperator GetOperatorFor(string expressionName)
		{
			// Matching ignores case, so "left" finds "Left"; any other name gives null so the
			// caller can try the next factory.
			if (expressionName.ToUpper() == _originalOperator.Operator.ToUpper())
				return this;
			else return null;
		}

		#endregion

		public override string ToString()
		{
			return _originalOperator.ToString();
		}

		#region OperatorFactory Members


		public void AddYourOperatorsTo(OperatorsCollector collector)
		{
			collector.AddOperator(_originalOperator.Operator);
		}

		#endregion

		#region OperatorFactory Members

		public string Name
		{
			get {return _originalOperator.Operator;}
		}

		#endregion

		#region OperatorFactory Members


		public Type GetReturnType(OperatorParams param)
		{
			return _originalOperator.GetReturnType(param);
		}

		#endregion

	}
}
