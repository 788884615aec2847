/*
 * Fills a label layout from a FillBatch with localized captions, the batch number and a
 * best-before line.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Printing.Layout {
    public class ZebraTlp2844PrintLayout : APrintLayout {
		private FillBatch fillBatch;
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

        public override void FillWithContent(IPrintableContent content) {
        	fillBatch = content as FillBatch;

            // Content is cleared before the type check, so anything other than a FillBatch leaves
            // the layout empty and throws ArgumentException.
            RemoveContent();

            if (fillBatch == null) {
                throw new System.ArgumentException("label cannot be null");
            }

			AddLine(new PrintItem(manager.GetString("PRINT_BATCH_NUMBER"), DefaultFontSize));
            AddLine(new PrintItem(fillBatch.BatchNumber, FontType.Large));
			LineFeed();
			AddLine(new PrintItem(manager.GetString("PRINT_BESTBEFOREDATE"), DefaultFontSize));
			AddLine(new PrintItem(string.Empty, FontType.Large));
			LineFeed();
        }
    }
}
