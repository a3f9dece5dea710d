/*
 * Evaluates text expressions with an operator-precedence parser. A parse instance holds the
 * operator table (base operators plus any functions) and the value factories. Parce creates a Calc
 * per call, whose TokenReader splits the text into operator and value tokens. Calc's loop looks up
 * the stack-top operator and the incoming token in the static action table to shift, reduce or
 * accept. Each reduction folds an operator and its operands into an OperatorValueClass node, and
 * GetValue evaluates the finished tree. Failures surface as ParseException, which carries the
 * reader's position.
 */
using System;
using System.Collections;
using NUnit.Framework;

namespace Framework.Parse
{
    public class parse
	{
		/// <summary>
		/// Operator lookup by token text; the constructor fills it, and every Calc of this instance
		/// reads it.
		/// </summary>
		iOperators _Operators;
		/// <summary>
		/// Subtraction is registered under the addition token type, so both share precedence;
		/// GetTok compares against this exact instance to detect unary minus.
		/// </summary>
		static readonly OldOpreatorRapper _tSub = new OldOpreatorRapper(new BaseOperators.tSub(),tokEnum.tAdd);
		/// <summary>
		/// Sentinels compared by reference: _tVal marks a value token, and _tEof marks end of input
		/// and the bottom of both stacks.
		/// </summary>
		static readonly internalOperator _tVal = new OldOpreatorRapper(new BaseOperators.tVal(),tokEnum.tVal);
		static readonly internalOperator _tEof = new OldOpreatorRapper(new BaseOperators.tEof(),tokEnum.tEof);
		/// <summary>
		/// When reduce pops this instance, it discards one more operator and the top of the value
		/// stack instead of building a node.
		/// </summary>
		static readonly OldOpreatorRapper _tRpr = new OldOpreatorRapper(new BaseOperators.tRpr(),tokEnum.tRpr);
        /// <summary>
        /// Unary minus is never looked up by text; GetTok puts it in place of '-' when no operand
        /// comes before it.
        /// </summary>
        static readonly internalOperator _tUmi = new OldOpreatorRapper(new BaseOperators.tUmi(), tokEnum.tUmi);
		/// <summary>
		/// Throws unless the operator's runtime type carries the Serializable flag, which
		/// [Serializable] sets. Returns the argument so the check can be used inline.
		/// </summary>
		public static internalOperator CheckSerializable(internalOperator io)
		{
			if ((io.GetType().Attributes & System.Reflection.TypeAttributes.Serializable) != System.Reflection.TypeAttributes.Serializable)
			{
				throw new Exception(string.Format("Operator '{1}' - '{0}' is not serializable", io.Name, io));
			}
			return io;
		}
		/// <summary>
		/// Same check for function operators; the message names the operator by its Operator text.
		/// </summary>
		public static iParseOperator CheckSerializable(iParseOperator io)
		{
            if ((io.GetType().Attributes & System.Reflection.TypeAttributes.Serializable) != System.Reflection.TypeAttributes.Serializable)
			{
				throw new Exception(string.Format("Operator '{1}' - '{0}' is not serializable", io.Operator, io));
			}
            return io;
        }
		/// <summary>
		/// Value factories that GetValueForText tries in registration order; the first non-null
		/// result wins.
		/// </summary>
		ArrayList _valueIdetifiers = new ArrayList();
		/// <summary>
		/// Appends each factory. Registering any factory stops Parce from adding the basic decimal
		/// and string factories.
		/// </summary>
		public void RegisterValueIdentifier(params ValueFactory[] fac)
		{
			foreach (ValueFactory f in fac)
			{
				_valueIdetifiers.Add(f);
			}
		}

