/*
 * Builds a form's main menu and a toolbar from displayable items. AddItem calls Display on an item
 * with a control factory; the factory makes a MenuItem or ToolBarButton bridge that registers
 * itself with the item's listener and passes clicks back to ActionRequested. Menu places are
 * dotted paths whose parts are translated and matched by text, with missing items created. The
 * menu and toolbar are made on first use: the menu reuses the form's existing one, and the toolbar
 * is docked at the top. An instance can also wrap an existing toolbar instead of a form.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms.MenuAndToolbar
{
	public class MenuAndToolbar {
		Form _form;
		WFImageList _imageList=new WFImageList();
		MainMenu _menu;
		/// <summary>
		/// When set, toolbar labels go to the tooltip instead of the button text.
		/// </summary>
		bool _noTextInToolBar;
		ToolBar _tb;

		MenuAndToolbar() {}
		public static MenuAndToolbar AttachMenuAndToolBarToForm(Form form) {
			MenuAndToolbar n=new MenuAndToolbar();			
			n._form=form;
			return n;
		}
		public static MenuAndToolbar AttachMenuAndToolBarToFormWithOutToolbarNotations(Form form) {
			MenuAndToolbar n=new MenuAndToolbar();			
			n._form=form;
			n._noTextInToolBar=true;
			return n;
		}
		/// <summary>
		/// Creates a toolbar the first time it is read, docks it at the top of the form and reuses
		/// it after that. An instance made by CreateToolBar already holds its toolbar and needs no form.
		/// </summary>
		public ToolBar ToolBar {
			get {
				if (_tb!=null) return _tb;
				AttachToToolBar(new ToolBar());
				_form.Controls.Add(_tb);
				_tb.Dock=DockStyle.Top;
				return _tb;
			}
		}


		public static MenuAndToolbar CreateToolBarWithoutNotation(ToolBar tb) {
			MenuAndToolbar n=CreateToolBar(tb);
			n._noTextInToolBar=true;
			return n;
		}
		public static MenuAndToolbar CreateToolBar(ToolBar tb) {
			MenuAndToolbar n=new MenuAndToolbar();
			n.AttachToToolBar(tb);
			return n;
		}
		/// <summary>
		/// An empty location adds the item straight to the main menu; otherwise the dotted path is
		/// resolved first. Both reach the menu through Menu, which reads the form, so this needs an
		/// instance created from a form.
		/// </summary>
		public MenuAndToolbar AddItemToMenu(string location,DisplayableVariable item) {
			if (location=="") {
				item.Display(new MainMenuControlFactory(this,this.Menu));
				return this;
			}
			item.Display(new MenuControlFactory(this,GetMenuItemForLocation(location)));
			return this;
		}
		/// <summary>
		/// Display runs once per factory, so the same item gets both a menu entry and a toolbar
		/// button.
		/// </summary>
		public MenuAndToolbar AddItem(string location,DisplayableVariable item) {
			AddItemToMenu(location,item);
			AddItemToToolBar(item);
			return this;
		}
		public Framework.Variables.ActionVariable AddItem(string location,string name,Command listener) {
			Framework.Variables.ActionVariable action=new Framework.Variables.ActionVariable(name,listener);
			AddItem(location,action);
			return action;
		}
		public Framework.Variables.ActionVariable AddItem(string location,string name,Command listener,Image image) {
			Framework.Variables.ActionVariable action=AddItem(location,name,listener);
			action.SetImage(image);
			return action;
		}
		public void AddItemToToolBar(DisplayableVariable item) {
			item.Display(new ToolBarControlFactory(this,this.ToolBar));
		}
		
		/// <summary>
		/// For "File.Open" this finds or creates "File" under the main menu, then "Open" under it,
		/// and returns the last one.
		/// </summary>
		private MenuItem GetMenuItemForLocation(string location) {
			MenuItem current=null;
			bool first=true;
			foreach(string subLocation in location.Split('.')) {
				if (first) {current=FindChild(this.Menu,subLocation);first=false;}
				else current=FindChild(current,subLocation);
			}
			return current;
		}
		/// <summary>
		/// Matches on the translated text and returns the first match; when none matches, a new
		/// item with the translated text is appended.
		/// </summary>
		private MenuItem FindChild(MenuItem m,string child) {
			string translatedChild=MultiLengualSupport.Translate(child);
			foreach(MenuItem i in m.MenuItems)
				if (i.Text==translatedChild) return i;
			MenuItem newItem=new MenuItem(translatedChild);
			m.MenuItems.Add(newItem);
			return newItem;			
		}

		private MenuItem FindChild(MainMenu m,string child) {
			string translatedChild=MultiLengualSupport.Translate(child);
			foreach(MenuItem i in m.MenuItems)
				if (i.Text==translatedChild) return i;
			MenuItem newItem=new MenuItem(translatedChild);
			m.MenuItems.Add(newItem);
			return newItem;			
		}
		/// <summary>
		/// Reuses the form's menu when it has one, so items merge into it; otherwise a new MainMenu
		/// is set on the form.
		/// </summary>
		private MainMenu Menu {
			get {
				if (_menu!=null) return _menu;
				if (_form.Menu!=null) {
					_menu=_form.Menu;		
					return _menu;
				}
				_menu=new MainMenu();
				_form.Menu=_menu;
				return _menu;
			}
		}


		/// <summary>
		/// MenuItem raises Click itself, so this bridge subscribes directly; toolbar buttons
		/// instead reach their bridge through the toolbar's ButtonClick.
		/// </summary>
		class MenuItemBridgeToActionControl : MenuItem,ActionControl {
			MenuAndToolbar _parent;
			ActionControlListener _listener;
			public MenuItemBridgeToActionControl(MenuAndToolbar parent,ActionControlListener listener):base() {
				this._parent=parent;
				this._listener=listener;
				// AddControl runs before the factory adds this item to its menu, so whatever the
				// listener sets now lands on an item not yet in any menu.
				_listener.AddControl(this);
				this.Click+=new EventHandler(MenuItemBridgeToActionControl_Click);
			}

			private void MenuItemBridgeToActionControl_Click(object sender, EventArgs e) {
				_listener.ActionRequested();
			}

			#region ActionControl Members

			public void SetLabel(string l) {
				this.Text=l;
			}

			public void SetEnabled(bool v) {
				this.Enabled=v;
			}

			public void SetVisible(bool v) {
				this.Visible=v;
			}

			/// <summary>
			/// Read-only has no meaning for a menu entry and is ignored.
			/// </summary>
			public void SetReadOnly(bool v) {}
			#endregion
		}
		class ToolBarItemBridgeToActionControl : ToolBarButton,ActionControl,Framework.OldFramework.Windows.Forms.ImageableItem {
			MenuAndToolbar _parent;
			ActionControlListener _listener;
			public ToolBarItemBridgeToActionControl(MenuAndToolbar parent,ActionControlListener listener):base() {
				this._parent=parent;
				this._listener=listener;
				_listener.AddControl(this);
			}
			#region ActionControl Members

			/// <summary>
			/// Each setter returns early when the value already matches, so no property is
			/// reassigned.
			/// </summary>
			public void SetLabel(string l) {
				if (_parent._noTextInToolBar) {
					if (this.ToolTipText==l) return;
					this.ToolTipText=l;
					return;
				}
				if (this.Text==l) return;
				this.Text=l;
			}

			public void SetEnabled(bool v) {
				if (v==this.Enabled) return;
				this.Enabled=v;
			}

			public void SetVisible(bool v) {
				if (this.Visible==v) return;
				this.Visible=v;
			}

			public void SetReadOnly(bool v) {}
			#endregion

			#region Framework.OldFramework.Windows.Forms.ImageableItem Members
			/// <summary>
			/// The image list hands back an index, which works because AttachToToolBar gave the
			/// toolbar that same list.
			/// </summary>
			public void SetImage(Image i) {
				this.ImageIndex=_parent._imageList.GetIndexOf(i);
			}
			#endregion

			internal void Click() {
				_listener.ActionRequested();
			}
		}

		/// <summary>
		/// Only action controls are overridden; other control kinds use the base class behaviour.
		/// </summary>
		class MenuControlFactory:ControlFactoryDefaultNull {
			MenuAndToolbar _parent;
			MenuItem _parentMenu;
			public MenuControlFactory(MenuAndToolbar parent,MenuItem parentMenu) {
				this._parent=parent;
				this._parentMenu=parentMenu;			
			}
			public override void AddActionControl(ActionControlListener listener) {
				MenuItemBridgeToActionControl r=new MenuItemBridgeToActionControl(_parent,listener);
				_parentMenu.MenuItems.Add(r);
			}		
		}

		class MainMenuControlFactory:ControlFactoryDefaultNull {
			MenuAndToolbar _parent;
			MainMenu _parentMenu;
			public MainMenuControlFactory(MenuAndToolbar parent,MainMenu parentMenu) {
				this._parent=parent;
				this._parentMenu=parentMenu;			
			}
			public override void AddActionControl(ActionControlListener listener) {
				MenuItemBridgeToActionControl r=new MenuItemBridgeToActionControl(_parent,listener);
				_parentMenu.MenuItems.Add(r);
			}		
		}

		
		class ToolBarControlFactory : ControlFactoryDefaultNull {
			MenuAndToolbar _parent;
			ToolBar _tb;
			public ToolBarControlFactory(MenuAndToolbar parent,ToolBar tb) {
				this._parent=parent;
				_tb=tb;
			}
			public override void AddActionControl(ActionControlListener listener) {
				ToolBarItemBridgeToActionControl r=new ToolBarItemBridgeToActionControl(_parent,listener);
				_tb.Buttons.Add(r);
			}
		}	
		/// <summary>
		/// Throws when a toolbar is already held, so it can run only once per instance; it wires
		/// clicks, the shared image list and flat style.
		/// </summary>
		public void AttachToToolBar(ToolBar tb) {
			if (_tb!=null) throw new Exception("Can't Do that - toolbar allready initialized");
			this._tb=tb;
			_tb.ButtonClick += new ToolBarButtonClickEventHandler(_tb_ButtonClick);
			_tb.ImageList=_imageList.ImageList;
			this._tb.Appearance=ToolBarAppearance.Flat;
		}
		void DecorateToolBar(ToolBar tb) {
		}

		
		/// <summary>
		/// A click on a bridge runs its action; a click on a separator does nothing.
		/// </summary>
		private void _tb_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			if (e.Button is ToolBarItemBridgeToActionControl)
				(e.Button as ToolBarItemBridgeToActionControl).Click();
		}

		public void AddToolBarSeperator() {
			ToolBarButton sep=new ToolBarButton();
			sep.Style=ToolBarButtonStyle.Separator;
			ToolBar.Buttons.Add(sep);
		}
		/// <summary>
		/// A "-" text makes the menu item draw as a separator line. An empty location finds or makes
		/// a top-level item for the empty name.
		/// </summary>
		public void AddMenuSeperator(string location) {
			MenuItem sep=new MenuItem();
			sep.Text="-";
			GetMenuItemForLocation(location).MenuItems.Add(sep);	
		}

		public void AddSeperator(string location) {
			AddToolBarSeperator();
			AddMenuSeperator(location);
		}

		/// <summary>
		/// Reads _tb directly, not the ToolBar property, so the toolbar must already exist.
		/// </summary>
		public int ToolBarHeight {
			get { return _tb.Height;}
		}

		/// <summary>
		/// Like ToolBarHeight, this needs the toolbar to exist already.
		/// </summary>
		public void SetToolBarWidth(int value) {
			_tb.Width=value;
		}
		/// <summary>
		/// Empties only a menu and toolbar this instance has already used; a form menu never read
		/// through Menu is left as is.
		/// </summary>
		internal void Clear() {
			ClearMenu();
			ClearToolBar();
		}
		private void ClearMenu() {
			if (_menu==null) return;
			_menu.MenuItems.Clear();
		}
		private void ClearToolBar() {
			if (this._tb==null) return;
			this._tb.Buttons.Clear();
		}

	}



}
