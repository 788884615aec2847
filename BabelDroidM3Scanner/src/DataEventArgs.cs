/*
 * Carries one scan result, the barcode text and its code-type string, from the receiver's event to
 * its subscribers.
 */
using Android.Content;
using Android.App;
using Vallalor.Babel.Interface;
using System;

namespace BabelDroidM3Scanner
{
    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(string barcode, string type)
        {
            Barcode = barcode;
            Type = type;
        }

        public string Barcode { get; set; }

        public string Type { get; set; }
    }
}
