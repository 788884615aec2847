/*
 * Normalizes scanned barcodes. Temporary codes pass unchanged, 16-character codes get their last
 * character replaced, 8-character codes may get a fixed prefix, and shorter numeric codes are
 * zero-padded to 8. RemoveEanPrefix reverses the prefix step.
 */
using System;

namespace Vallalor.Babel.Util {
	/// <summary>
	/// Define fromatting specs for barcodes
	/// </summary>
    public class BarcodeFormatter {
		private const int ReplaceLastDigitLength = 16;
    	private const string ReplaceLastDigitSuffix = "1";
    	private const string PrefixEan = "00764011035";

	    public const int MinimumEan = 9;

		public const int MaximumEan = 40;

		public const int RestLengthEan = 8;

		public const int FillLeadingZeroesLength = 8;

		private bool addEanPrefix = false;
	    private string temporaryBarcodePrefix = string.Empty;

	    public BarcodeFormatter() {
	    }

	    public string TemporaryBarcodePrefix {
		    get { return temporaryBarcodePrefix; }
		    set {
		    	// Null is ignored, so the prefix is never null.
		    	if (value != null) {
					temporaryBarcodePrefix = value;			    		
		    	}
		    }
	    }

		public bool AddEanPrefix {
			set { addEanPrefix = value;}
		}

		public virtual String GetFormattedBarcode(String barcode) {
			if (barcode == null || IsBarcodeTemporary(barcode)) {
				return barcode;
			}

			barcode = barcode.ToUpper().Trim();
			// E.g. ABCDEFGHIJKLMNOP becomes ABCDEFGHIJKLMNO1.
			if (barcode.Length == ReplaceLastDigitLength) {
				barcode = barcode.Substring(0, 15) + ReplaceLastDigitSuffix;
                return barcode;
            }

            // This applies only with AddEanPrefix set and the first two characters a number from
            // 10 to 39. E.g. 12345678 becomes PrefixEan followed by 12345678, while 09345678 or
            // AB345678 stay unchanged.
            if (barcode.Length == RestLengthEan && addEanPrefix) {

                String prefixString = barcode.Substring(0, 2);
                try {
                    int prefix = int.Parse(prefixString);
                    if (prefix > MinimumEan && prefix < MaximumEan) {
                        barcode = PrefixEan + barcode;
                    }
                }
                catch {
                    return barcode;
                }

            } else if (barcode.Length < RestLengthEan) {
				try {
					// E.g. 123 becomes 00000123.
					int materialNumber = int.Parse(barcode);
					barcode = string.Format("{0:00000000}", materialNumber);
				}
				catch {
					// Non-integers are padded only when they are two integers joined by one dot,
					// e.g. 12.34 becomes 00012.34; anything else stays trimmed and uppercased.
					string[] materialNumberSplit = barcode.Split('.');
					if (materialNumberSplit.Length == 2) {
						try {
							foreach (string singleNumber in materialNumberSplit) {

								int materialNumber = int.Parse(singleNumber);
							}
							string resultNumber = string.Empty;
							for (int i = 0; i < FillLeadingZeroesLength-barcode.Length; i++) {
								resultNumber += "0";
							}
							barcode = resultNumber + barcode;
						}
						catch {
						}
					}
				}
			}

			// Lengths 9 to 15, lengths above 16, and 8 characters without the prefix flag come
			// back only trimmed and uppercased.
			return barcode;
		}

	    public bool IsBarcodeTemporary(string barcode) {
	        return barcode != null && barcode.StartsWith(TemporaryBarcodePrefix);
	    }

	    public bool IsBarcodeTemporary(BO.IContainer container) {
	        return !container.Barcode.Equals(string.Empty) && container.Barcode.StartsWith(TemporaryBarcodePrefix);
	    }

	    public string RemoveEanPrefix(string barcode) {
		    // Strips the prefix only when the whole code is the prefix plus exactly 8 characters.
		    if (barcode.StartsWith(PrefixEan) && barcode.Length == PrefixEan.Length + RestLengthEan) {
			    barcode = barcode.Substring(PrefixEan.Length, RestLengthEan);
		    }
		    return barcode;
	    }
	}
}
