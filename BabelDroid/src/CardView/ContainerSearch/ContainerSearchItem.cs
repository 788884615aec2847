/*
 * Holds one search result row as a barcode plus an array of field strings that are read by index.
 */
using System;
using Vallalor.Babel.Droid.BabelR;

namespace Vallalor.Babel.Droid.CardView.ContainerSearch
{
    class ContainerSearchItem
    {
        private string[] data;
        private string barcode;

        public ContainerSearchItem(string[] data, string barcode)
        {
            this.data = data;
            this.barcode = barcode;
        }

        public string Barcode
        {
            get { return barcode; }
        }

        /// <summary>
        /// An index past the end gives an empty string. Other failures, such as a null array or a
        /// negative index, are logged and also give an empty string.
        /// </summary>
        public string GetDataField(int index)
        {
            try
            {
                if (data.Length > index) { return data[index]; }
                return string.Empty;
            }
            catch (Exception e)
            {
                AppLogger.Debug(this, " error on getting the field. ", e);
                return string.Empty;
            }
        }
    }
}
