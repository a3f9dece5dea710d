/*
 * IDataObject holding one object fixed at construction, where a format is either a Type or a
 * type's full name. Each GetData returns the whole object when the matching GetDataPresent check
 * passes and null otherwise, and autoConvert flags are ignored.
 */
using System;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	class DragAndDropDataObject : IDataObject
	{
		private object _data;

		public DragAndDropDataObject(object data)
		{
			_data = data;
		}

		public Object GetData(Type format)
		{
			if(GetDataPresent(format))
			{
				return _data;
			}
			return null;
		}

		public Object GetData(String format)
		{
			if(GetDataPresent(format))
			{
				return _data;
			}
			return null;
		}

		public Object GetData(String format, bool autoConvert)
		{
			return GetData(format);
		}

		public bool GetDataPresent(Type format)
		{
			if(format == null)
				return false;
			// This passes for the object's class, any base class or any interface, e.g.
			// typeof(Control) for a Button.
			return format.IsInstanceOfType(_data);
		}

		public bool GetDataPresent(String format)
		{
			// By name, only the exact class name, System.Object or an implemented interface name
			// passes; a base class name such as System.Windows.Forms.Control fails for a Button.
			if(_data.GetType().FullName == format)
				return true;
			if(format == typeof(Object).FullName)
				return true;
			Type [] types = _data.GetType().GetInterfaces();
			foreach (Type type in types)
			{
				if(type.FullName == format)
				{
					return true;
				}
			}
			return false;
		}

		public bool GetDataPresent(String format, bool autoConvert)
		{
			return GetDataPresent(format);
		}

		public String[] GetFormats()
		{
			// Only interface names are listed; the class's own name, which GetDataPresent accepts,
			// is not among them.
			Type[] types = _data.GetType().GetInterfaces();
			String[] names = new String[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				names[i] = types[i].FullName;
			}
			return names;
		}

		public String[] GetFormats(bool autoConvert)
		{
			return GetFormats();
		}

		public void SetData(Object data)
		{
			throw new Exception("The method or operation is not implemented.");
		} 
 
		public void SetData(Type format, Object data)
		{
			throw new Exception("The method or operation is not implemented.");
		} 
 
		public void SetData(String format, Object data)
		{
			throw new Exception("The method or operation is not implemented.");
		} 
 
		public void SetData(String format, bool autoConvert, Object data)
		{
			throw new Exception("The method or operation is not implemented.");
		}


	}
}
