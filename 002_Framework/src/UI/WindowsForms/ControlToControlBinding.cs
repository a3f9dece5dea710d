/*
 * Keeps one Windows Forms control's position or size in step with another's. Each public static
 * method wraps the controls as positional elements, picks a private strategy, and builds a
 * binding. The binding subscribes to the source control's SizeChanged and LocationChanged events,
 * runs the strategy once at once, and runs it again on each event. Callers keep no reference to
 * the binding; the source control's event handlers keep it alive. Absolute strategies set the
 * target from the source's current geometry. Delta strategies remember the source's last edge or
 * size and move or resize the target by the difference, so the target's starting offset is kept.
 */
using System;
using System.Windows.Forms;
using Framework.UI.Positioning;

namespace Framework.UI.WindowsForms
{
	using Control = System.Windows.Forms.Control;
	public class ControlToControlBinding
	{

		/// <summary>
		/// Holds one strategy for each binding, and it is run for every event from the anchor.
		/// </summary>
		private BindingStrategy _stategy;


		private ControlToControlBinding(Control anchor,BindingStrategy strategy)
		{
			Init(anchor,strategy);
		}

		/// <summary>
		/// Only events from the anchor are watched, so changes made to the target alone start no
		/// update.
		/// </summary>
		private void Init(Control anchor,BindingStrategy strategy)
		{
			_stategy = strategy;
			anchor.SizeChanged +=new EventHandler(_anchor_SizeChanged);
			anchor.LocationChanged +=new EventHandler(_anchor_LocationChanged);
			// Running at once makes the absolute strategies take effect as soon as the binding is
			// made. The delta strategies see no change on this first call, because they read their
			// old value in the constructor.
			Apply();
		}



		private void Apply()
		{
			_stategy.ApplyChange();
		}

		private void _anchor_LocationChanged(object sender, EventArgs e)
		{
			Apply();
		}

		private void _anchor_SizeChanged(object sender, EventArgs e)
		{
			Apply();
		}



		/// <summary>
		/// Each call makes a new wrapper; strategies work through these wrappers rather than
		/// through the controls.
		/// </summary>
		public static ResizablePositionElement ConvertControlToPositionalElement(Control c)
		{
			return new ControlBridgeToPositionalElement(c);
		}
		

		public static void AlignToRight(Control source, Control target)
		{
			new ControlToControlBinding(source,new AlignToRightStrategy(ConvertControlToPositionalElement(source),ConvertControlToPositionalElement(target)));
		}

		private class AlignToRightStrategy: BindingStrategy
		{
			private PositionalElement _source;
			private PositionalElement _target;

			public AlignToRightStrategy(PositionalElement source,PositionalElement target)
			{
				_source = source;
				_target = target;
			}
			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				// Places the target one unit past the source's right edge. For example, source
				// Left 10 and Width 50 give target Left 61.
				_target.Left = _source.Left + _source.Width+1;

			}

			#endregion
		}

		public static void AlignToButtom(Control source, Control target)
		{
			new ControlToControlBinding(source,new AlignToButtomStrategy(ConvertControlToPositionalElement(source),ConvertControlToPositionalElement(target)));
		}

		private class AlignToButtomStrategy: BindingStrategy
		{
			private PositionalElement _source;
			private PositionalElement _target;

			public AlignToButtomStrategy(PositionalElement source,PositionalElement target)
			{
				_source = source;
				_target = target;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				// Places the target one unit below the source's bottom edge. For example, source
				// Top 20 and Height 30 give target Top 51.
				_target.Top = _source.Top + _source.Height + 1;

			}

			#endregion
		}




