using System;

namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Represents a layout item for printing (one line)
    /// </summary>
    public class PrintItem
    {
        /// <summary>
        /// The type is set only by the barcode and graphics constructors. Every other constructor
        /// keeps the enum default.
        /// </summary>
        private string text;
        private FontType fontType;
        private PrintItemType printItemType;
        private bool isPageNumber;
        int hOffset;
        int vOffset;
        int barcodeHeight;

        /// <summary>
        /// Starts at 0×0, so a non-graphics item never returns a null size.
        /// </summary>
        GraphicsSize graphicsSize = new GraphicsSize(0,0);

        /// <summary>
        /// Initialize a new PrintItem
        /// </summary>
        /// <param name="text">Content of the PrintItem</param>
        /// <param name="fontType">PrintFontType to be used</param>
        public PrintItem(string text, FontType fontType)
        {
            this.text = text;
            this.fontType = fontType;
        }

        /// <summary>
        /// Initialize a new PrintItem using the standardfont
        /// </summary>
        /// <param name="text">Content of the PrintItem</param>
        public PrintItem(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Initialize a new PrintItem of type barcode
        /// </summary>
        /// <param name="text"></param>
        /// <param name="barcodeHeight"></param>
        /// <param name="hOffset"></param>
        /// <param name="vOffset"></param>
        public PrintItem(string text, int barcodeHeight, int hOffset, int vOffset)
        {
            this.text = text;
            this.barcodeHeight = barcodeHeight;
            this.printItemType = PrintItemType.Barcode;
            this.hOffset = hOffset;
            this.vOffset = vOffset;
        }

        /// <summary>
        /// Initialize a new PrintItem of type graphics
        /// </summary>
        /// <param name="text"></param>
        /// <param name="graphicsSize"></param>
        /// <param name="hOffset"></param>
        /// <param name="vOffset"></param>
        public PrintItem(string text, GraphicsSize graphicsSize, int hOffset, int vOffset)
        {
            this.printItemType = PrintItemType.Graphics;
            this.text = text;
            this.graphicsSize = graphicsSize;
            this.hOffset = hOffset;
            this.vOffset = vOffset;
        }

        /// <summary>
        /// Initialize a new PrintItem
        /// </summary>
        /// <param name="text">Content of the PrintItem</param>
        /// <param name="fontType">PrintFontType to be used</param>
        public PrintItem(string text, FontType fontType, bool isPageNumber)
        {
            this.text = text;
            this.fontType = fontType;
            this.isPageNumber = isPageNumber;
        }

        /// <summary>
        /// Gets the given font type
        /// </summary>
        public FontType FontType
        {
            get { return fontType; }
        }

        /// <summary>
        /// Gets and sets the text of the PrintItem
        /// </summary>
        public string Text
        {
            // The text is settable after construction, so a layout can fill in values later. Type,
            // font and offsets cannot change once built.
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// True if the item is of the type graphics
        /// </summary>
        public bool IsGraphics
        {
            get { return this.printItemType.Equals(PrintItemType.Graphics); }
        }

        /// <summary>
        /// True if the item is of the type barcode
        /// </summary>
        public bool IsBarcode
        {
            get { return this.printItemType.Equals(PrintItemType.Barcode); }
        }

        /// <summary>
        /// True if the item is of the type text
        /// </summary>
        public bool IsText
        {
            get { return this.printItemType.Equals(PrintItemType.Text); }
        }

        /// <summary>
        /// Sizes of the graphics
        /// </summary>
        public GraphicsSize GraphicsSize
        {
            get { return this.graphicsSize; }
        }

        /// <summary>
        /// Horizontal offset
        /// </summary>
        public int HOffset
        {
            get { return this.hOffset; }
        }

        /// <summary>
        /// Vertical offset
        /// </summary>
        public int VOffset
        {
            get { return this.vOffset; }
        }

        /// <summary>
        /// Height of the barcode
        /// </summary>
        public int BarcodeHeight
        {
            get { return this.barcodeHeight; }
        }

        public bool IsPageNumber
        { 
            get { return this.isPageNumber; } 
        }
    }

    /// <summary>
    /// A width and height pair. The parameterless constructor gives 0×0, the same as the PrintItem
    /// default.
    /// </summary>
    public class GraphicsSize
    {
        int width;
        int height;

        public GraphicsSize()
        {
            width = 0;
            height = 0;
        }

        public GraphicsSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width 
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
    }
}
