/*
 * Rectangle element for the form editor that fills its area with a back color and can outline it.
 * Its four settings are registered as properties, so any edit runs VarChanged, which enables
 * border color and width only while the border is shown and then tells the element's listeners.
 * The same settings are written and read under the keys bc, lc, lw and sb, and the class also acts
 * as its own factory.
 */
using System;
using System.Runtime.Serialization;
using Framework.Variables;
namespace Framework.FormEditor.DrawableElements.Elements
{
	[Serializable]
	public class Rectangle : SimpleDrawableElementBase, ISerializable, SimpleDrawableElementFactory
	{


		private ColorVar _backColor;
		private ColorVar _lineColor;
		private FloatVar _lineWidth;
		private BoolVar	_showBorder;
		public Rectangle() : base()
		{
			init();
		}

		private void init()
		{
			// Registration order is the order ShowProperties lists them in the property area.
			AddProperty(_backColor = new ColorVar("Back Color", System.Drawing.Color.Transparent));
			AddProperty(_showBorder = new BoolVar("Show Border", true));
			AddProperty(_lineColor = new ColorVar("Border Color", System.Drawing.Color.Black));
			AddProperty(_lineWidth = new FloatVar("Border Width", 0.1f, 2));
		}

		public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
		{
			// The fill comes first so the border, when shown, is drawn over it.
			g.FillRectangle(_backColor.Val, rect);
			if(_showBorder.Val)
				g.DrawRectangle(_lineColor.Val, rect, _lineWidth.Val);
		}

		protected override void VarChanged()
		{
			bool bstate = _showBorder.Val;
			_lineColor.Enabled = bstate;
			_lineWidth.Enabled = bstate;
			base.VarChanged();
		}

		public override string ToString()
		{
			return MultiLengualSupport.Translate("Rectangle");
		}
		/// <summary>
		/// Reads a stored rectangle back; the base constructor still runs first and sets up
		/// _varChange.
		/// </summary>
		public Rectangle(SerializationInfo info, StreamingContext context)
		{
			// init must come first so the variables exist before their stored values are read; the
			// keys must match those in GetObjectData.
			init();
			_backColor.DeSerialize(info, "bc");
			_lineColor.DeSerialize(info, "lc");
			_lineWidth.DeSerialize(info, "lw");
			_showBorder.DeSerialize(info, "sb");
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			_backColor.Serialize(info, "bc");
			_lineColor.Serialize(info, "lc");
			_lineWidth.Serialize(info, "lw");
			_showBorder.Serialize(info, "sb");
		}
		#region SimpleDrawableElementFactory Members

		public SimpleDrawableElement CreateDrawableElement()
		{
			return new Framework.FormEditor.DrawableElements.Elements.Rectangle();
		}

		#endregion

		#region SimpleDrawableElement Members

		public override System.Drawing.SizeF GetPreferredSize(SizeCalcualtorHelper helper)
		{
			// The preferred size is a fixed 20 by 5; the helper is not consulted.
			return new System.Drawing.SizeF(20, 5);
		}

		#endregion

		public bool ShowBorder
		{
			get
			{
				return _showBorder.Val;
			}
			set
			{
				_showBorder.Val = value;
			}
		}
	}
}
