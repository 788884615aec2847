/*
 * Wraps one inspection characteristic record and collects the values measured for it. SetMeanValue
 * validates an entry by characteristic type and strips a leading tilde, asterisk or less-than sign
 * from quantitative input. It then appends one value entry per container, each a copy of the
 * wrapped record with its own container number and value. The Check methods read the first stored
 * value through MeanValue and compare it with the tolerance and plausibility limits. Both
 * conversion helpers signal failure with decimal.MaxValue or int.MaxValue, and every caller tests
 * for that sentinel.
 */
namespace Vallalor.Babel.BO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Vallalor.Babel.SapWas;
    using System.Globalization;

    /// <summary>
    /// Bo for analysis characteristics
    /// </summary>
    public class AnalysisCharacteristic : IComparable
    {
        private const string degreeCelsius = "oC"; // 'o' is not a zero!
        private const string degreeCelsiusCorrected = "°C";
        private const string charTypeQuantitative = "01";
        private const string charTypeAttribute = "02";
        private const string charTypeNumberOfNonconformingUnits = "03";
        private const string charTypeNumberOfDefects = "04";
        private const string attributeTilde = "~";
        private const string attributeAsterisk = "*";
        private const string attributeLower = "<";

        /// <summary>
        /// True when the record's MSTR_CHAR equals the container-ok key given to the constructor
        /// and its type is the attribute type; it makes CreateValueEntries store the value for
        /// every barcode.
        /// </summary>
        private bool isSetAutomatically;

        /// <summary>
        /// Template record whose fields are copied into each value entry; SetAttribute writes its
        /// CHAR_ATTR, so entries created afterwards carry that attribute.
        /// </summary>
        private ZMCT_S_INSPCHAR_VALUE inspCharValue;
        /// <summary>
        /// Entries built by SetMeanValue, one per container; only ResetMeanValues empties the list.
        /// </summary>
        private List<ZMCT_S_INSPCHAR_VALUE> valueEntries = new List<ZMCT_S_INSPCHAR_VALUE>();


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inspCharValue"></param>
        public AnalysisCharacteristic(ZMCT_S_INSPCHAR_VALUE inspCharValue, string charContainerOk)
        {
            this.inspCharValue = inspCharValue;
            this.isSetAutomatically = this.inspCharValue.MSTR_CHAR.Equals(charContainerOk) && this.inspCharValue.CHAR_TYPE.Equals(charTypeAttribute);
        }


        /// <summary>
        /// Returns a List of ZMCT_S_INSPCHAR_VALUE
        /// </summary>
        public List<ZMCT_S_INSPCHAR_VALUE> InspCharValues
        {
            get
            {
                return valueEntries;
            }
        }

        /// <summary>
        /// MEAN_VALUE
        /// </summary>
        public string MeanValue
        {
            // Returns the MEAN_VALUE of the first entry, or an empty string when there are none;
            // repeated SetMeanValue calls with reset false append entries, and this still reads
            // the first.
            get
            {
                foreach (ZMCT_S_INSPCHAR_VALUE value in valueEntries)
                {
                    return value.MEAN_VALUE;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// CHAR_DESCR
        /// </summary>
        public string Description
        {
            get
            {
                return inspCharValue.CHAR_DESCR;
            }
        }

        /// <summary>
        /// OBLIGATORY
        /// </summary>
        public bool IsObligatory
        {
            get
            {
                return inspCharValue.OBLIGATORY.Equals("X");
            }
        }

        /// <summary>
        /// Shows if this analysis characteristic is set automatically
        /// </summary>
        public bool IsSetAutomatically
        {
            get { return this.isSetAutomatically; }
        }

        /// <summary>
        /// Any non-empty SINGLE_RES makes one entered value apply to all scanned barcodes.
        /// </summary>
        private bool IsSingleRes
        {
            get
            {
                return !inspCharValue.SINGLE_RES.Equals(string.Empty);
            }
        }

        /// <summary>
        /// UP_TOL_LMT
        /// </summary>
        public string UpperLimit
        {
            get
            {
                return inspCharValue.UP_TOL_LMT;
            }
        }

        /// <summary>
        /// LW_TOL_LMT
        /// </summary>
        public string LowerLimit
        {
            get
            {
                return inspCharValue.LW_TOL_LMT;
            }
        }

        /// <summary>
        /// UP_TOL_LMT as decimal, 0 if an error occured
        /// </summary>
        public decimal UpperLimitDecimal
        {
            // A parse failure comes back as the sentinel decimal.MaxValue and is mapped to 0, so
            // an empty or unreadable limit acts as a limit of 0 in CheckMeanValue.
            get
            {
                decimal value = this.convertValue2Decimal(inspCharValue.UP_TOL_LMT);
                if (!value.Equals(decimal.MaxValue))
                {
                    return value;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// LW_TOL_LMT as decimal, 0 if an error occured
        /// </summary>
        public decimal LowerLimitDecimal
        {
            get
            {
                decimal value = this.convertValue2Decimal(inspCharValue.LW_TOL_LMT);
                if (!value.Equals(decimal.MaxValue))
                {
                    return value;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// UP_PLS_LMT
        /// </summary>
        public string UpperPlausibilityLimit
        {
            get
            {
                return inspCharValue.UP_PLS_LMT;
            }
        }

        /// <summary>
        /// LW_PLS_LMT
        /// </summary>
        public string LowerPlausibilityLimit
        {
            get
            {
                return inspCharValue.LW_PLS_LMT;
            }
        }

        private bool UpperPlausibilityLimitAvailable
        {
            get
            {
                return !inspCharValue.UP_PLS_LMT.Equals(string.Empty);
            }
        }

        private bool LowerPlausibilityLimitAvailable
        {
            get
            {
                return !inspCharValue.LW_PLS_LMT.Equals(string.Empty);
            }
        }

        /// <summary>
        /// UP_PLS_LMT as decimal
        /// </summary>
        public decimal UpperPlausibilityLimitDecimal
        {
            // Without a limit this returns decimal.MaxValue, so no value can exceed it; a limit
            // that cannot be parsed gives decimal.MinValue instead.
            get
            {
                if (this.UpperPlausibilityLimitAvailable)
                {
                    decimal value = this.convertValue2Decimal(inspCharValue.UP_PLS_LMT);
                    if (!value.Equals(decimal.MaxValue))
                    {
                        return value;
                    }
                    else
                    {
                        return decimal.MinValue;
                    }
                }
                else
                {
                    return decimal.MaxValue;
                }
            }
        }

        /// <summary>
        /// LW_PLS_LMT as decimal
        /// </summary>
        public decimal LowerPlausibilityLimitDecimal
        {
            // Mirrors the upper limit: no limit gives decimal.MinValue, so no value falls below
            // it; a limit that cannot be parsed gives decimal.MaxValue.
            get
            {
                if (this.LowerPlausibilityLimitAvailable)
                {
                    decimal value = this.convertValue2Decimal(inspCharValue.LW_PLS_LMT);
                    if (!value.Equals(decimal.MaxValue))
                    {
                        return value;
                    }
                    else
                    {
                        return decimal.MaxValue;
                    }
                }
                else
                {
                    return decimal.MinValue;
                }
            }
        }

        /// <summary>
        /// MEAS_UNIT
        /// </summary>
        public string Unit
        {
            get
            {
                // Rewrites each occurrence of the two-letter unit text, so "oC" is shown as "°C".
                if (inspCharValue.MEAS_UNIT.IndexOf(degreeCelsius) >= 0)
                {
                    return inspCharValue.MEAS_UNIT.Replace(degreeCelsius, degreeCelsiusCorrected); // change to correct degreeCelsius char
                }
                else
                {
                    return inspCharValue.MEAS_UNIT;
                }
            }
        }

        /// <summary>
        /// INSPOPER + MSTR_CHAR
        /// </summary>
        public string Id
        {
            get
            {
                // Joined with a space, for example INSPOPER "0010" and MSTR_CHAR "TEMP" give "0010
                // TEMP"; CompareTo sorts on this string.
                return inspCharValue.INSPOPER + " " + inspCharValue.MSTR_CHAR;
            }
        }

        /// <summary>
        /// DEFAULT_VALUE
        /// </summary>
        public string Default
        {
            get
            {
                return inspCharValue.DEFAULT_VALUE;
            }
        }

        /// <summary>
        /// implementation of CompareTo in System.IComparable
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            // Null or an object of another type makes this return 1, so this instance sorts after
            // such objects.
            AnalysisCharacteristic ana = obj as AnalysisCharacteristic;
            if (ana == null)
            {
                return 1;
            }
            else
            {
                return Id.CompareTo(ana.Id);
            }
        }

        /// <summary>
        /// set mean value
        /// </summary>
        /// <param name="value">mean value</param>
        /// <param name="barcodes">barcodes</param>
        /// <param name="analysedBarcode">barcode</param>
        /// <param name="reset">reset?</param>
        /// <returns>true/false</returns>
        public bool SetMeanValue(string value, ICollection<string> barcodes, string analysedBarcode, bool reset)
        {
            // Reset runs before any validation, so the entry list is emptied even when the new
            // value is then rejected.
            if (reset)
            {
                this.ResetMeanValues();
            }

            // An obligatory characteristic rejects blank or whitespace-only input; for a
            // non-obligatory one, blank input goes on to the type checks.
            if (inspCharValue.OBLIGATORY.Equals("X") && value.Trim().Equals(string.Empty))
            {
                return false;
            }
            if (inspCharValue.CHAR_TYPE.Equals(charTypeQuantitative))
            {
                // For example "~3.5" gives attribute "~" and value "3.5", and "<2" or "*2" also
                // give "~" and lose their first character. A lone "~" is not shortened and then
                // fails to parse.
                String attribute = this.Check4Attribute(value);
                if (value.Length > attribute.Length )
                {
                    value = value.Substring(attribute.Length);
                }
                decimal valueDecimal = this.convertValue2Decimal(value);
                if (valueDecimal.Equals(decimal.MaxValue))
                {
                    return false;
                }
                // This runs before CreateValueEntries so that the new entries copy the updated
                // CHAR_ATTR.
                this.SetAttribute(valueDecimal, attribute);
            }
            else if (inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfDefects) || inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfNonconformingUnits))
            {
                // Count types are only checked for being integers here; the stored value stays the
                // input string as entered.
                int valueInteger = this.convertValue2Integer(value);
                if (valueInteger.Equals(int.MaxValue))
                {
                    return false;
                }
            }

            // Other characteristic types, such as the attribute type, are stored without a format
            // check.
            this.CreateValueEntries(value, barcodes, analysedBarcode);
            return true;
        }

        /// <summary>
        /// reset mean value
        /// </summary>
        public void ResetMeanValues()
        {
            valueEntries.Clear();
        }

        /// <summary>
        /// check lower plausability
        /// </summary>
        /// <returns>true/false</returns>
        public bool CheckLowerPlausibility()
        {
            // The check only runs when a lower limit exists and the type is quantitative; a mean
            // value that cannot be parsed passes.
            if (this.LowerPlausibilityLimitAvailable && inspCharValue.CHAR_TYPE.Equals(charTypeQuantitative))
            {
                decimal value = this.convertValue2Decimal(this.MeanValue);
                if (!value.Equals(decimal.MaxValue) && value < this.LowerPlausibilityLimitDecimal)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check upper plausability
        /// </summary>
        /// <returns>true/false</returns>
        public bool CheckUpperPlausibility()
        {
            // Same rule as the lower check: no upper limit, a non-quantitative type or an
            // unparseable mean value all pass.
            if (this.UpperPlausibilityLimitAvailable && inspCharValue.CHAR_TYPE.Equals(charTypeQuantitative))
            {
                decimal value = this.convertValue2Decimal(this.MeanValue);
                if (!value.Equals(decimal.MaxValue) && value > this.UpperPlausibilityLimitDecimal)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// check mean value
        /// </summary>
        /// <returns>true/false</returns>
        public bool CheckMeanValue()
        {
            if (inspCharValue.CHAR_TYPE.Equals(charTypeQuantitative))
            {
                decimal value = this.convertValue2Decimal(this.MeanValue);
                // Quantitative values must parse and lie within the tolerance limits inclusive;
                // for example, limits 10 and 20 accept 10 and 20 but reject 20.1.
                if (value.Equals(decimal.MaxValue) || value > this.UpperLimitDecimal || value < this.LowerLimitDecimal)
                {
                    return false;
                }
            }
            else if (inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfDefects) || inspCharValue.CHAR_TYPE.Equals(charTypeNumberOfNonconformingUnits))
            {
                // Count types are parsed as integers and compared against the same decimal
                // tolerance limits.
                int value = this.convertValue2Integer(this.MeanValue);
                if (value.Equals(int.MaxValue) || value > this.UpperLimitDecimal || value < this.LowerLimitDecimal)
                {
                    return false;
                }
            }
            // Attribute-type and any other characteristics pass without a check.
            return true;
        }

        private string Check4Attribute(string value)
        {
            // All three prefixes are normalised to the tilde attribute.
            if (value.StartsWith(attributeTilde) || value.StartsWith(attributeAsterisk) || value.StartsWith(attributeLower))
            {
                return attributeTilde;
            }
            return string.Empty;
        }

        private void SetAttribute(decimal value, string attribute)
        {
            // The tilde is kept only when the number equals the lower plausibility limit exactly;
            // otherwise any earlier attribute is cleared.
            if (attribute.Equals(attributeTilde) && value == this.LowerPlausibilityLimitDecimal)
            {
                inspCharValue.CHAR_ATTR = attribute;
            }
            else
            {
                inspCharValue.CHAR_ATTR = string.Empty;
            }
        }

        private void CreateValueEntries(string value, ICollection<string> barcodes, string analysedBarcode)
        {
            // Single-result or automatically set characteristics add one entry for each barcode in
            // barcodes, so an empty collection adds nothing; otherwise only analysedBarcode gets
            // an entry.
            if (this.IsSingleRes || this.isSetAutomatically)
            {
                foreach (string barcode in barcodes)
                {
                    this.CreateValueEntry(barcode, value);
                }
            }
            else
            {
                this.CreateValueEntry(analysedBarcode, value);
            }
        }

        private void CreateValueEntry(string barcode, string value)
        {
            ZMCT_S_INSPCHAR_VALUE valueEntry = new ZMCT_S_INSPCHAR_VALUE();
            valueEntry.CHAR_ATTR = inspCharValue.CHAR_ATTR;
            valueEntry.CHAR_DESCR = inspCharValue.CHAR_DESCR;
            valueEntry.CHAR_TYPE = inspCharValue.CHAR_TYPE;
            valueEntry.DEFAULT_VALUE = inspCharValue.DEFAULT_VALUE;
            valueEntry.INSPOPER = inspCharValue.INSPOPER;
            valueEntry.LW_PLS_LMT = inspCharValue.LW_PLS_LMT;
            valueEntry.LW_TOL_LMT = inspCharValue.LW_TOL_LMT;
            valueEntry.MEAS_UNIT = inspCharValue.MEAS_UNIT;
            valueEntry.MSTR_CHAR = inspCharValue.MSTR_CHAR;
            valueEntry.OBLIGATORY = inspCharValue.OBLIGATORY;
            valueEntry.SINGLE_RES = inspCharValue.SINGLE_RES;
            valueEntry.UP_PLS_LMT = inspCharValue.UP_PLS_LMT;
            valueEntry.UP_TOL_LMT = inspCharValue.UP_TOL_LMT;
            // Entries built from the same template differ only in container number and value.
            valueEntry.CONTAINERNUMB = barcode;
            valueEntry.MEAN_VALUE = value;
            valueEntries.Add(valueEntry);
        }

        private decimal convertValue2Decimal(string value)
        {
            decimal result = 0;
            try
            {
                string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;//Could be for example "." or ","

                // A dot after the first character is treated as the decimal point and swapped for
                // the current culture's separator; otherwise commas are swapped. For example, with
                // a comma culture "12.5" becomes "12,5" and parses as 12.5.
                if (value.IndexOf('.') > 0) //--> Value-from-SAP contains dot for decimal point
                {
                    result = decimal.Parse(value.Replace('.', decimalSeparator[0]));
                }
                else //value uses comma as decimal point or no decimal point at all
                {
                    result = decimal.Parse(value.Replace(',', decimalSeparator[0]));
                }
            }
            catch
            {
                // Any exception during parsing returns decimal.MaxValue, the sentinel that every
                // caller checks.
                return decimal.MaxValue;
            }
            return result;
        }

        private int convertValue2Integer(string value)
        {
            int result = 0;
            try
            {
                // Parsed with the current culture; any failure returns int.MaxValue instead.
                result = int.Parse(value);
            }
            catch
            {
                return int.MaxValue;
            }
            return result;
        }
    }
}
