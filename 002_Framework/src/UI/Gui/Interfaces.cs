/*
 * Font and color use the same control and listener pair as the value kinds in Framework.UI:
 * SetValue on the control, and ValueChanged and AddControl on the listener.
 */
using System.Drawing;

namespace Framework.UI.Gui
{
	public interface FontControl : Framework.UI.Control
	{
		void SetValue(Font font);
	}

	public interface FontControlListener
	{
		void ValueChanged(Font font);
		void AddControl(FontControl c);
	}

	public interface ColorControl : Framework.UI.Control
	{
		void SetValue(Color color);
	}

	public interface ColorControlListener
	{
		void ValueChanged(Color color);
		void AddControl(ColorControl c);
	}
}
