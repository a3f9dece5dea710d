namespace Framework.Printing
{
	/// <summary>
	/// A piece of output that takes up a fixed height on the page.
	/// </summary>
	public interface PrintCommand
	{
		float Height { get; }
	}

	/// <summary>
	/// A header or footer: prints its commands back through the printer when its turn comes.
	/// </summary>
	public interface PrintingCommand
	{
		void Print(Printer p);
		float HeightRequiredForPrinting { get; }
	}

	public interface Printer
	{
		void Print(PrintCommand command);
		void PrintData(PrintCommand command);
		void NewPage();
		void NewDataPage();
	}
}