		/// <summary>
		/// When false, GetTok skips CheckSerializable for the operators it looks up.
		/// </summary>
		bool _checkSerialization =true;
		/// <summary>
		/// Private; instances come only from the static factories. Division and modulo are
		/// registered under the multiplication type, so they share its precedence, and all
		/// comparisons share tBinary.
		/// </summary>
		parse(iOperators operatorsProvider)
		{
			this._Operators = operatorsProvider;
			_Operators.Add(new BaseOperators.tAdd(), tokEnum.tAdd);
			_Operators.Add(new BaseOperators.tMul(), tokEnum.tMul);
			_Operators.Add(new BaseOperators.tDiv(), tokEnum.tMul);
			_Operators.Add(new BaseOperators.tMod(), tokEnum.tMul);
			_Operators.Add(new BaseOperators.tPow(), tokEnum.tPow);
			_Operators.Add(new BaseOperators.tComa(), tokEnum.tComa);
			_Operators.Add(new BaseOperators.tLpr(), tokEnum.tLpr);
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tAnd(), tokEnum.tAnd));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tOr(), tokEnum.tOr));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tEqualEqual(), tokEnum.tBinary));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tNotEqual(), tokEnum.tBinary));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tSmaller(), tokEnum.tBinary));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tLarger(), tokEnum.tBinary));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tSmallerEqual(), tokEnum.tBinary));
			_Operators.Add(new OldOpreatorRapper(new BaseOperators.tLargerEqual(), tokEnum.tBinary));
			// The shared static instances are added rather than new ones, because GetTok and
			// reduce compare against them by reference.
			_Operators.Add(_tSub);
			_Operators.Add(_tRpr);
		}

		/// <summary>
		/// External operators go in first, then all functions, and then the constructor adds the
		/// base operators.
		/// </summary>
		public static parse CreateStandartParseWithExternalOperators(OperatorFactory of)
		{
			var operators = new OperatorsCaseInSensitive();
			operators.Add(of);
			AddAllFunctionsTo(operators);
			return new parse(operators);
		}
		/// <summary>
		/// Same as the method above but with the serialization check turned off, so operators
		/// without [Serializable] are accepted.
		/// </summary>
		public static parse CreateStandartParseWithExternalOperatorsNonSerializable(OperatorFactory of)
		{
			var p=CreateStandartParseWithExternalOperators(of);
			p._checkSerialization=false;
			return p;
	    }

		/// <summary>
		/// Base operators only, with no functions; value factories are added on the first Parce.
		/// </summary>
		public static parse CreateCaseInSensativeParse()
		{
			return new parse(new OperatorsCaseInSensitive());
		}

		/// <summary>
		/// Test helper with three checks. The expression must give the expected value.
		/// GetExpression must reproduce the input text exactly, spacing included, since the
		/// comparison is exact string equality. Reparsing that rebuilt text must give the same
		/// value.
		/// </summary>
		public void Assert(object result,string expression)
		{
			NUnit.Framework.Assert.AreEqual(result,calc(expression),String.Format("the expression \"{0}\" FAILED!!!",expression));
			NUnit.Framework.Assert.AreEqual((expression),Parce(expression).GetExpression(),String.Format("the expression \"{0}\" wasn't restructured properly",expression));
			NUnit.Framework.Assert.AreEqual(result,calc(Parce(expression).GetExpression()),String.Format("the expression \"{0}\" FAILED after parce and recalculation!!!",expression));
		}

		/// <summary>
		/// Base operators plus every built-in function, with the serialization check on.
		/// </summary>
		public static parse Standard()
		{
			iOperators operators=new OperatorsCaseInSensitive();
			AddAllFunctionsTo(operators);
			parse parse=new parse(operators);
			return parse;
		}

		/// <summary>
		/// Decimal is registered before string, so text that both accept becomes a decimal value.
		/// </summary>
		public static void AddBasicValueIdentifiersTo(parse p)
		{
			p.RegisterValueIdentifier(new DecimalValueClass.Factory());
			p.RegisterValueIdentifier(new StringValueClass.Factory());
		}

	    /// <summary>
	    /// Each function is registered with the tFunction token type; GetTok uses that type to keep
	    /// a '-' that follows a function binary.
	    /// </summary>
	    public static void AddAllFunctionsTo(iOperators o)
		{
			foreach (iParseOperator op in new iParseOperator[]
			                              {
											  new Functions.String.Trim(),
											  new Functions.String.Flip(),
											  new Functions.String.SubString(),

											  new Functions.String.Right(),
											  new Functions.String.DelRight(),

											  new Functions.String.Left(),
											  new Functions.String.DelLeft(),

											  new Functions.String.Replace(),
											  new Functions.String.ReplaceAll(),
											  new Functions.String.Split(),

											  new Functions.String.Format(),
											  new Functions.String.ToString(),

											  new Functions.String.Length(),

											  new Functions.String.Contains (),
											  new Functions.String.IndexOf (),
											  new Functions.String.StartsWith (),
											  new Functions.String.EndsWith (),

											  new Functions.Numeric.Floor(),
											  new Functions.Numeric.Round(),
											  new Functions.Numeric.RoundUp(),

											  new Functions.Numeric.ToNumber(),
											  new Functions.Numeric.Mod(),


											  new Functions.General.Greatest(),
											  new Functions.General.Least(),
											  new Functions.General.FileExists() ,

											  new Functions.Conditions.If() ,
											  new Functions.Conditions.Decode() ,
											  new Functions.Conditions.In() ,
											  new Functions.Conditions.Not(),
											  new Functions.Conditions.True(),
											  new Functions.Conditions.False(),
											  new Functions.Conditions.IsNull(),
											  new Functions.Conditions.RepNull() ,

											  new Functions.Date.DateNow() ,
											  new Functions.Date.TimeNow() ,
											  new Functions.Date.DayOfWeek() ,
											  new Functions.Date.DayOfWeekHebrew() ,
											  new Functions.Date.Day() ,
											  new Functions.Date.Month() ,
											  new Functions.Date.Year() ,
											  new Functions.Date.Hour() ,
											  new Functions.Date.Minute() ,
											  new Functions.Date.Seconds() ,
											  new Functions.Date.AddYears() ,
											  new Functions.Date.AddMonths() ,
											  new Functions.Date.AddDays() ,
											  new Functions.Date.AddHours() ,
											  new Functions.Date.AddMinutes() ,
											  new Functions.Date.AddSeconds() ,
											  new Functions.Date.BeginOfMonth() ,
											  new Functions.Date.EndOfMonth() ,
											  new Functions.Date.BeginOfYear() ,
											  new Functions.Date.EndOfYear() ,
											  new Functions.Date.DaysInMonth() ,
											  new Functions.Date.FloorDay() ,
											  new Functions.Date.DaysBetween() ,
											  new Functions.Date.MonthsBetween() ,
											  new Functions.Date.BeginOfQuarter() ,
											  new Functions.Date.EndOfQuater() ,
											  new Functions.Date.ToDate() ,
											  new Functions.Date.FormatDate()
			                              })
			{
				o.Add(op,tokEnum.tFunction);
			}
		}

		/// <summary>
		/// Trims the text, then replaces each character outside ValidValueChars with '_', so the
		/// result reads as a single value word. For example " net-pay " becomes "net_pay". Empty or
		/// all-space input returns "".
		/// </summary>
		public static string GetLegalName(string s)
		{
			string name="";
			string cleaned=s.Trim();
			for(int i=0;i<cleaned.Length;i++)
			{
				char c=cleaned[i];
				if (ValidValueChars.IndexOf(c)==-1)
				{
					name+='_';
				}
				else
				{
					name+=c;
				}
			}
			return name;
		}

		public void AddYourOperatorsTo(OperatorsCollector collector)
		{
			_Operators.AddYourOperatorsTo(collector);
		}

		/// <summary>
		/// Parses and evaluates in one step.
		/// </summary>
		public object calc(string str)
		{
			return Parce(str).GetValue();
		}
		/// <summary>
		/// Adds the basic value factories only when none are registered. Each call builds a fresh
		/// Calc, so no parsing state carries over between calls apart from the factory list.
		/// </summary>
		public Value Parce(string str)
		{
			if (_valueIdetifiers.Count==0)
			{
				AddBasicValueIdentifiersTo(this);
			}
			return new Calc(this,str).Parce();
		}

		/// <summary>
		/// Only calls GetValue, so a Value returned by Parce can be evaluated here later without
		/// reparsing.
		/// </summary>
		public object CalcParcedValue(Value val)
		{
			return val.GetValue();
		}

		/// <summary>
		/// External factory plus base operators, with no functions and no serialization check.
		/// </summary>
		public static parse CreateBlankWithoutSerializationCaseInSesitive(OperatorFactory factory)
		{
			var operators = new OperatorsCaseInSensitive();
			operators.Add(factory);
			var p = new parse(operators);
			p._checkSerialization = false;
			return p;
		}

		/// <summary>
		/// One parse run. _opr holds only operators, while _theStack holds operators and values
		/// interleaved, so reduce finds an operator's operands between it and the top.
		/// </summary>
		class Calc
		{
			OperatorsStack _opr;
			Stack _theStack;
			parse _parent;
			/// <summary>
			/// Read through the reader rather than copied, so these change on every gettok.
			/// </summary>
			internalOperator _tok
			{
				get
				{
					return _tokenReader._tok;
				}
			}
			object _tokval
			{
				get
				{
					return _tokenReader._tokval;
				}
			}
			TokenReader _tokenReader;
			/// <summary>
			/// Creates the reader over the text; Parce resets the stacks again before use.
			/// </summary>
			public Calc(parse parent,string s)
			{
				_parent=parent;
				_tokenReader=new TokenReader(this,s);
				_opr=new OperatorsStack();
				_theStack = new Stack();
			}

			/// <summary>
			/// Shift-reduce loop. Both stacks start with the end sentinel, so the table always has
			/// a row for the stack top and reduce's operand scan always has something to stop at.
			/// </summary>
			public Value Parce()
			{
			

				try
				{
					_opr.Clear();
					_theStack.Clear();
					_opr.Push(_tEof);
					_theStack.Push(_tEof);
					gettok();
          // Value tokens are shifted without a table lookup; any other token takes its action from
          // the table.
          for(;;) {
            if (_tok==_tVal)
            {
				// A value right after unary minus is reduced at once, so the minus binds only to
				// that value: "-2^2" becomes (-2) raised to 2.
				bool isPrevWasUmi = _opr.Peek().tokType==tokEnum.tUmi ;
				int p = shift();
				// shift returns nonzero only when the reader does; the loop then ends and Parce
				// returns null.
				if (p!=0)
				{
					break;
				}
				if (isPrevWasUmi)
				{
					reduce();
				}
            }
            else
            {
				switch(parse.WhatToDoWhenTokensMeet(_opr.Peek().tokType,_tok.tokType))
				{
					case actEnum.R:
						reduce();
						break;
					case actEnum.A:
						// Accept: the top of the value stack is the finished expression tree.
						return _theStack.Peek() as Value;
					case actEnum.S:
						shift();
						break;
					// Error actions become ParseException subclasses that carry the current reader
					// position.
					case actEnum.E1:
						throw new TokenReader.missingRightParenthesisException(_tokenReader);
					case actEnum.E2:
						throw new TokenReader.missingOperatorException(_tokenReader);
					case actEnum.E3:
						throw new TokenReader.unbalancedRightParenthesisException(_tokenReader);
					case actEnum.E4:
						throw new TokenReader.invalidFunctionArgumentException(_tokenReader);
				}
            }
          }
				}
				catch (TokenReader.ParseException e)
				{
					throw e;
				}
				catch(System.Exception e)
				{
					throw new TokenReader.ParseException(_tokenReader,e);
				}
				return null;
			}

			int gettok()
			{
				return _tokenReader.GetTok();
			}

			/// <summary>
			/// A value goes only to _theStack. An operator goes to both stacks as the same object,
			/// so reduce can find it by reference. Then the next token is read.
			/// </summary>
			int shift()
			{
				if (_tok == _tVal)
				{
					_theStack.Push(_tokval);
				}
				else if (_tok != null)
				{
					_opr.Push(_tok);
					_theStack.Push(_tok);
				}
				if (gettok() != 0)
				{
					return 1;
				}
				return 0;
			}

			/// <summary>
			/// Pops the top operator and skips commas, so comma-separated function arguments all
			/// stay on _theStack for one reduction.
			/// </summary>
			int reduce()
			{
				internalOperator op;
				do{
					op = _opr.Pop();
				}while(op.tokType == tokEnum.tComa);
				// A '(' met by an incoming ')' is dropped, and the operator beneath it, such as a
				// function name, is reduced instead; the ')' is consumed.
				if (op.tokType==tokEnum.tLpr && _tok.tokType==tokEnum.tRpr)
				{
					op = _opr.Pop();
					gettok();
				}
				if (op==_tRpr)
				{
					_opr.Pop();
					_theStack.Pop();
				}
				else
				{
					// Collects the Values from the stack top down to this operator into ops;
					// non-Value entries such as commas are dropped.
					bool isPrefix = false;
					OperatorParamsClass ops = new OperatorParamsClass();
					object o;
					while (( o = _theStack.Pop()) != op)
					{
						if (o is Value)
						{
							ops.Push(o as Value);
						}
					}
					// A Value directly beneath the operator is its left operand and sets isPrefix.
					// For "1+2" the stack reads sentinel, 1, +, 2: 2 is collected, + ends the
					// scan, and 1 is taken from beneath. For unary minus the sentinel sits
					// beneath, so no left operand is taken.
					Value ov = _theStack.Peek() as Value;
					if (ov != null)
					{
						ops.Push(_theStack.Pop() as Value);
						isPrefix = true;
					}
					// The new node replaces the operator and its operands and becomes an operand
					// for later reductions.
					_theStack.Push(new OperatorValueClass(op, ops, isPrefix));
				}
				return 0;
			}

			/// <summary>
			/// Reads the expression one token at a time and classifies each token as an operator or
			/// a value.
			/// </summary>
			class TokenReader
			{
				string _string2Parse;
				int _positionInString;
				public object _tokval;
				public internalOperator _tok;
				/// <summary>
				/// Starts at the end sentinel, so a leading '-' reads as unary minus.
				/// </summary>
				internalOperator _prevtok;
				bool _firsttok = true;
				Calc _parent;
				public TokenReader(Calc parent,string s)
				{
					_parent=parent;
					// Trimmed once, so GetToken never meets trailing spaces.
					_string2Parse=s.Trim();
					_positionInString=0;
					_prevtok=_tEof;
				}

				public void CheckSerializable()
				{
					if (_parent._parent._checkSerialization)
					{
						parse.CheckSerializable(_tok);
					}
				}

				/// <summary>
				/// GetTok returns 0 on every path; end of input shows instead as _tok set to the
				/// end sentinel.
				/// </summary>
				public int GetTok()
				{
					if (_firsttok)
					{
						_firsttok = false;
						_prevtok=_tEof;
					}
					string tok;
					if ((tok=GetToken()) == "")
					{
						_tok = _tEof;
						return 0;
					}
					// Text found in the operator table becomes that operator; any other text must
					// be accepted by a value factory.
					if ((_tok=_parent._parent._Operators[tok])!=null)
					{
						CheckSerializable();
						// '-' becomes unary unless it follows a value, ')' or a function: "2-3"
						// subtracts, while "-3", "(-3" and "2*-3" negate.
						if ((_tok == _tSub && (_prevtok != _tVal && _prevtok != _tRpr && _prevtok.tokType != tokEnum.tFunction)))
						{
							_tok = _tUmi;
						}
					}
					else
					{
						_tokval=GetValueForText(tok);
						_tok=_tVal;
					}
					_prevtok = _tok;
					return 0;
				}

				/// <summary>
				/// Text that no factory accepts raises invalidFunctionException, which names the
				/// text.
				/// </summary>
				private Value GetValueForText(string s)
				{
					Value v=null;
					foreach(ValueFactory vf in _parent._parent._valueIdetifiers)
					{
						if((v=vf.CreateValue(s))!=null)
						{
							return v;
						}
					}
					throw new invalidFunctionException(this,s);
				}

				/// <summary>
				/// Returns the next token text, or "" at the end. Quoted tokens keep their quotes,
				/// and a doubled quote inside them becomes one, so 'a''b' gives 'a'b'. Any other
				/// word runs until a space or a symbol. A symbol on its own is a token, and
				/// &lt;&gt;, &gt;= and &lt;= are read as two characters, so "a&gt;=b" gives a,
				/// &gt;=, b.
				/// </summary>
				private string GetToken()
				{
					string str="";
					if (_positionInString==_string2Parse.Length)
					{
						return str;
					}
					while(_positionInString<_string2Parse.Length && _string2Parse[_positionInString]==' ')
					{
						_positionInString++;
					}

					if (_string2Parse[_positionInString]=='\'')
					{
						while (true)
						{
							str  = str  +  _string2Parse[_positionInString];

							_positionInString++;
							if (_string2Parse[_positionInString]=='\'')
							{
								// A closing quote at the very end of the text ends the token at
								// once.
								if (_positionInString+1==_string2Parse.Length)
								{
									str  = str  +  _string2Parse[_positionInString];
									_positionInString++;
									return str.Trim();
								}
								if (_string2Parse[_positionInString+1]=='\'')
								{
									_positionInString++;
								}
								else 
									break;
							}
						}
						// Takes the closing quote plus any value characters right after it, so
						// 'x'y is one token.
						do
						{
							str  = str  +  _string2Parse[_positionInString];
							_positionInString++;
						}
						while(IsCurrentCharValueChar());
						return str.Trim();
					}
					// Stops at a space once some text is collected, or at a symbol.
					while (_positionInString<_string2Parse.Length && !(_string2Parse[_positionInString]==' ' && str!=""))
					{
						if (IsCurrentCharSymbol())
						{
							if (str=="") 
							{

								if (_positionInString+1<_string2Parse.Length && _string2Parse.Substring(_positionInString,2)=="<>")
								{
									str="<>";
									_positionInString+=2;
								}
								else
									if (_positionInString+1<_string2Parse.Length && _string2Parse.Substring(_positionInString,2)==">=")
								{
									str=">=";
									_positionInString+=2;
								}
									else
									if (_positionInString+1<_string2Parse.Length && _string2Parse.Substring(_positionInString,2)=="<=")
								{
									str="<=";
									_positionInString+=2;
								}
								else
								{
									str  = str  +  _string2Parse[_positionInString];
									_positionInString++;
								}
							}
							break;
						}
						str  = str  +  _string2Parse[_positionInString];
						_positionInString++;
					}
					return str.Trim();
				}

				/// <summary>
				/// Returns true for a symbol character, meaning one outside ValidValueChars.
				/// </summary>
				bool IsCurrentCharSymbol()
				{
					if (_positionInString>=_string2Parse.Length)
					{
						return false;
					}
					return parse.ValidValueChars.IndexOf(_string2Parse[_positionInString])==-1;
				}
				bool IsCurrentCharValueChar()
				{
					if (_positionInString>=_string2Parse.Length)
					{
						return false;
					}
					return parse.ValidValueChars.IndexOf(_string2Parse[_positionInString])!=-1;
				}

				/// <summary>
				/// Position is the reader's offset when the error was raised, just past the last
				/// token read.
				/// </summary>
				public class ParseException : Exception
				{
					public readonly int Position;
					public ParseException(TokenReader p,System.Exception inner):base("{0} in Expression \"{1}\" at position {2}",inner,inner.Message,p._string2Parse,p._positionInString)
					{
						Position=p._positionInString;
					}
					/// <summary>
					/// The message is passed through MultiLengualSupport.TranslateFormat with its
					/// parameters before the expression text and position are added.
					/// </summary>
					public ParseException(TokenReader p,string Error,params object[] formatParams):base("{0} in Expression \"{1}\" at position {2}",MultiLengualSupport.TranslateFormat(Error,formatParams),p._string2Parse,p._positionInString)
					{
						Position=p._positionInString;
					}
				}
				public class missingRightParenthesisException : ParseException
				{
					public missingRightParenthesisException(TokenReader p) : base(p,"Missing Right Parenthesis")
					{
					}
				}
				public class missingOperatorException : ParseException
				{
					public missingOperatorException(TokenReader p) : base(p,"Missing Operator")
					{
					}
				}
				public class unbalancedRightParenthesisException : ParseException
				{
					public unbalancedRightParenthesisException(TokenReader p) : base(p,"Un balanced right parenthesis")
					{
					}
				}
				public class invalidFunctionArgumentException : ParseException
				{
					public invalidFunctionArgumentException(TokenReader p) : base(p,"Invalid Function Argument")
					{
					}
				}
				public class invalidFunctionException : ParseException
				{
					public invalidFunctionException(TokenReader p,string funcName) : base(p,"Invalid Function {0}",funcName)
					{
					}	
				}
			}
		}


		/// <summary>
		/// Characters that can form value words: Latin letters, digits, '_', '.', '~' and Hebrew
		/// letters. Any other character is a symbol that ends a word, and '.' being included keeps
		/// decimals in one token.
		/// </summary>
		static readonly string ValidValueChars="abcdefghijklmnopqrstuvwxyz_ABCDEFGHIJKLMNOPQRSTUVWXYZ.1234567890~אבגדהוזחטיכךלמםנןסעפףצץקרשת";
		static actEnum[,] parseTbl;
		/// <summary>
		/// Runs once before any use of parse and fills the shared action table.
		/// </summary>
		static parse()
		{
			//init parse table
			var _=default(actEnum);
			var A=actEnum.A;
			var R=actEnum.R;
			var E1=actEnum.E1;
			var E2=actEnum.E2;
			var E3=actEnum.E3;
			// Rows are the stack top and columns the incoming token, both in tokEnum order; "_" is
			// the default action, used for shift. From loose to tight: or, and, comparisons,
			// + and -, * / and %, ^ (which groups from the right), then unary minus and functions.
			actEnum[,] parseTbl = new actEnum[,]
			{
            { R,  _,  R,  R,  _,  _,  _,  R,  R,  _,  R,  R },
            { R,  R,  R,  R,  _,  _,  _,  R,  R,  _,  R,  R },
            { _,  _,  R,  _,  _,  _,  _,  _,  R,  _,  R,  R },
            { _,  _,  R,  R,  _,  _,  _,  _,  R,  _,  R,  R },
            { R,  R,  R,  R,  _,  _,  _,  R,  R,  _,  R,  R },
            { R,  R,  R,  R,  R,  _,  _,  _,  R,  _,  R,  R },
            { R,  R,  R,  R,  R,  _,  R,  R,  R,  _,  R,  R },
            { _,  _,  R,  R,  _,  _,  _,  _,  R,  _,  R,  R },
            { _,  _,  _,  _,  _,  _,  _,  _,  _,  _,  R,  R },
            { _,  _,  _,  _,  _,  _,  _,  _,  _,  _,  _,  E1 },
            { R,  R,  R,  R,  R,  R,  R,  R,  R,  E2, R,  R },
            { _,  _,  _,  _,  _,  _,  _,  _,  R,  _,  E3, A  }
        };
			// Copies the local table into the static field that WhatToDoWhenTokensMeet reads.
			parse.parseTbl=parseTbl;
		}
		/// <summary>
		/// Indexes by the enums' numeric values, so tokEnum must map to 0..11 for the 12 by 12
		/// table; any other value throws IndexOutOfRangeException.
		/// </summary>
		public static actEnum WhatToDoWhenTokensMeet(tokEnum currentTok,tokEnum nextTok)
		{
			int x=(int)currentTok;
			int y=(int)nextTok;
			return parseTbl[x,y];
		}
	}

	/// <summary>
	/// Typed wrapper over Stack for operators. Peek and Pop use 'as', so an entry that is not an
	/// operator comes back null, and on an empty stack Stack throws InvalidOperationException.
	/// </summary>
	internal class OperatorsStack
	{
		Stack _stack;
		public OperatorsStack()
		{
			_stack = new Stack();
		}

		public void Clear()
		{
			_stack.Clear();
		}
		public internalOperator Peek()
		{
			return _stack.Peek() as internalOperator;
		}

		public internalOperator Pop()
		{
			return _stack.Pop() as internalOperator;
		}

		public void Push(internalOperator io)
		{
			_stack.Push(io);
		}
	}
}