		/// <summary>
		/// Binds in both directions, so a resize of either control resizes the other. The first
		/// binding sets b to a's width at once, and the second then copies that same width back to
		/// a.
		/// </summary>
		public static void MatchWidth(Control a,Control b)
		{
			new ControlToControlBinding(a,new MatchWidthStrategy(ConvertControlToPositionalElement(a),ConvertControlToPositionalElement(b)));
			new ControlToControlBinding(b,new MatchWidthStrategy(ConvertControlToPositionalElement(b),ConvertControlToPositionalElement(a)));

		}
		private class MatchWidthStrategy: BindingStrategy
		{
			private PositionalElement _source;
			private ResizablePositionElement _target;

			public MatchWidthStrategy(PositionalElement source,ResizablePositionElement target)
			{
				_source = source;
				_target = target;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				// Copies the width only; the height and position of the target are not touched.
				_target.SetWidth(_source.Width);
			}

			#endregion
		}

		public static void BindHeightToBottom(Control source,Control target)
		{
			new ControlToControlBinding(source,new BindHeightToBottomClass(ConvertControlToPositionalElement(source),ConvertControlToPositionalElement(target)));
		}

		private class BindHeightToBottomClass: BindingStrategy
		{
			private ResizablePositionElement _target;
			private PositionalElement _source;
			/// <summary>
			/// Holds the source bottom from the last update, so only the change since that update
			/// is applied.
			/// </summary>
			private float _oldBottom;
			public BindHeightToBottomClass(PositionalElement source, ResizablePositionElement target)
			{
				_source = source;
				_target = target;
				_oldBottom = source.Top + source.Height;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldBottom != _source.Top + _source.Height)
				{
					// Example: the source bottom moves from 100 to 120 and a 40-high target
					// becomes 60 high. A move that leaves the bottom where it was has no effect.
					_target.SetHeight(_target.Height + (_source.Top + _source.Height) - _oldBottom);
				}
				// Updated on every call, so the next event is measured from the bottom as it is
				// now.
				_oldBottom = _source.Top + _source.Height;
			}

