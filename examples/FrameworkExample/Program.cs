/*
 * Uses the variables as the dialog's data: the form edits them in place, so once ShowDialog
 * returns true, the same objects are read back and printed, and on false the program prints
 * Cancelled and stops.
 */
using System;
using System.Drawing;
using Framework.UI.WindowsForms;
using Framework.Variables;

namespace FrameworkExample
{
	static class Program
	{
		// One OK/Cancel dialog of five variables; after OK it prints what they hold.
		[STAThread]
		static void Main()
		{
			StringVar name = new StringVar("Name", "Ann");
			DecimalVar price = new DecimalVar("Price", 9.99m, 2);
			DateVar date = new DateVar("Date", new DateTime(2024, 1, 31));
			BoolVar paid = new BoolVar("Paid", false);
			ColorVar colour = new ColorVar("Colour", Color.Blue);
			if (!Forms.GetOkCancelForm("Order", name, price, date, paid, colour).ShowDialog())
			{
				Console.WriteLine("Cancelled");
				return;
			}
			Console.WriteLine("Name: " + name.Val);
			Console.WriteLine("Price: " + price.Val);
			// The custom format gives the same order whatever the current culture, for example
			// 2024-01-31.
			Console.WriteLine("Date: " + date.Val.ToString("yyyy-MM-dd"));
			Console.WriteLine("Paid: " + paid.Val);
			// For a known colour, Name gives its name, such as Blue.
			Console.WriteLine("Colour: " + colour.Val.Name);
		}
	}
}
