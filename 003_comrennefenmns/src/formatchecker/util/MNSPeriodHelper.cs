/*
 * Turns a period number, a period type and a year into calendar start and end dates, and turns the
 * same values, given as strings, into Russian display text. The type picks the scheme: 0 for a
 * whole year, 1 for a month, 3 for a quarter, 6 for a half-year, 9 for nine months, and
 * MNSXML40DocHeader.XML_STUPID_CUSTOM_TYPE for a table of numbered codes. getPeriodStart and
 * getPeriodEnd take integers and both treat a number of 0 as 1. getReadablePeriod parses its
 * strings itself. All methods are static and share no state, so they can be called in any order.
 */
namespace com.rennefen.mns.formatchecker.util
{
	public class MNSPeriodHelper : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.String addLeadingZeros(global::System.String val, int len)
		{
			
			while (global::java.lang.String.instancehelper_length(val) < len)
			{
				val = new global::java.lang.StringBuilder().append("0").append(val).toString();
			}
			return val;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MNSPeriodHelper()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::java.util.Date getPeriodStart(int perNum, int perType, int perYear)
		{
			
			// Every period here starts on day 1, so only the month has to be worked out.
			int day = 1;
			if (perNum == 0)
			{
				perNum = 1;
			}
			// Month 1 stays in place for type 0, type 9, any unlisted type, and custom codes other
			// than 54–56, so all of these start in January.
			int month = 1;
			switch (perType)
			{
				case 1: 
				{
					month = perNum;
					break;
				}

				case 3: 
				{
					// A quarter number maps to its first month: quarter 2 gives 1 + 3 = 4, April,
					// and quarter 4 gives 10, October.
					month = 1 + ((perNum - 1) * 3);
					break;
				}

				case 6: 
				{
					// The half-year number is ignored, so half-year 2 also starts in January.
					month = 1;
					break;
				}

				case global::com.rennefen.mns.xmlchecker.MNSXML40DocHeader.XML_STUPID_CUSTOM_TYPE: 
				{
					// Only codes 54, 55 and 56 move the start, to April, July and October. Codes
					// 35–46, 50–53 and 91–93, which getPeriodEnd does handle, keep January.
					switch (perNum)
					{
						case 54: 
						{
							month = 4;
							break;
						}

						case 55: 
						{
							month = 7;
							break;
						}

						case 56: 
						{
							month = 10;
							break;
						}
					}
					break;
				}
			}
			// Month numbers above 12, such as quarter 5 (13) or month 14, are capped at December.
			// Nothing here raises a value below 1.
			if (month > 12)
			{
				month = 12;
			}
			// GregorianCalendar counts months from 0, hence month - 1.
			global::java.util.GregorianCalendar c = new global::java.util.GregorianCalendar(perYear, month - 1, day);
			return c.getTime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::java.util.Date getPeriodEnd(int perNum, int perType, int perYear)
		{
			
			if (perNum == 0)
			{
				perNum = 1;
			}
			// Stays at 12 for unlisted types and for custom codes outside the tables below, such
			// as 90, 94 and 99, so those end on 31 December.
			int strMonth = 12;
			switch (perType)
			{
				case 0: 
				{
					strMonth = 12;
					break;
				}

				case 1: 
				{
					strMonth = perNum;
					break;
				}

				case 3: 
				{
					// Quarter n ends in month 3n: quarter 1 gives March, quarter 4 gives December.
					strMonth = perNum * 3;
					break;
				}

				case 6: 
				{
					// Type 6 always ends in June, whatever the half-year number is.
					strMonth = 6;
					break;
				}

				case 9: 
				{
					strMonth = 9;
					break;
				}

				case global::com.rennefen.mns.xmlchecker.MNSXML40DocHeader.XML_STUPID_CUSTOM_TYPE: 
				{
					if (perNum == 50)
					{
						// Returns at once with the current moment, so the cap and the month-end
						// steps below are skipped.
						return new global::java.util.Date();
					}
					// Codes 35–46 map to months 1–12 (code 37 gives March), and codes 71–82 do the
					// same (code 73 gives March).
					if (perNum >= 35 && perNum <= 46)
					{
						strMonth = perNum - 34;
					}
					if (perNum >= 71 && perNum <= 82)
					{
						strMonth = perNum - 70;
					}
					// This switch runs after the range checks. It sets quarter-end months for
					// codes 51–56 and 91–93 and leaves every other code as it is.
					switch (perNum)
					{
						case 51: 
						{
							strMonth = 3;
							break;
						}

						case 52: 
						{
							strMonth = 6;
							break;
						}

						case 53: 
						{
							strMonth = 9;
							break;
						}

						case 54: 
						{
							strMonth = 6;
							break;
						}

						case 55: 
						{
							strMonth = 9;
							break;
						}

						case 56: 
						{
							strMonth = 12;
							break;
						}

						case 91: 
						{
							strMonth = 3;
							break;
						}

						case 92: 
						{
							strMonth = 6;
							break;
						}

						case 93: 
						{
							strMonth = 9;
							break;
						}
					}
					break;
				}
			}
			// Caps overflowing results such as quarter 5 (15) at December.
			if (strMonth > 12)
			{
				strMonth = 12;
			}
			// Starts from day 1 of strMonth, so the two adds below land on that month's last day.
			global::java.util.GregorianCalendar c = new global::java.util.GregorianCalendar(perYear, strMonth - 1, 1);
			// Moving to the first of the next month and stepping back one day gives the last day of
			// strMonth, so leap years and 30/31-day months need no table. Example: strMonth 2, year
			// 2024 gives 1 March minus one day, 29 February 2024.
			c.add(global::java.util.Calendar.MONTH, 1);
			c.add(global::java.util.Calendar.DAY_OF_MONTH, -1);
			return c.getTime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.String getReadablePeriod(global::System.String percode, global::System.String pertype, global::System.String peryear)
		{
			
			// This fallback is built before an empty code is replaced, so it shows the code as it
			// was given. It survives only for custom-type codes that have no case below.
			global::System.String strResult = new global::java.lang.StringBuilder().append("Период не распознан (код ").append(percode).append(")").toString();
			if (global::java.lang.String.instancehelper_length(percode) == 0)
			{
				// An empty code becomes "1", so the integer parses below read the first period.
				percode = "1";
			}
			int period_type = 0;
			try
			{
				period_type = new global::java.lang.Integer(pertype).intValue();
			}
			catch (global::java.lang.Exception)
			{
				// a period type that is not a number is treated as 0
			}
			global::System.String percurr;
			int currpercode;
			// Types 0 and 9 ignore the code. Types 3, 6 and the custom type parse it with the
			// Integer constructor, whose NumberFormatException on non-digits is not caught here
			// and reaches the caller.
			switch (period_type)
			{
				case 0: 
				{
					strResult = new global::java.lang.StringBuilder().append(peryear).append("г.").toString();
					break;
				}

				case 1: 
				{
					// The month is padded to two digits, so code "3" with year "2024" gives
					// "03.2024г.".
					strResult = new global::java.lang.StringBuilder().append(addLeadingZeros(percode, 2)).append(".").append(peryear).append("г.").toString();
					break;
				}

				case 3: 
				{
					percurr = "Неизвестный ";
					currpercode = new global::java.lang.Integer(percode).intValue();
					// Codes 1–4 become Roman quarter numerals. Any other number keeps the
					// placeholder word set above.
					switch (currpercode)
					{
						case 1: 
						{
							percurr = "I";
							break;
						}

						case 2: 
						{
							percurr = "II";
							break;
						}

						case 3: 
						{
							percurr = "III";
							break;
						}

						case 4: 
						{
							percurr = "IV";
							break;
						}
					}
					strResult = new global::java.lang.StringBuilder().append(percurr).append(" кв. ").append(peryear).append("г.").toString();
					break;
				}

				case 6: 
				{
					// The code is printed as a number, so "01" and "1" read "1-е п/г", "02" and "2"
					// read "2-е п/г".
					if (global::java.lang.String.instancehelper_equals(percode, "02"))
					{
						percode = "2";
					}
					currpercode = new global::java.lang.Integer(percode).intValue();
					// Codes other than 1 or 2 get a generic half-year label that still shows the
					// year.
					if (currpercode == 1 || currpercode == 2)
					{
						strResult = new global::java.lang.StringBuilder().append("" + currpercode).append("-е п/г ").append(peryear).append("г.").toString();
					}
					else
					{
						strResult = new global::java.lang.StringBuilder().append("Неизвестное п/г ").append(peryear).append("г.").toString();
					}
					break;
				}

				case 9: 
				{
					strResult = new global::java.lang.StringBuilder().append("9 мес. ").append(peryear).append("г.").toString();
					break;
				}

				case global::com.rennefen.mns.xmlchecker.MNSXML40DocHeader.XML_STUPID_CUSTOM_TYPE: 
				{
					// Codes 35–45 give a count of months, 46 gives the year alone, and 50–56 and
					// 90–94 give reorganisation or liquidation labels. In those labels 51–53 and
					// 91–93 share their text. Code 99 gives a generic "other period" label.
					switch (new global::java.lang.Integer(percode).intValue())
					{
						case 35: 
						{
							strResult = new global::java.lang.StringBuilder().append("1 месяц ").append(peryear).append("г.").toString();
							break;
						}

						case 36: 
						{
							strResult = new global::java.lang.StringBuilder().append("2 месяца ").append(peryear).append("г.").toString();
							break;
						}

						case 37: 
						{
							strResult = new global::java.lang.StringBuilder().append("3 месяца ").append(peryear).append("г.").toString();
							break;
						}

						case 38: 
						{
							strResult = new global::java.lang.StringBuilder().append("4 месяца ").append(peryear).append("г.").toString();
							break;
						}

						case 39: 
						{
							strResult = new global::java.lang.StringBuilder().append("5 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 40: 
						{
							strResult = new global::java.lang.StringBuilder().append("6 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 41: 
						{
							strResult = new global::java.lang.StringBuilder().append("7 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 42: 
						{
							strResult = new global::java.lang.StringBuilder().append("8 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 43: 
						{
							strResult = new global::java.lang.StringBuilder().append("9 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 44: 
						{
							strResult = new global::java.lang.StringBuilder().append("10 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 45: 
						{
							strResult = new global::java.lang.StringBuilder().append("11 месяцев ").append(peryear).append("г.").toString();
							break;
						}

						case 46: 
						{
							strResult = new global::java.lang.StringBuilder().append(peryear).append("г.").toString();
							break;
						}

						case 50: 
						{
							strResult = new global::java.lang.StringBuilder().append("последний налоговый период при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 51: 
						{
							strResult = new global::java.lang.StringBuilder().append("1 квартал при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 52: 
						{
							strResult = new global::java.lang.StringBuilder().append("полугодие при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 53: 
						{
							strResult = new global::java.lang.StringBuilder().append("9 месяцев при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 54: 
						{
							strResult = new global::java.lang.StringBuilder().append("2 квартал при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 55: 
						{
							strResult = new global::java.lang.StringBuilder().append("3 квартал при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 56: 
						{
							strResult = new global::java.lang.StringBuilder().append("4 квартал при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 90: 
						{
							strResult = new global::java.lang.StringBuilder().append("год при реорганизации (ликвидации) организации (ликвидационная отчетность) ").append(peryear).append("г.").toString();
							break;
						}

						case 91: 
						{
							strResult = new global::java.lang.StringBuilder().append("1 квартал при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 92: 
						{
							strResult = new global::java.lang.StringBuilder().append("полугодие при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 93: 
						{
							strResult = new global::java.lang.StringBuilder().append("9 месяцев при реорганизации (ликвидации) организации ").append(peryear).append("г.").toString();
							break;
						}

						case 94: 
						{
							strResult = new global::java.lang.StringBuilder().append("год при реорганизации (ликвидации) организации (промежуточная отчетность) ").append(peryear).append("г.").toString();
							break;
						}

						case 99: 
						{
							strResult = new global::java.lang.StringBuilder().append("Иной период ").append(peryear).append("г.").toString();
							break;
						}
					}
					break;
				}

				default: 
				{
					// By this point an empty code has already become "1", so that is what appears
					// in the text.
					strResult = new global::java.lang.StringBuilder().append("Неизвестный период (код ").append(percode).append(") ").append(peryear).append("г.").toString();
					break;
				}
			}
			return strResult;
		}
	}
}
