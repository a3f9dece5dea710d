using System;

namespace Framework.FormEditor
{
	/// <summary>
	/// A listener that ignores everything; subclasses override what they handle.
	/// </summary>
	[Serializable]
	public abstract class AUserListener : UserListener
	{
		public virtual void MouseMoved(User user)
		{
		}

		public virtual void MouseDown(User user)
		{
		}

		public virtual void MouseUp(User user)
		{
		}

		public virtual void UserCanceled(User user)
		{
		}
	}
}
