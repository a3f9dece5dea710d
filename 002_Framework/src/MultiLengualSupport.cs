using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Framework
{
	/// <summary>
	/// Translates the user interface's terms through one table of terms (Term, Translation), read at
	/// the first use from Translations.xml beside the program and written back by SaveNewTerms. A
	/// term that is not in the table comes back unchanged and is added to it, so that the language
	/// editor lists it.
	/// </summary>
	public class MultiLengualSupport
	{
		private MultiLengualSupport()
		{
		}

		private static DataTable _terms = LoadTerms();

		private static string FileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations.xml"); }
		}

		private static DataTable LoadTerms()
		{
			DataTable table = new DataTable("Terms");
			table.Columns.Add("Term", typeof(string));
			table.Columns.Add("Translation", typeof(string));
			table.PrimaryKey = new DataColumn[] { table.Columns["Term"] };
			// A missing file leaves the table empty, so every term stays as it is.
			if (File.Exists(FileName))
				table.ReadXml(FileName);
			return table;
		}

		public static string Translate(string term)
		{
			if (term == null)
				return null;
			DataRow row = _terms.Rows.Find(term);
			if (row == null)
			{
				_terms.Rows.Add(new object[] { term, term });
				return term;
			}
			string translation = row["Translation"] as string;
			return string.IsNullOrEmpty(translation) ? term : translation;
		}

		/// <summary>
		/// A null or empty format means the first parameter is the text itself; with no parameters
		/// the translated format is returned without String.Format.
		/// </summary>
		public static string TranslateFormat(string format, params object[] formatParams)
		{
			if (string.IsNullOrEmpty(format))
				return formatParams == null || formatParams.Length == 0 ? format : Convert.ToString(formatParams[0]);
			if (formatParams == null || formatParams.Length == 0)
				return Translate(format);
			return string.Format(Translate(format), formatParams);
		}

		/// <summary>
		/// The grid edits the live table, so terms met later appear in it too.
		/// </summary>
		public static void DisplayToDataGrid(DataGrid grid)
		{
			grid.DataSource = _terms;
		}

		public static void SaveNewTerms()
		{
			foreach (DataRow row in _terms.Rows)
				row.EndEdit();
			_terms.WriteXml(FileName, XmlWriteMode.WriteSchema);
		}
	}

}
