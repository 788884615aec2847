namespace Vallalor.Babel.Printing.Layout {
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Util;

	/// <summary>
	/// Delivery note layout for the Star DP8340 dot-matrix printer, fed through the serial port
	/// line by line. It prints the receipt printer's note on continuous paper: no page breaks or
	/// page numbers, only trailing line feeds so the last line clears the tear-off edge.
	/// </summary>
	public class StarDp8340PrintLayout : AEpsonU590PrintLayout {

        public StarDp8340PrintLayout() : base() {
            this.continuousPaper = true;
            this.linefeedsAtEnd = 6;
        }
	}
}
