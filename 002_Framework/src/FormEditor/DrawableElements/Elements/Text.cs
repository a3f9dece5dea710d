/*
 * A drawable element that paints one string in its colour with a font shared by all texts, and
 * takes its preferred size from measuring that string. Its text and colour are properties,
 * serialized under the keys "t" and "c".
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Framework.Variables;

namespace Framework.FormEditor.DrawableElements.Elements
{
	/// <summary>
	/// A line of text in a colour; as a factory it makes new texts with its own text.
	/// </summary>
	[Serializable]
	public class Text : SimpleDrawableElementBase, ISerializable, SimpleDrawableElementFactory
	{
		private static Font _font = new Font("Tahoma", 10);
		private StringVar _text;
		private ColorVar _color;

		public Text(string text)
		{
			init(text);
		}

		private void init(string text)
		{
			AddProperty(_text = new StringVar("Text", text));
			AddProperty(_color = new ColorVar("Color", Color.Black));
		}

		public override void Paint(DrawingBoard g, RectangleF rect)
		{
			g.DrawString(_text.Val, _font, _color.Val, rect, new StringFormat());
		}

		public override SizeF GetPreferredSize(SizeCalcualtorHelper helper)
		{
			return helper.MeasureString(_text.Val, _font);
		}

		public SimpleDrawableElement CreateDrawableElement()
		{
			// The new element copies only the current text; its colour starts black, as init sets
			// it.
			return new Text(_text.Val);
		}

		public override string ToString()
		{
			return MultiLengualSupport.Translate("Text");
		}

		public Text(SerializationInfo info, StreamingContext context)
		{
			// init must run first so that _text and _color exist for DeSerialize to fill; the null
			// text is replaced by the stored one.
			init(null);
			_text.DeSerialize(info, "t");
			_color.DeSerialize(info, "c");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			_text.Serialize(info, "t");
			_color.Serialize(info, "c");
		}
	}
}