			#endregion
		}

		public static void BindWidthToRight(Control source,Control target)
		{
			new ControlToControlBinding(source,new BindWidthToRightClass(ConvertControlToPositionalElement(source),ConvertControlToPositionalElement(target)));
		}

		private class BindWidthToRightClass: BindingStrategy
		{
			private ResizablePositionElement _target;
			private PositionalElement _source;
			private float _oldRight;
			public BindWidthToRightClass(PositionalElement source, ResizablePositionElement target)
			{
				_source = source;
				_target = target;
				_oldRight = source.Left + source.Width;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldRight != _source.Left + _source.Width)
				{
					// Example: the source right edge moves from 100 to 90 and an 80-wide target
					// becomes 70 wide.
					_target.SetWidth(_target.Width + (_source.Left + _source.Width) - _oldRight);
				}
				_oldRight = _source.Left + _source.Width;
			}

			#endregion
		}



		/// <summary>
		/// Takes a PositionalElement, so the target can be any positioned element, not only a
		/// control.
		/// </summary>
		public static void BindLeftToRight(Control source,PositionalElement target)
		{
			new ControlToControlBinding(source,new BindLeftToRightClass(ConvertControlToPositionalElement(source),target));
		}

		public static void BindLeftToRight(Control source,Control target)
		{
			BindLeftToRight(source,ConvertControlToPositionalElement(target));
		}

		private class BindLeftToRightClass: BindingStrategy
		{
			private PositionalElement _target;
			private PositionalElement _source;
			private float _oldRight;
			public BindLeftToRightClass(PositionalElement source, PositionalElement target)
			{
				_source = source;
				_target = target;
				_oldRight = source.Left + source.Width;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldRight != _source.Left + _source.Width)
				{
					// Example: the source right edge moves from 100 to 110 and the target moves 10
					// to the right. Moving the source right and shrinking it by the same amount
					// leaves the target in place.
					_target.Left += (_source.Left + _source.Width) - _oldRight;
				}
				_oldRight = _source.Left + _source.Width;
			}

			#endregion
		}

		public static void BindLeftToWidth(Control source,PositionalElement target)
		{
			new ControlToControlBinding(source,new BindLeftToWidthClass(ConvertControlToPositionalElement(source),target));
		}

		public static void BindLeftToWidth(Control source,Control target)
		{
			BindLeftToWidth(source,ConvertControlToPositionalElement(target));
		}

		private class BindLeftToWidthClass: BindingStrategy
		{
			private PositionalElement _target;
			private PositionalElement _source;
			private float _oldWidth;
			public BindLeftToWidthClass(PositionalElement source, PositionalElement target)
			{
				_source = source;
				_target = target;
				_oldWidth = source.Width;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldWidth != _source.Width)
				{
					// Follows the source's width only, so moving the source without resizing it
					// leaves the target where it is.
					_target.Left += _source.Width - _oldWidth;
				}
				_oldWidth =  _source.Width;
			}

			#endregion
		}



		

		public static void BindTopToBottom(Control source, Control target)
		{
			BindTopToBottom(source, ConvertControlToPositionalElement(target) );
		}
		public static void BindTopToBottom(Control source,PositionalElement target)
		{
			new ControlToControlBinding(source,new BindTopToBottomClass(ConvertControlToPositionalElement(source),target));
		}

		private class BindTopToBottomClass: BindingStrategy
		{
			private PositionalElement _target;
			private PositionalElement _source;
			private float _oldBottom;
			public BindTopToBottomClass(PositionalElement source, PositionalElement target)
			{
				_source = source;
				_target = target;
				_oldBottom = source.Top + source.Height;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldBottom != _source.Top + _source.Height)
				{
					// Moves the target down or up by the change in the source's bottom edge,
					// keeping the gap between them.
					_target.Top += (_source.Top + _source.Height) - _oldBottom;
				}
				_oldBottom = _source.Top + _source.Height;
			}

			#endregion
		}


		public static void BindTopToHeight(Control source, Control target)
		{
			BindTopToHeight(source, ConvertControlToPositionalElement(target) );
		}
		public static void BindTopToHeight(Control source,PositionalElement target)
		{
			new ControlToControlBinding(source,new BindTopToHeightClass(ConvertControlToPositionalElement(source),target));
		}

		private class BindTopToHeightClass: BindingStrategy
		{
			private PositionalElement _target;
			private PositionalElement _source;
			private float _oldHeight;
			public BindTopToHeightClass(PositionalElement source, PositionalElement target)
			{
				_source = source;
				_target = target;
				_oldHeight = source.Height;
			}

			#region ControlToControlRelationPolicy Members

			public void ApplyChange()
			{
				if(_oldHeight != _source.Height)
				{
					// Follows the source's height only, so a change to the source's Top alone does
					// not move the target.
					_target.Top += _source.Height - _oldHeight;
				}
				_oldHeight = _source.Height;
			}

			#endregion
		}




		/// <summary>
		/// Makes two separate bindings on the same source, and both run on each of its events: one
		/// moves the target horizontally and the other vertically.
		/// </summary>
		public static void BindLocationToBottomRight(Control source,PositionalElement target)
		{
			BindLeftToRight(source,target);
			BindTopToBottom(source,target);
		}

		/// <summary>
		/// Moves the target by the source's size changes on both axes, leaving the target where it
		/// is when only the source moves.
		/// </summary>
		public static void BindLocationToSize(Control source,PositionalElement target)
		{
			BindLeftToWidth(source,target);
			BindTopToHeight(source,target);
		}

		/// <summary>
		/// Grows or shrinks the target by the movement of the source's right and bottom edges,
		/// through two separate bindings.
		/// </summary>
		public static void BindSizeToBottomRight(Control source, Control target)
		{
			BindWidthToRight(source, target);
			BindHeightToBottom(source, target);
		} 


		/// <summary>
		/// Strategies run with no arguments and use the source and target they captured at
		/// construction.
		/// </summary>
		private interface BindingStrategy
		{
			void ApplyChange();
		}
	}
}
