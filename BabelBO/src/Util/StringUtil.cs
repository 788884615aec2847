using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.BO;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.SapWasOriginSOAP;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Util
{
	public class StringUtil
	{
		private static readonly ILogger log = LogManager.GetLogger();
		private static IBabelResourceManager manager = BabelContext.BabelResourceManager;

		public const string ActiveFlag = "X";

		public const string EmptyString = "--";

		public const char DateSeparator = '.';

		public const string PiecesUnit = "ST";

		public const string Blank = " ";
		public const string CommaSeparator = ",";
		public const string CommaBlankSeparator = ", ";
		public const string OpeningBracket = "(";
		public const string ClosingBracket = ")";
		public const string NewLine = "\n";
		public const char NewLineChar = '\n';
		public const string Return = "\r";
		public const char ReturnChar = '\r';
		public const string DoubleReturn = "\r\r";
		public const string MinusSeparator = " - ";
		public const string Colon = ":";
		public const string SlashSeparator = "/";
		public const string MultipleChoiceSeparator = "\r";
		public const string QuestionMark = "?";
		public const string HashSeparator = "#";
		public const string TimeSeparator = ":";

		/// <summary>
		/// Format source string for display by replacing double quotes (") with single quotes (').
		/// </summary>
		/// <param name="input">Source string</param>
		/// <returns>Formatted string</returns>
		public static string HandleQuotationMarks(string input)
		{
			return input.Replace('\"', '\'');
		}

		/// <summary>
		/// Convert given date to date string. Output format like '05/16/05' or whatever is used in current system
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Date string</returns>
		public static string GetDateString(DateTime dt)
		{
			return dt.ToShortDateString();
		}

		/// <summary>
		/// Convert given date to time string. Output format like '10:40' or whatever is used in current system
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Time string</returns>
		public static string GetTimeString(DateTime dt)
		{
			return dt.ToShortTimeString();
		}

		/// <summary>
		/// Convert given date to date & time string seperated with blank
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Date and time string</returns>
		public static string GetDateTimeString(DateTime dt)
		{
			return dt.ToShortDateString() + " " + dt.ToShortTimeString();
		}

		/// <summary>
		/// Convert given date to date string using SAP date format. Output format like 16.05.2005
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Date string</returns>
		public static string GetSapDateString(DateTime dt)
		{
			return FillLeadingZeros(dt.Day.ToString(), 2) +
				DateSeparator.ToString() +
				FillLeadingZeros(dt.Month.ToString(), 2) +
				DateSeparator.ToString() +
				dt.Year.ToString();
		}

		/// <summary>
		/// Convert given date to time string using SAP time format. Output format like 10:46
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Time string</returns>
		public static string GetSapTimeString(DateTime dt)
		{
			string hourString = FillLeadingZeros(dt.Hour.ToString(), 2);
			string minuteString = FillLeadingZeros(dt.Minute.ToString(), 2);
			return hourString + ":" + minuteString;
		}

		/// <summary>
		/// Convert given date to date string using SAP SOAP interface date format. Output format like 16052005, DD + MM + YYYY
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Date string</returns>
		public static string GetSapInternalDateString(DateTime dt)
		{
			return FillLeadingZeros(dt.Day.ToString(), 2) + FillLeadingZeros(dt.Month.ToString(), 2) + dt.Year.ToString();
		}

		/// <summary>
		/// Odd, but SAP needs this number as a timestamp
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static string GetSapTimestamp(DateTime dt)
		{
			return (dt.Year.ToString() + FillLeadingZeros(dt.Month.ToString(), 2) + FillLeadingZeros(dt.Day.ToString(), 2) +
				FillLeadingZeros(dt.Hour.ToString(), 2) + FillLeadingZeros(dt.Minute.ToString(), 2) +
					FillLeadingZeros(dt.Second.ToString(), 2));
		}

		/// <summary>
		/// Convert given string to a new string by filling it with leading zeros.
		/// </summary>
		/// <param name="val">Source string</param>
		/// <param name="count">expecting number of chars in returned string</param>
		/// <returns>Formatted string</returns>
		public static string FillLeadingZeros(string val, int count)
		{
			return FillLeading(val, "0", count);
		}

		/// <summary>
		/// Parses time string and converts it to interal sap format. Throws an exception if sth did not work.
		/// Valid formats are e.g. "10:54", "1054", "10:5", "105", "1:05", "10:05", "10", or every other combination
		/// will
		/// lead
		/// to
		/// an
		/// exception.
		/// </summary>
		/// <returns></returns>
		public static string ConvertTime(string time)
		{
			//e.g. 10:54
			if (time.IndexOf(":") > -1)
			{
				string[] times = time.Split(':');
				if (times.Length > 2)
				{
					throw new WrongTimeFormatException();
				}

				// Input such as "10:" fails IsValidMinute on the empty part. The catch also maps
				// any other exception to the format exception.
				try
				{
					//make sure it really is a time
					if (!IsValidHour(times[0]) || !IsValidMinute(times[1]))
					{
						throw new WrongTimeFormatException();
					}
				}
				catch (Exception)
				{
					throw new WrongTimeFormatException();
				}

				// Single-digit parts are padded, so "1:5" gives "010500".
				return FillLeadingZeros(times[0], 2) + FillLeadingZeros(times[1], 2) + "00";
			}

			if (time.Length > 4 || time.Length < 2)
			{
				throw new WrongTimeFormatException();
			}

			//e.g. 10
			if (time.Length == 2)
			{
				if (!IsValidHour(time))
				{
					throw new WrongTimeFormatException();
				}
				// A two-character input is kept unpadded, so "10" gives "100000".
				return time + "0000";
			}

			//e.g. 105
			if (time.Length == 3)
			{
				if (!IsValidHour(time.Substring(0, 1)) || !IsValidMinute(time.Substring(1, 2)))
				{
					throw new WrongTimeFormatException();
				}

				return FillLeadingZeros(time.Substring(0, 1), 2) + time.Substring(1, 2) + "00";
			}

			//e.g. 1054
			if (time.Length == 4)
			{
				if (!IsValidHour(time.Substring(0, 2)) || !IsValidMinute(time.Substring(2, 2)))
				{
					throw new WrongTimeFormatException();
				}

				return time.Substring(0, 2) + time.Substring(2, 2) + "00";
			}

			throw new WrongTimeFormatException();
		}

		/// <summary>
		/// Accepts any text int.Parse reads as 0 to 23, so signs and surrounding spaces pass. A
		/// value such as " 9" passes and is then used unpadded as text.
		/// </summary>
		protected static bool IsValidHour(string hour)
		{
			try
			{
				int hourValue = int.Parse(hour);
				if (hourValue < 0 || hourValue > 23)
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		protected static bool IsValidMinute(string minute)
		{
			try
			{
				int minuteValue = int.Parse(minute);
				if (minuteValue < 0 || minuteValue > 59)
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Convert given date to date string for SAP. Output format like '16.05.2005'.
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Date string</returns>
		public static string ConvertDate(DateTime dt)
		{
			// Rebuilds an 8-digit DDMMYYYY string and runs it through the string parser, so 5
			// March 2006 becomes "05032006" and returns "05.03.2006". Years below 1000 are padded
			// to four digits so the length stays 8.
			return ConvertDate(FillLeadingZeros(dt.Day.ToString(), 2) + FillLeadingZeros(dt.Month.ToString(), 2) +
				FillLeadingZeros(dt.Year.ToString(), 4));
		}

		/// <summary>
		/// Parses date and converts it to interal sap format. Throws an exception if sth did not work. Valid formats are e.g. "30.01.2006", "01.01", "01", or other combinations.
		/// </summary>
		/// <returns></returns>
		public static string ConvertDate(string date)
		{
			try
			{
				if (date != null && date.Length > 1)
				{
					string day, month, year;
					// e.g. 3.1.2006 or 3.1.06 or 1-3-06 or 01.01.2006 or only 1.1.
					int firstS = date.IndexOf(DateSeparator);
					int lastS;

					// must not be zero
					if (firstS == 0)
					{
						throw new WrongDateFormatException(date);
					}

					if (date.IndexOf(DateSeparator) != -1)
					{
						lastS = date.LastIndexOf(DateSeparator);
						if (lastS > firstS)
						{
							// set day
							if (date.IndexOf(DateSeparator, firstS + 1, lastS - firstS - 1) > -1)
							{
								throw new WrongDateFormatException(date);
							}
							// Adjacent separators such as "1..2006" leave the month empty.
							if (firstS + 1 == lastS)
							{
								throw new WrongDateFormatException(date);
							}
							// Padding only lengthens, so a day longer than two characters is still
							// caught by the length check below.
							day = FillLeadingZeros(date.Substring(0, firstS), 2);
							if (day.Length > 2)
							{
								throw new WrongDateFormatException(date);
							}

							// set month
							month = FillLeadingZeros(date.Substring(firstS + 1, lastS - firstS - 1), 2);
							if (month.Length > 2)
							{
								throw new WrongDateFormatException(date);
							}

							// set year
							year = date.Substring(lastS + 1, date.Length - lastS - 1);
							// Two-digit years pivot at 60: "61" to "99" become 19xx and "00" to
							// "60" become 20xx, so "3.1.06" gives "03.01.2006".
							if (year.Length == 2)
							{
								if (int.Parse(year) > 60)
								{
									year = "19" + year;
								}
								else
								{
									year = "20" + year;
								}
							}

							if (year.Length != 4)
							{
								throw new WrongDateFormatException(date);
							}
						}
						else
						{
							// e.g. only day was given (11.)
							day = "01";
							month = FillLeadingZeros(date.Substring(0, firstS), 2);
							if (month.Length > 2)
							{
								throw new WrongDateFormatException(date);
							}

							year = date.Substring(firstS + 1, date.Length - firstS - 1);
							switch (year.Length)
							{
								case 4:
									//  1.10.1950 or 01.05.2005, but is somehow complicated: 1.1.1
									break;
								case 2:
									// 1.10.05
									if (int.Parse(year) > 60)
									{
										year = "19" + year;
									}
									else
									{
										year = "20" + year;
									}
									break;
								default:
									// yyy ?!
									throw new WrongDateFormatException(date);
							}
						}
					}
					else
					{
						switch (date.Length)
						{
							// Two digits are read as a year alone, so "06" gives "01.01.2006".
							case 2:
								// only day is given
								day = "01";
								month = day;
								if (int.Parse(date) > 60)
								{
									year = "19" + date;
								}
								else
								{
									year = "20" + date;
								}
								break;
							case 4:
								// probably month and day is given
								day = "01";
								if (int.Parse(date) < 1300)
								{
									month = date.Substring(0, 2);
									if (int.Parse(date.Substring(2, 2)) > 60)
									{
										year = "19" + date.Substring(2, 2);
									}
									else
									{
										year = "20" + date.Substring(2, 2);
									}
								}
								else
								{
									month = "01";
									year = date;
								}
								break;
							case 6:
								// probably day,month,year or only day,year
								if (int.Parse(date.Substring(2)) < 1300)
								{
									day = date.Substring(0, 2);
									month = date.Substring(2, 2);
									if (int.Parse(date.Substring(4, 2)) > 60)
									{
										year = "19" + date.Substring(4, 2);
									}
									else
									{
										year = "20" + date.Substring(4, 2);
									}
								}
								else
								{
									day = "01";
									month = date.Substring(0, 2);
									year = date.Substring(2, 4);
								}
								break;
							case 8:
								// day,month,year
								day = date.Substring(0, 2);
								month = date.Substring(2, 2);
								year = date.Substring(4, 4);
								break;
							default:
								throw new WrongDateFormatException(date);
						}
					}

					// check if date value is valid...
					try
					{
						new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
					}
					catch
					{
						throw new WrongDateFormatException(date);
					}

					return (day + DateSeparator + month + DateSeparator + year);
				}

				throw new WrongDateFormatException(date);
			}
			catch (Exception)
			{
				throw new WrongDateFormatException(date);
			}		
		}

		/// <summary>
		/// Converts a date from a scheduled test to external format (dd.mm.yyyy)
		/// </summary>
		/// <param name="testDateInternal">Date in internal sap format (yyyymmdd)</param>
		/// <returns>Date string in external format (dd.mm.yyyy)</returns>
		public static string ConvertScheduledTestDateToExternalFormat(string testDateInternal)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (testDateInternal.Length == 8)
			{
				stringBuilder.Append(testDateInternal.Substring(6,2)).Append(StringUtil.DateSeparator).Append(testDateInternal.Substring(4,2)).Append(StringUtil.DateSeparator).Append(testDateInternal.Substring(0,4));
			}
			return stringBuilder.ToString();
		}

		public static DateTime ConvertString2DateTime(string str)
		{
			try
			{
				int day = Int32.Parse(str.Substring(0,2));
				int month = Int32.Parse(str.Substring(3,2));
				int year = Int32.Parse(str.Substring(6,4));
				return new DateTime(year,month,day);
			}
			catch
			{
				throw new WrongDateFormatException(str);
			}
		}	

		#region methods to analyze the dates/times that come from the SAP web AS in a very simple way

		/// <summary>
		/// Year as string in format "2006" expected.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string GetYearFromSapWasDate (string date)
		{
			try
			{
				return date.Substring(6,4);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetYearFromSapWasDate" ,e );
				throw e;
			}
		}

		/// <summary>
		/// Month as string in format "11" expected.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string GetMonthFromSapWasDate (string date)
		{
			try
			{
				return date.Substring(3,2);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetMonthFromSapWasDate" ,e );
				throw e;
			}
		}

		/// <summary>
		/// Day as string in format "23" expected.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string GetDayFromSapWasDate (string date)
		{
			try
			{
				return date.Substring(0,2);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetDayFromSapWasDate" ,e );
				throw e;
			}
		}

		/// <summary>
		/// Hour as string in format "22" expected.
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string GetHourFromSapWasTime (string time)
		{
			try
			{
				return time.Substring(0,2);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetHourFromSapWasTime" ,e );
				throw e;
			}
		}

		/// <summary>
		/// Minute as string in format "30" expected.
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string GetMinuteFromSapWasTime (string time)
		{
			try
			{
				return time.Substring(3,2);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetMinuteFromSapWasTime" ,e );
				throw e;
			}
		}

		/// <summary>
		/// Second as string in format "24" expected.
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string GetSecondFromSapWasTime(string time)
		{
			try
			{
				return time.Substring(6,2);
			}
			catch (Exception e)
			{
				log.Error("StringUtil - GetSecondFromSapWasTime" ,e );
				throw e;
			}
		}

		#endregion

		#region string formatting

		/// <summary>
		/// Fills the incoming string <i>val</i> up to a minimum number of chars <i>count</i> using blanks (introduced whitespace characters).
		/// </summary>
		/// <param name="val">Incoming value</param>
		/// <param name="count">Minimum amount of chars </param>
		/// <returns></returns>
		public static string FillLeadingBlanks(string val, int count)
		{
			return FillLeading(val, " ", count);
		}

		/// <summary>
		/// Fills the incoming string <i>val</i> up to a minimum number of chars <i>count</i> using the given string <i>filler</i>.
		/// </summary>
		/// <param name="val">Incoming value</param>
		/// <param name="filler">Character or string to pad with</param>
		/// <param name="count">Minimum amount of chars</param>
		/// <returns></returns>
		public static string FillLeading(string val, string filler, int count)
		{
			string output = val;

			if (output.Length < count)
			{
				int missing = count - output.Length;
				for (int i = 0; i < missing; i++)
				{
					output = filler + output;
				}
			}
			return output;
		}

		/// <summary>
		/// SAP returns the date string in this form: <i>2005 11 21</i>. This needs to be transformed to <i>21.11.2005</i>
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string BuildScreenDateFromSAP(string date)
		{
			if (date.Length < 8)
			{
				return (String.Empty);
			}
			StringBuilder sb = new StringBuilder();

			sb.Append(date.Substring(6,2));
			sb.Append(".");
			sb.Append(date.Substring(4,2));
			sb.Append(".");
			sb.Append(date.Substring(0,4));

			return sb.ToString();
		}

		#endregion

		#region general translations

		/// <summary>
		/// Checks whether the incoming string <i>str</i> is marked as active (via flag, mostly an "X")
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool FlagIsActive(string str)
		{
			if (str != null && str.ToUpper().Equals(ActiveFlag))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a meaningful description of the different stock types like 1=Warehouse or 2=Quality inspection
		/// </summary>
		/// <param name="stocktype"></param>
		/// <returns></returns>
		public static string GetStocktypeDescription(string stocktype)
		{
			IBabelResourceManager manager = BabelContext.BabelResourceManager;
			string desc = String.Empty;

			switch (stocktype)
			{
				case "1":
					desc = manager.GetString("STOCKTYPE_WAREHOUSE");
					break;
				case "2":
					desc = manager.GetString("STOCKTYPE_QUALITY_INSPECTION");
					break;
				case "3":
					desc = manager.GetString("STOCKTYPE_BLOCKED");
					break;
				case "4":
					desc = manager.GetString("STOCKTYPE_CLAIMED");
					break;
				case "5":
					desc = manager.GetString("STOCKTYPE_CONSIGNMENT");
					break;
			}

			if (desc != null && !desc.Equals(String.Empty))
			{
				return desc;
			}
			return stocktype;

		}

		/// <summary>
		/// Formats the given messages to our special <code>messageString</code>.
		/// </summary>
		/// <param name="rets">Array with BAP return messages</param>
		/// <returns></returns>
		public static string FormatMessages(Vallalor.Babel.SapWas.BAPIRET2[] rets)
		{
			string messageString = "";

			foreach (Vallalor.Babel.SapWas.BAPIRET2 ret in rets)
			{
				ReturnParam retParam = new ReturnParam(ret);
				messageString = messageString + "\n" + retParam.Message;
			}

			return String.Format(manager.GetString("ERROR_IN_SERVER_PROCESSING") ?? "", messageString);
		}		

		/// <summary>
		/// Formats the given messages to our special <code>messageString</code>.
		/// </summary>
		/// <param name="rets">Array with BAP return messages</param>
		/// <returns></returns>
		public static string FormatMessages(Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[] rets)
		{
			string messageString = "";

			foreach (Vallalor.Babel.SapWasOriginSOAP.BAPIRET2 ret in rets)
			{
				ReturnParam retParam = new ReturnParam(ret);
				messageString = messageString + "\n" + retParam.Message;
			}

			return String.Format(manager.GetString("ERROR_IN_SERVER_PROCESSING") ?? "", messageString);
		}

		/// <summary>
		/// Formats the error messages to our special <code>messageString</code>.
		/// </summary>
		/// <param name="rets">Array with BAP return messages</param>
		/// <returns></returns>
		public static string FormatErrorMessages(Vallalor.Babel.SapWas.BAPIRET2[] rets)
		{
			List<Vallalor.Babel.SapWas.BAPIRET2> errorMessages = new List<Vallalor.Babel.SapWas.BAPIRET2>();
			foreach (Vallalor.Babel.SapWas.BAPIRET2 ret in rets)
			{
				if (ret.TYPE.Equals(ReturnParam.Error))
				{
					errorMessages.Add(ret);
				}
			}
			return FormatMessages(errorMessages.ToArray());
		}

		/// <summary>
		/// Create string out of list of material numbers that can't be processed. If they are in the product dictionary, their product descriptions are added in brackets
		/// </summary>
		public static string FormatUnprocessableMaterialsMessage(Dictionary<string, Product> productDict, List<string> materialNumbers)
		{
			StringBuilder returnText = new StringBuilder(manager.GetString("DIALOG_UNPROCESSABLE_ITEMS"));
			foreach (string materialNumber in materialNumbers)
			{
				returnText.Append("\n").Append("\n").Append(materialNumber);
				if (productDict.ContainsKey(materialNumber))
				{
					returnText.Append("\n").Append(" ").Append("(").Append(productDict[materialNumber].GetProductDescription().Description).Append(")");
				}
			}
			return returnText.ToString();
		}

		/// <summary>
		/// Converts SAP customer numbers (version pre 2.0) to the new 10-digit format. 
		/// </summary>
		/// <param name="customerNumber">Customer number in old format</param>
		/// <returns>Customer number in 10-digit format</returns>
		public static string ConvertCustomerNumberToInternalFormat(string customerNumber)
		{
			int number;
			try
			{
				number = Int32.Parse(customerNumber);
			}
			catch
			{
				return customerNumber;
			}

			string internalFormat = String.Format("{0:0000000000}",number);
			return internalFormat;
		}

		/// <summary>
		/// Removes leading zeros from e.g. material numbers. Can be used for all number combinations (that start with zero)
		/// </summary>
		/// <param name="number">Number String from which leading zeros have to be cut off</param>
		/// <returns>Number with no leading zeros</returns>
		public static string CutLeadingZeros(string number)
		{
			// An all-zero input such as "000" becomes an empty string.
			return number.TrimStart('0');
		}

		/// <summary>
		/// Converts SAP production order numbers (version pre 2.0) to the new 12-digit format. 
		/// </summary>
		/// <param name="productionOrder">Production order number in old format</param>
		/// <returns>Production order number in 12-digit format</returns>
		public static string ConvertProductionOrderNumberToInternalFormat(string productionOrder)
		{
			int number;
			try
			{
				number = Int32.Parse(productionOrder);
			}
			catch
			{
				return productionOrder.ToUpper();
			}

			string internalFormat = String.Format("{0:000000000000}",number);
			return internalFormat;
		}

		/// <summary>
		/// Converts SAP g/l account numbers (version pre 2.0) to the new 10-digit format. 
		/// </summary>
		/// <param name="glAccount">G/l account number in old format</param>
		/// <returns>G/l account number in 10-digit format</returns>
		public static string ConvertGlAccountToInternalFormat(string glAccount)
		{
			int number;
			try
			{
				number = Int32.Parse(glAccount);
			}
			catch
			{
				return glAccount.ToUpper();
			}

			string internalFormat = String.Format("{0:0000000000}",number);
			return internalFormat;
		}

		/// <summary>
		/// Converts SAP shipment numbers (version pre 2.0) to the new 10-digit format. 
		/// </summary>
		/// <param name="shipment">Shipment number in old format</param>
		/// <returns>Shipment number in 10-digit format</returns>
		public static string ConvertShipmentNumberToInternalFormat(string shipment)
		{
			int number;
			try
			{
				number = Int32.Parse(shipment);
			}
			catch
			{
				return shipment;
			}

			string internalFormat = String.Format("{0:0000000000}",number);
			return internalFormat;
		}

		/// <summary>
		/// Converts SAP delivery numbers (version pre 2.0) to the new 10-digit format. 
		/// </summary>
		/// <param name="delivery">Delivery number in old format</param>
		/// <returns>Delivery number in 10-digit format</returns>
		public static string ConvertDeliveryNumberToInternalFormat(string delivery)
		{
			int number;
			try
			{
				number = Int32.Parse(delivery);
			}
			catch
			{
				return delivery;
			}

			string internalFormat = String.Format("{0:0000000000}",number);
			return internalFormat;
		}

		/// <summary>
		/// Converts sales order numbers to the new 10-digit format. 
		/// </summary>
		/// <param name="number">Sales order number in old format</param>
		/// <returns>Sales order number in 10-digit format</returns>
		public static string ConvertSalesOrderNumberToInternalFormat(string number)
		{
			long _number;
			try
			{
				_number = Int64.Parse(number);
			}
			catch
			{
				return number;
			}

			string internalFormat = String.Format("{0:0000000000}", _number);
			return internalFormat;
		}

		/// <summary>
		/// Converts order numbers to the new 12-digit format. 
		/// </summary>
		/// <param name="number">Order number in old format</param>
		/// <returns>Order number in 12-digit format</returns>
		public static string ConvertOrderNumberToInternalFormat(string number)
		{
			long _number;
			try
			{
				_number = Int64.Parse(number);
			}
			catch
			{
				return number;
			}

			string internalFormat = String.Format("{0:000000000000}", _number);
			return internalFormat;
		}

		/// <summary>
		/// Converts order position numbers to the new 6-digit format. 
		/// </summary>
		/// <param name="position">Order position number in old format</param>
		/// <returns>Order position number in 6-digit format</returns>
		public static string ConvertOrderPositionToInternalFormat(string position)
		{
			int number;
			try
			{
				number = Int32.Parse(position);
			}
			catch
			{
				return position;
			}

			string internalFormat = String.Format("{0:000000}", number);
			return internalFormat;
		}

		/// <summary>
		/// Format ContainerMessages for display
		/// </summary>
		/// <param name="messages">List of ContainerMessages</param>
		/// <returns></returns>
		public static string FormatContainerMessages(List<ContainerMessage> messages)
		{
			string messageString = string.Empty;
			foreach (ContainerMessage message in messages)
			{
				//first message - no seperation needed
				if (messageString.Equals(string.Empty))
				{
					messageString = message.MessageText;
				}
				//further messages - seperate by empty line
				else
				{
					messageString = messageString + "\n\n" + message.MessageText;
				}
			}
			return messageString;
		}

		/// <summary>
		/// Format information about a cylinder for display
		/// </summary>
		public static string FormatCylinderInfo(Cylinder cylinder)
		{
			StringBuilder sb = new StringBuilder("\n").Append("\n");

			sb.Append(manager.GetString("BARCODE")).Append(":").
				Append(" ").Append(cylinder.Barcode).Append("\n").
				Append(manager.GetString("PLANT")).Append(":").
				Append(" ").Append(cylinder.Plant).Append("\n").
				Append(manager.GetString("PRODUCTNR")).Append(":").
				Append(" ").Append(cylinder.MatNrEmpty).Append("\n").
				Append(manager.GetString("OWNERNR")).Append(":").
				Append(" ").Append(cylinder.ContainerNumb).
				Append("\n").
				Append(manager.GetString("TESTDATE")).Append(":").
				Append(" ").Append(cylinder.NextImpDate).Append("\n").
				Append(manager.GetString("TESTPRESSURE")).Append(":").
				Append(" ").Append(cylinder.TestPressure);

			return sb.ToString();
		}

		/// <summary>
		/// Create list of barcodes, seperated by commas including blanks
		/// </summary>
		/// <param name="containers"></param>
		/// <returns></returns>
		public static string CreateBarcodeList(List<IContainer> containers, bool separateLine)
		{
			return CreateBarcodeList(containers, separateLine, false);
		}

		/// <summary>
		/// Create list of barcodes, seperated by commas including blanks. If <code>claimLabel</code> is set to true, claim labels
		/// will be added to batchable articles.
		/// </summary>
		/// <param name="containers"></param>
		/// <returns></returns>
		public static string CreateBarcodeList(List<IContainer> containers, bool separateLine, bool claimLabel)
		{
			StringBuilder sb = new StringBuilder();
			foreach (IContainer container in containers)
			{
				if (sb.Length > 0)
				{
					if (separateLine)
					{
						sb.Append("\n");
					}
					else
					{
						sb.Append(",");
						sb.Append(" ");
					}
				}
				sb.Append(container.Barcode);
				if (claimLabel && container is IBatchable)
				{
					sb.Append(" ").Append("(").Append((container as IBatchable).ClaimLabel).Append(")");
				}
			}
			if (separateLine && sb.Length > 0)
			{
				sb.Append("\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Create list of barcodes, seperated by commas including blanks.
		/// </summary>
		/// <param name="barcodes"></param>
		/// <returns></returns>
		public static string CreateBarcodeList(ICollection<string> barcodes, bool separateLine)
		{
			string list = string.Empty;
			foreach (string barcode in barcodes)
			{
				if (separateLine)
				{
					list = list + "\n";
				}
				else if (!list.Equals(string.Empty))
				{
					list = list + ",";
					list = list + " ";
				}
				list = list + barcode;
			}
			if (separateLine && !list.Equals(string.Empty))
			{
				list = list + "\n";
			}
			return list;
		}

		/// <summary>
		/// Create list of container numbers, separated by commas including blanks.<br/><br/>
		/// When the container number isn't maintainable (e.g. cylinder), this function shows 
		/// "(<code>IContainer.Barcode</code>)" instead.
		/// </summary>
		/// <param name="containers">Containers</param>
		/// <returns></returns>
		public static string CreateContainerNumberList(List<IContainer> containers, bool separateLine)
		{
			string list = string.Empty;
			foreach (IContainer container in containers)
			{
				if (!list.Equals(string.Empty))
				{
					list = list + ",";
					list = list + " ";
				}
				else if (separateLine)
				{
					list = list + "\n";
				}

				if (!container.ContainerNumb.Equals(string.Empty))
				{
					list = list + container.ContainerNumb;
				}
				else
				{
					list = list + "(" + container.Barcode + ")";
				}
			}
			if (separateLine && !list.Equals(string.Empty))
			{
				list = list + "\n";
			}
			return list;
		}

		/// <summary>
		/// Create list of claim labels, seperated by commas including blanks
		/// </summary>
		/// <param name="containers"></param>
		/// <returns></returns>
		public static string CreateClaimLabelList(List<IBatchable> containers, bool separateLine)
		{
			// This follows the same separator rules as CreateContainerNumberList: there is only
			// one leading newline, and commas are used after that.
			string list = string.Empty;
			foreach (IBatchable container in containers)
			{
				if (!list.Equals(string.Empty))
				{
					list = list + ",";
					list = list + " ";
				}
				else if (separateLine)
				{
					list = list + "\n";
				}

				list = list + container.ClaimLabel;
			}
			if (separateLine && !list.Equals(string.Empty))
			{
				list = list + "\n";
			}
			return list;
		}

		/// <summary>
		/// Create formatted list of barcode dictionary as "barcode: text"
		/// </summary>
		/// <param name="barcodeDictionary">List of barcodes</param>
		/// <returns></returns>
		public static string CreateBarcodeDictionaryList(Dictionary<string, string> barcodeDictionary)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string key in barcodeDictionary.Keys)
			{
				sb.Append("\n");
				sb.Append(key).Append(":").Append(" ").Append(barcodeDictionary[key]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Cut off trailing zeros (including decimal separator) from a given quantity
		/// </summary>
		/// <param name="qty">quantity to cut off zeros</param>
		/// <returns>cut off quantity string</returns>
		public static string QuantityCutZeroDecimals(decimal qty)
		{
			string s = qty.ToString();
			if (s.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) >= 0)
			{
				s = s.TrimEnd('0');
				s = s.TrimEnd(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
			}
			return s;
		}

		public static string GetPressureString(Pressure pressure)
		{
			switch (pressure)
			{
				case Pressure.Bar150:
					return " (150 bar)";
				case Pressure.Bar200:
					return " (200 bar)";
				case Pressure.Bar300:
					return " (300 bar)";
				default:
					return string.Empty;
			}
		}

		public static string GetContainerTypeString(ContainerType type)
		{
			string type_str = string.Empty;
			switch (type)
			{
				case ContainerType.Cylinder:
					type_str = manager.GetString("CYLINDER");
					break;
				case ContainerType.Bundle:
					type_str = manager.GetString("BUNDLE");
					break;
				case ContainerType.IceBin:
					type_str = manager.GetString("ICEBIN");
					break;
				case ContainerType.Pallet:
					type_str = manager.GetString("PALLET");
					break;
				case ContainerType.Generic:
					type_str = manager.GetString("GENERIC_CONTAINER");
					break;
				default:
					//should never happen..
					type_str = manager.GetString("CYLINDER") + CommaBlankSeparator + manager.GetString("BUNDLE");
					break;
			}
			return type_str;
		}
		#endregion

		/// <summary>
		/// Converts a given string reliable into an int 
		/// </summary>
		/// <param name="intValue">string value</param>
		/// <returns>int and 0 if string can't be converted</returns>
		public static int ConvertToInteger(string intValue)
		{
			try
			{
				return System.Convert.ToInt32(intValue);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Converts a given string reliable into an int.
		/// When an exception occurs -1 is returned
		/// </summary>
		/// <param name="counter">string value</param>
		/// <returns>int and 0 if string is a -</returns>
		public static int ConvertFillingCounterToInteger(string counter)
		{
			try
			{
				if (counter == "-")
				{
					return 0;
				}
				else
				{
					return System.Convert.ToInt32(counter);
				}
			}
			catch
			{
				return -1;
			}
		}

	}
}
