using System;

namespace Framework.Parse
{
	/// <summary>
	/// Interface for all functions and operator classes
	/// </summary>
	public interface iParseOperator
	{
		/// <summary>
		/// Name of the Operator/Function
		/// </summary>
		string Operator { get; }
		/// <summary>
		/// operates the Function/Operator with a given set of parameters
		/// the parameters ALREADY HAVE THE PROPER datatype 
		/// (no further conversion should be neccecary) if it doesn't work
		/// an exception should be thrown...
		/// </summary>
		/// <param name="val">Already calculated paramters</param>
		/// <returns></returns>
		object Calc(OperatorParams val);
		/// <summary>
		/// For a given paramaters datatypes this function defines the return type
		/// for e.g. the deterministic/lazy scheme 
		/// </summary>
		/// <param name="param">Data types of the input parameters already determined before.</param>
		/// <returns></returns>
		Type GetReturnType(OperatorParams param);

	}
}
