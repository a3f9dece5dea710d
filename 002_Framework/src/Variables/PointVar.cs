/*
 * Exposes an integer Point over a contained PointFVar. Reads truncate each coordinate with an int
 * cast, so 2.7 becomes 2, and writes convert the values back to floats.
 */
namespace Framework.Variables
{
	public class PointVar : VariableContainerBase
	{
		private PointFVar _baseVar;
 
		public PointVar(string label, System.Drawing.Point val) : base(label)
		{
			_baseVar = new PointFVar (label, new System.Drawing.PointF(val.X, val.Y), 0);
			AddContainedVariable(_baseVar);
		}

		public System.Drawing.Point Val
		{
			get
			{
				return new System.Drawing.Point((int)_baseVar.X, (int)_baseVar.Y);
			}
			set
			{
				_baseVar.Val = new System.Drawing.PointF(value.X, value.Y);
			}
		}

}
}
