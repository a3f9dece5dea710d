/*
 * Size variable stored as a PointFVar with the width in X and the height in Y, plus a separate
 * Height FloatVar that can be shown on its own. A binding copies changes between the two. Only the
 * point is serialized, so after deserialization the height copy is set again from Y.
 */
using System.Runtime.Serialization;
 
 
namespace Framework.Variables
{
	public class SizeFVar : VariableContainerBase
	{
		public enum Mode
		{
			AreaInUnitsT
		}

		private PointFVar _baseVar;
		private FloatVar _height;

		public SizeFVar(string label, System.Drawing.SizeF val) : base (label)
		{
			init(label, val, 9999);
		}
		public SizeFVar(string label, System.Drawing.SizeF val, int persision) : base (label)
		{
			init(label, val, persision);
		}
		/// <summary>
		/// Nothing reads the mode yet.
		/// </summary>
		public SizeFVar(string label, System.Drawing.SizeF val, Mode mode) : this (label, val)
		{
		}
		public SizeFVar(string label, int persision) : base (label)
		{
			init(label, new System.Drawing.SizeF(), persision);
		}
		private void init(string label, System.Drawing.SizeF val, int persision)
		{
			// The width goes into X and the height into Y.
			_baseVar = new PointFVar(label, new System.Drawing.PointF(val.Width, val.Height), persision);
			AddContainedVariable(_baseVar);

			// Seeded from Y and left out of serialization, since it only mirrors Y.
			_height = new FloatVar("Height", _baseVar.Y);
			AddNonSerializableContainedVariable(_height);

			// The point is side A and the height variable side B of the binding.
			VariableBase.Bind2Variables(_baseVar, _height, new heightBinding(this));

		}

		public System.Drawing.SizeF Val
		{
			get
			{
				// Converts the point back, with X as the width and Y as the height.
				return new System.Drawing.SizeF(_baseVar.Val);
			}
			set
			{
				_baseVar.Val = new System.Drawing.PointF(value.Width, value.Height);
			}
		}

		public float Width
		{
			get
			{
				return _baseVar.X;
			}
			set
			{
				_baseVar.X = value;
			}
		}
		public float Height
		{
			get
			{
				return _baseVar.Y;
			}
			set
			{
				_baseVar.Y = value;
			}
		}

		public void DisplayHeight(Framework.UI.Area area)
		{
			area.Add(_height);

		}
		public override void Display(Framework.UI.ControlFactory ui)
		{
			// Only the point is shown here; the height variable appears only through
			// DisplayHeight.
			_baseVar.Display(ui);
		}

		public override void DeSerialize(SerializationInfo info, string name)
		{
			base.DeSerialize (info, name);
			// The height copy is not serialized, so it is set again from the restored Y.
			_height.Val = _baseVar.Val.Y;
		}
		
		private class heightBinding : VariableBinding 
		{
			private SizeFVar _parent;
			public heightBinding(SizeFVar parent)
			{
				_parent = parent;
			}


			//inherited from variableBinding
			public void VariableAChanged()
			{
				// A change in the point is copied into the height variable.
				_parent._height.Val = _parent.Height;
			}
			//inherited from variableBinding
			public void VariableBChanged()
			{
				// A change in the height variable is written into the point's Y.
				_parent.Height = _parent._height.Val;
			}
		}
	}
}
