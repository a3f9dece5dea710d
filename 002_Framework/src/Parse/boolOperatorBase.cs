/*
 * Gives bool as the result type for every operator derived from it.
 */
using System;

namespace Framework.Parse {
	[Serializable]
	public abstract class boolOperatorBase {
		public Type GetReturnType(OperatorParams param) {return typeof(bool);}
	}
}
