using System;
using System.Collections;

namespace Framework.Parse
{
	/// <summary>
	/// The arguments of one operator call; the first Pop gives the first argument as written.
	/// Enumerating gives the values not yet popped.
	/// </summary>
	public interface OperatorParams : IEnumerable
	{
		void Push(Value o);
		object Pop();
		Value PopValueObject();
		int Count { get; }
		/// <summary>
		/// 1 is the first argument as written.
		/// </summary>
		Type GetReturnTypeOf(int paramNumber);
	}

	/// <summary>
	/// A node of a parsed expression: a literal or an operator with its arguments.
	/// </summary>
	public interface Value
	{
		object GetValue();
		/// <summary>
		/// The text of the expression, which parses back to the same value.
		/// </summary>
		string GetExpression();
		Type GetReturnType();
	}

	/// <summary>
	/// Reads a token as a value; returns null when the text is not its kind of value.
	/// </summary>
	public interface ValueFactory
	{
		Value CreateValue(string text);
	}

	/// <summary>
	/// An operator as the parser uses it: its place in the precedence table, its name and its
	/// calculation.
	/// </summary>
	public interface internalOperator
	{
		tokEnum tokType { get; }
		string Name { get; }
		object calc(OperatorParams val);
		Type GetReturnType(OperatorParams param);
	}

	/// <summary>
	/// Gives the operator for a name, or null when it does not know the name.
	/// </summary>
	public interface OperatorFactory
	{
		internalOperator GetOperatorFor(string expressionName);
		void AddYourOperatorsTo(OperatorsCollector collector);
	}

	/// <summary>
	/// Receives operator names, one call per name, for example to offer them for completion.
	/// </summary>
	public interface OperatorsCollector
	{
		void AddOperator(string name);
	}

	/// <summary>
	/// The operators a parser knows; the first factory added that knows a name wins.
	/// </summary>
	public interface iOperators
	{
		void Add(iParseOperator op, tokEnum tokType);
		void Add(OperatorFactory factory);
		internalOperator this[string operatorName] { get; }
		void AddYourOperatorsTo(OperatorsCollector collector);
	}

	/// <summary>
	/// Token types; the order is the order of the rows and columns of the precedence table in
	/// parse.
	/// </summary>
	public enum tokEnum { tAdd, tMul, tOr, tAnd, tPow, tUmi, tFunction, tBinary, tComa, tLpr, tRpr, tEof, tVal }

	/// <summary>
	/// What the parser does when two tokens meet: shift (S, the default, must stay 0), reduce,
	/// accept, or one of the errors.
	/// </summary>
	public enum actEnum { S = 0, R, A, E1, E2, E3, E4 }
}
