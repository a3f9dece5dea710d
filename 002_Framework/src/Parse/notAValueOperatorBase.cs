/*
 * Base for tokens that carry no value; asking their result type always throws.
 */
using System;

namespace Framework.Parse {
	[Serializable]
	public abstract class notAValueOperatorBase {
		public Type GetReturnType(OperatorParams param) {throw new Exception("Not a value operator");}
	}
}
