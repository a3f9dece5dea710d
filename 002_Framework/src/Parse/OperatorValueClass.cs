/*
 * A parse-tree node joining an operator with its parameters. GetValue evaluates it through the
 * operator, and GetExpression writes it back as source text, either infix as "left op right" or in
 * call form as "Name (a,b)". Parameters are read by popping, so every method resets them first.
 * Operators implementing WritesItsOwnExpression may write their own text or switch infix off.
 * Nested operator nodes get parentheses after the parser's token table is asked which side binds
 * first.
 */
using System;
using NUnit.Framework;


namespace Framework.Parse
{
	[Serializable()]
	public class OperatorValueClass : Value
	{
		public OperatorValueClass(internalOperator op, OperatorParamsClass param, bool binaryInput)
		{
			_operator = op ;
			_params = param ;
			_binaryInput = binaryInput;
			// The operator receives the parameters once, here, before any expression is written.
			if (_operator is WritesItsOwnExpression) {
				((WritesItsOwnExpression ) _operator).TheseAreYourParams(param);
			}
		}
		#region Value Members
		public object GetValue()
		{
			// Without this Reset, a second evaluation would find the parameters already popped.
			_params.Reset();
			return _operator.calc(_params);
		}
		public string GetExpression()
		{
			_params.Reset();
			WritesItsOwnExpression self = _operator as WritesItsOwnExpression;
			// A local copy, so AllowBinaryOutput can turn infix off for this call without changing
			// the field.
			bool binaryInput = _binaryInput;
			if (self != null){
				string exp = self.WriteExpressionOrReturnNullIfYouDontWonna (_params,_binaryInput );
				if (exp != null){
					return exp;
				}
				if (binaryInput ) binaryInput = self.AllowBinaryOutput ;
			}
			if (binaryInput){
				return GetBinaryExpression().Trim();
			}
			return GetNormalExpression().Trim();
		}
		#endregion

		/// <summary>
		/// A binary child is wrapped in parentheses unless the table makes it bind first: a left
		/// child must be reduced when the parent comes in (not S, 0), a right child must be shifted
		/// over the parent (S). So "2 * (1 + 2)" and "1 - (2 - 3)" round-trip.
		/// </summary>
		internal string GetExpressionForABinaryParent(tokEnum parentTok, bool onTheRight){
			_params.Reset();
			// Call form delimits itself, so a non-infix child never needs parentheses.
			if (!_binaryInput) return GetExpression ();
			actEnum tokMeet = onTheRight
				? parse.WhatToDoWhenTokensMeet(parentTok,_operator.tokType)
				: parse.WhatToDoWhenTokensMeet(_operator.tokType,parentTok);
			// True for a left child when the answer is not S and for a right child when it is S;
			// those children keep their bare text.
			if ((tokMeet != actEnum.S) != onTheRight) return GetExpression().Trim();
			return "("+GetBinaryExpression().Trim()+")";
		}
		private string GetBinaryExpression(){
			// The first parameter is the left operand and the second the right.
			var currentLeft = GetExpressionForBinartValue(_params.PopValueObject(), false);
			var currentRight = GetExpressionForBinartValue(_params.PopValueObject(), true);
			string s = currentLeft+" "+_operator.Name+" ";
			if (_params.Count == 0) return s+currentRight +" ";
			// Extra parameters follow the right operand in a parenthesised list: parameters a, b
			// and c give "a op (b,c)".
			s =s+"("+currentRight ;
			while (_params.Count >0){
				s = s+"," + _params.PopValueObject().GetExpression();
			}
			return s+") ";
		}
		private string GetExpressionForBinartValue(Value val, bool onTheRight){
			var operatorValue = val as OperatorValueClass;
			if (operatorValue == null) return val.GetExpression();
			return operatorValue.GetExpressionForABinaryParent(_operator.tokType, onTheRight);
		}
		private string GetNormalExpression(){
			string ret = _operator.Name +" ";
			// With no parameters only "Name " is written, unless AlwaysShowSograim has been
			// called, in which case it is "Name ()".
			if (_params .Count == 0 && !_allwayShowSograim) return ret;
			ret += "(";
			if (_params.Count >0) ret +=_params.PopValueObject().GetExpression();
			while (_params.Count >0){
				ret = ret+ "," + _params.PopValueObject().GetExpression();
			}
			return ret +") ";
		}
		#region Test

		[TestFixture()]
			public class TestGetExpression{
				private parse _p ;
				[SetUp()]
				public void SetUp(){
					_p = parse.Standard ();
				}
				[Test()]
				public void Test1()
				{
					AssertStructure ("SubString ('1234','1')");
				}
				[Test()]
				public void Test2()
				{
					_p.Assert ( -1,"- (1)");
				}
				[Test()]
				public void Test5()
				{AssertStructure ("'12345' Contains '12'");
				}
			[Test()]
			public void test4(){
				_p.Assert(6,"2 * (1 + 2)");
			}
			[Test()]
			public void test6(){
				_p.Assert(4,"2 * 1 * 2");
			}
			[Test()]
			public void test7(){
				_p.Assert(20,"2 * 2 + 4 * 4");
			}
			private void AssertResult(string s){
				Value val = _p.Parce (s);
				Assert.AreEqual(_p.CalcParcedValue (val),_p.calc (val.GetExpression()));
			}
				private void AssertStructure(string s){
					Value val = _p.Parce (s);
					Assert.AreEqual (s,val.GetExpression());
				}
			}
		#endregion

		public interface WritesItsOwnExpression{
			string WriteExpressionOrReturnNullIfYouDontWonna(OperatorParamsClass parameters,bool binaryInput);
			bool AllowBinaryOutput{get;}
			void TheseAreYourParams(OperatorParamsClass param);
		}
		#region Show Always ()
		/// <summary>
		/// Static, so once set it applies to every node, and no shown code clears it.
		/// </summary>
		private static bool _allwayShowSograim;
		public static void AlwaysShowSograim(){
			_allwayShowSograim = true;
		}
		#endregion
		private internalOperator _operator;
		private OperatorParamsClass _params;
		private bool _binaryInput ;

		public Type GetReturnType()
		{
			_params.Reset();
			return _operator.GetReturnType (_params );
		}
	}

}
