/*
 * Holds the label, visibility, enabled, read-only and image state of one variable and copies each
 * change to every registered control. AddControl brings a new control up to the current state, so
 * the order of adds and setter calls does not matter.
 */
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;

namespace Framework.UI
{
	/// <summary>
	/// The controls that show one variable. Label, state and image are kept here and pushed to every
	/// control, including those added later. As a Variable it holds no value: displaying, listening,
	/// serializing and storing do nothing.
	/// </summary>
	public class ControlsContainer : Framework.Variables.Variable, IEnumerable
	{
		private ArrayList _controls = new ArrayList();
		private string _label;
		private bool _visible = true;
		private bool _enabled = true;
		private bool _readOnly;
		private Image _image;

		public string Label
		{
			get { return _label; }
		}

		/// <summary>
		/// The stored label is the result of MultiLengualSupport.TranslateFormat, not the raw
		/// argument. Until this runs, _label is null, and controls added before then are given
		/// null.
		/// </summary>
		public void SetLabel(string label, params object[] formatParams)
		{
			_label = MultiLengualSupport.TranslateFormat(label, formatParams);
			foreach (Control c in _controls)
				c.SetLabel(_label);
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				foreach (Control c in _controls)
					c.SetVisible(value);
			}
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				foreach (Control c in _controls)
					c.SetEnabled(value);
			}
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				foreach (Control c in _controls)
					c.SetReadOnly(value);
			}
		}

		/// <summary>
		/// Read-only is pushed only when it is true, so a new control keeps its own read-only state
		/// otherwise. The image goes only to controls that implement ImageableItem, and only once
		/// one has been set.
		/// </summary>
		public void AddControl(Control c)
		{
			_controls.Add(c);
			c.SetLabel(_label);
			c.SetEnabled(_enabled);
			c.SetVisible(_visible);
			if (_readOnly)
				c.SetReadOnly(true);
			if (_image != null && c is ImageableItem)
				((ImageableItem)c).SetImage(_image);
		}

		public void SetImage(Image image)
		{
			_image = image;
			foreach (Control c in _controls)
				if (c is ImageableItem)
					((ImageableItem)c).SetImage(image);
		}

		/// <summary>
		/// This is the ArrayList's enumerator, so calling AddControl while enumerating makes the
		/// enumeration throw.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _controls.GetEnumerator();
		}

		public void AddChangeListener(Framework.Variables.VariableChangeListener listener)
		{
		}

		public void RemoveChangeListener(Framework.Variables.VariableChangeListener listener)
		{
		}

		public void Display(ControlFactory ui)
		{
		}

		public void Serialize(SerializationInfo info, string name)
		{
		}

		public void DeSerialize(SerializationInfo info, string name)
		{
		}

		public void SaveTo(Framework.Storage.Saver saver, string name)
		{
		}

		public void LoadFrom(Framework.Storage.Loader loader, string name)
		{
		}
	}
}
