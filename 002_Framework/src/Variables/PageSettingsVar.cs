/*
 * Edits page settings as six variables: paper kind, landscape and four margins in millimeters. The
 * printer settings behind them are static and shared by all instances. Any change to one of the
 * six re-runs GetPageSettings, which sets landscape, the matching paper size and the margins on
 * the PageSettings got from DefaultPageSettings. SetPrinterSettings swaps the printer for every
 * instance at once, and Apply hands printer and page settings to a PrintDocument. Values persist
 * either through SerializationInfo with fixed keys or through Saver and Loader with keys prefixed
 * by the given name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;
using Framework.Serialization;
using Framework.Storage;
using Framework.FrameWorkTypes;
using Framework.UI;
using System.Drawing.Printing;

namespace Framework.Variables
{
	public class PageSettingsVar: Variable, Serializable,VariableChangeNotifyer, Storable, DisplayableVariable
	{		
		private ObjectVar _paperKind;
		private BoolVar _landscape;
		private IntVar _topMargin;
		private IntVar _leftMargin;
		private IntVar _rightMargin;
		private IntVar _bottomMargin;
		/// <summary>
		/// Re-read from the printer on every GetPaperSizes call.
		/// </summary>
		private static PrinterSettings.PaperSizeCollection _paperSizes;
		private static PrinterSettings _printerSettings = new PrinterSettings();

		public PageSettingsVar(string label)
		{		
			_paperKind = ObjectVar.Create("Paper Size",_printerSettings.DefaultPageSettings.PaperSize.Kind,CreateOptions());
			_landscape = new BoolVar("Landscape",false);
			_topMargin = new IntVar("Top Margin", 25);
			_leftMargin = new IntVar("Left Margin", 19);
			_rightMargin = new IntVar("Right Margin", 19);
			_bottomMargin = new IntVar("Bottom Margin", 25);



			myVariableChangeListener listener = new myVariableChangeListener(this);
			_paperKind.AddChangeListener(listener);
			_landscape.AddChangeListener(listener);
			_topMargin.AddChangeListener(listener);
			_rightMargin.AddChangeListener(listener);
			_leftMargin.AddChangeListener(listener);
			_bottomMargin.AddChangeListener(listener);
			GetPageSettings();
		}


		private static PrinterSettings.PaperSizeCollection GetPaperSizes()
		{
			_paperSizes = null;
			_paperSizes = _printerSettings.PaperSizes;
			return _paperSizes;
		}

		private class myVariableChangeListener: VariableChangeListener
		{
			private PageSettingsVar _parent;
			public myVariableChangeListener(PageSettingsVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged()
			{
				_parent.GetPageSettings();
			}
		}

		/// <summary>
		/// Built from the printer's paper kinds by the first CreateOptions call and reused
		/// afterwards, even if SetPrinterSettings later changes the printer.
		/// </summary>
		private static ArrayList _optionalPaperSizes;

		private static ArrayList CreateOptions()
		{
			if (_optionalPaperSizes != null)
				return _optionalPaperSizes;

			_optionalPaperSizes = new ArrayList();
			foreach(PaperSize paperSize in GetPaperSizes())
				_optionalPaperSizes.Add(paperSize.Kind);
			return _optionalPaperSizes;
		}

		/// <summary>
		/// Matches the selected kind against the printer's current sizes; if the printer has no
		/// size of that kind, the first size it lists is used instead.
		/// </summary>
		private PaperSize GetPaperSize()
		{
			foreach(PaperSize ps in GetPaperSizes())
			{
				if (ps.Kind == (PaperKind)_paperKind.Val) 
					return ps;
			}
			return GetPaperSizes()[0];
		}

		/// <summary>
		/// Bounds and Margins are in hundredths of an inch, and 0.254 turns them into millimeters:
		/// a width of 850 with margins of 74 each gives (850 − 148) × 0.254 ≈ 178.3 mm.
		/// </summary>
		public SizeF PrintableSizeInMilimeters
		{
			get
			{
				PageSettings pageSettings = GetPageSettings();	
				return new SizeF((pageSettings.Bounds.Width - pageSettings.Margins.Left - pageSettings.Margins.Right)*0.254f,
					(pageSettings.Bounds.Height - pageSettings.Margins.Top - pageSettings.Margins.Bottom)*0.254f);
			}
		}
		public void Display (ControlFactory ui)
		{						
			_paperKind.Display(ui);
			_landscape.Display(ui);
			_topMargin.Display(ui);
			_leftMargin.Display(ui);
			_rightMargin.Display(ui);
			_bottomMargin.Display(ui);
		}

		/// <summary>
		/// Static: on OK the chosen settings replace the ones every instance uses, while Cancel
		/// keeps the old ones.
		/// </summary>
		public static void SetPrinterSettings()
		{
			PrintDialog d = new PrintDialog();

			d.PrinterSettings = _printerSettings;

			if (d.ShowDialog() == DialogResult.OK)
				_printerSettings = d.PrinterSettings;
			d.Dispose();

		}

		public void Apply(System.Drawing.Printing.PrintDocument printDoc)
		{
			printDoc.PrinterSettings = _printerSettings;
			PageSettings pageSettings = GetPageSettings();
			printDoc.DefaultPageSettings = pageSettings;
			printDoc.DefaultPageSettings.Margins = pageSettings.Margins;
		}

		private PageSettings GetPageSettings()
		{
			PageSettings ps = _printerSettings.DefaultPageSettings;
			ps.Landscape = _landscape.Val;			
			ps.PaperSize = GetPaperSize();
			// Millimeter margins become hundredths of an inch, truncated by the int cast: 25 mm
			// gives 25 / 0.254 ≈ 98.4, so 98, and 19 mm gives 74.
			ps.Margins = new Margins((int)(_leftMargin.Val/0.254),(int)(_rightMargin.Val/0.254),(int)(_topMargin.Val/0.254),(int)(_bottomMargin.Val/0.254));			
			return ps;
		}


		/// <summary>
		/// Keys are fixed strings that match the ones DeSerialize reads.
		/// </summary>
		public void Serialize(SerializationInfo info, string name)
		{
			_landscape.Serialize(info,"landscape");
			_paperKind.Serialize(info,"pageSize");					
			_bottomMargin.Serialize(info,"bottomMargin");
			_rightMargin.Serialize(info,"rightMargin");
			_leftMargin.Serialize(info,"leftMargin");
			_topMargin.Serialize(info,"topMargin");
		}

		/// <summary>
		/// Margins are read in one try block, so a missing or unreadable margin key stops the ones
		/// after it. Those keep their current values, such as the constructor defaults on a new
		/// object.
		/// </summary>
		public void DeSerialize(SerializationInfo info, string name)
		{
			_paperKind.DeSerialize(info,"pageSize");									
			_landscape.DeSerialize(info,"landscape");			
			try
			{
				_topMargin.DeSerialize(info,"topMargin");
				_leftMargin.DeSerialize(info,"leftMargin");
				_rightMargin.DeSerialize(info,"rightMargin");
				_bottomMargin.DeSerialize(info,"bottomMargin");
			}
			catch
			{				
			}
			GetPageSettings();
			
		}

		public void SaveTo(Saver saver, string name)
		{
			_paperKind.SaveTo(saver, name + " pageSize");
			_landscape.SaveTo(saver, name + " landscape");
			_topMargin.SaveTo(saver, name + " topMargin");
			_leftMargin.SaveTo(saver, name + " leftMargin");
			_rightMargin.SaveTo(saver, name + " rightMargin");
			_bottomMargin.SaveTo(saver, name + " bottomMargin");
		}

		/// <summary>
		/// Each value that can't be read keeps its current one.
		/// </summary>
		public void LoadFrom(Loader loader, string name)
		{
			_paperKind.LoadFrom(loader, name + " pageSize");
			_landscape.LoadFrom(loader, name + " landscape");
			_topMargin.LoadFrom(loader, name + " topMargin");
			_leftMargin.LoadFrom(loader, name + " leftMargin");
			_rightMargin.LoadFrom(loader, name + " rightMargin");
			_bottomMargin.LoadFrom(loader, name + " bottomMargin");
			GetPageSettings();
		}
		
		public void SetLabel(string label, params object[] formatParams)
		{
		}

		/// <summary>
		/// Only the paper kind and landscape variables are shown or hidden; the margins stay as
		/// they are.
		/// </summary>
		public bool Visible
		{
			set
			{
				_landscape.Visible = value;
				_paperKind.Visible = value;
			}
		}

		/// <summary>
		/// Likewise affects only paper kind and landscape.
		/// </summary>
		public bool Enabled
		{
			set
			{
				_landscape.Enabled = value;
				_paperKind.Enabled = value;	
			}
		}

		/// <summary>
		/// Registers the listener on each of the six variables, so it hears an edit to any one of
		/// them.
		/// </summary>
		public void AddChangeListener(VariableChangeListener listener)
		{
			_landscape.AddChangeListener(listener);
			_paperKind.AddChangeListener(listener);
			_topMargin.AddChangeListener(listener);
			_rightMargin.AddChangeListener(listener);
			_leftMargin.AddChangeListener(listener);
			_bottomMargin.AddChangeListener(listener);
		}

		public void RemoveChangeListener(VariableChangeListener listener)
		{
			_landscape.RemoveChangeListener(listener);
			_paperKind.RemoveChangeListener(listener);
			_topMargin.RemoveChangeListener(listener);
			_rightMargin.RemoveChangeListener(listener);
			_leftMargin.RemoveChangeListener(listener);
			_bottomMargin.RemoveChangeListener(listener);
		}

		public bool ReadOnly {set { throw new Exception("The method or operation is not implemented.");}}
	}
}
