namespace Framework.FrameWorkTypes.Float
{
	/// <summary>
	/// The smallest of the values added; 0 while none was added.
	/// </summary>
	public class MinInGroup
	{
		private bool _hasValue;
		private float _result;

		public void AddValue(float val)
		{
			if (!_hasValue || val < _result) _result = val;
			_hasValue = true;
		}

		public float Result
		{
			get { return _result; }
		}
	}

	/// <summary>
	/// The largest of the values added; 0 while none was added.
	/// </summary>
	public class MaxInGroup
	{
		private bool _hasValue;
		private float _result;

		public void AddValue(float val)
		{
			if (!_hasValue || val > _result) _result = val;
			_hasValue = true;
		}

		public float Result
		{
			get { return _result; }
		}
	}
}
