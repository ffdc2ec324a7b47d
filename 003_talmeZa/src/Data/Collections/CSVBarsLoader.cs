/*
 * Turns delimited text rows into bars of a BarCollection for one instrument. GetBars reads one
 * line at a time through NextLine, cuts it at commas or whitespace that lie outside quotes, and
 * passes each non-empty field with its running index to parse_bar_field. parse_bar_field stores
 * the value in instance fields chosen by the matching FieldBindings entry. GetBars then checks
 * those fields and fills a missing start or end time from the bar type or from the day's session
 * built by GetDailyTradingSession. It applies multipliers and time zone conversions and adds the
 * bar with UTC times. The row being read lives in fields shared by both methods, so FieldBindings
 * must be set before GetBars runs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Data.Collections;

namespace talmeZa.Data.Collections
{
	/// <summary>
	/// Loader whose settings are the public FieldBindings and CultureInfo; each GetBars call resets
	/// the private row fields for every line it reads.
	/// </summary>
	public class CSVBarsLoader
	{

		/// <summary>
		/// Price fields of the row being parsed; GetBars sets them to NaN before each line, so NaN
		/// means the row had no such column.
		/// </summary>
		private double open;
		private double high;
		private double low;
		private double close;
		/// <summary>
		/// Open interest is reset to 0 and is never required; volume is reset to -1, and -1 is how
		/// GetBars tells that the row had no volume column.
		/// </summary>
		private long open_interest;
		private long volume;
		/// <summary>
		/// Time fields are reset to DateTime.MinValue for each line, and MinValue means "not
		/// given". start_time and end_time hold full date-times. The *_date_only and *_time_only
		/// pairs come from separate date and time columns and are joined later in GetBars.
		/// </summary>
		private DateTime start_time;
		private DateTime start_time_only;
		private DateTime start_date_only;
		private DateTime end_time;
		private DateTime end_time_only;
		private DateTime end_date_only;

		/// <summary>
		/// Trimmed symbol names of the instrument being loaded; rows whose Symbol or SymbolRoot
		/// column differs from them are dropped.
		/// </summary>
		private string symbol;
		private string symbol_root;

		/// <summary>
		/// Entry i describes the i-th non-empty field of a line, not the i-th raw column: empty
		/// fields between adjacent separators, such as the gap in "1.5, 2", use up no binding.
		/// </summary>
		public FieldBinding[] FieldBindings = new FieldBinding[] {};

		/// <summary>
		/// Culture whose number and date formats parse every field; InvariantCulture unless
		/// replaced before GetBars.
		/// </summary>
		public CultureInfo CultureInfo = CultureInfo.InvariantCulture;

		public CSVBarsLoader()
		{
		}

		/// <summary>
		/// Parses one field into the row field picked by its binding's BarDataType. A column index
		/// past the bindings throws ApplicationException outside the try, so that message is not
		/// wrapped. NotSupportedException for None or unknown types passes up as is. Any other
		/// failure, such as a FormatException or OverflowException from Parse, is rethrown as an
		/// Exception whose message adds the bar number, column and field text.
		/// </summary>
		private void parse_bar_field(string field, int fieldColumn, int barNumber, out bool skipThisBar)
		{
			skipThisBar = false;

			if((fieldColumn >= FieldBindings.Length))
			{
				throw new ApplicationException("Can't load Bar. Check format fields. Error on line " + barNumber + ".");
			}

			try
			{
				// bind.NumberStyle decides what the numeric text may hold, such as thousands
				// separators or a leading sign, together with the culture's number format.
				FieldBinding bind = FieldBindings[fieldColumn];
				switch(bind.BarDataType)
				{
					case BarDataType.Open:
						open = double.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.High:
						high = double.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.Low:
						low = double.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.Close:
						close = double.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.OpenInterest:
						open_interest = long.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.Volume:
						volume = long.Parse(field, bind.NumberStyle, CultureInfo.NumberFormat);
						break;
					case BarDataType.StartDateTime:
						// A non-empty ValueFormat demands that exact pattern; a null or empty one
						// falls back to the culture's lenient date parsing. Each date and time
						// case below follows this same rule.
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							start_time = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							start_time = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.StartDate:
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							start_date_only = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							start_date_only = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.StartTime:
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							start_time_only = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							start_time_only = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.DateTime:
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							end_time = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							end_time = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.Date:
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							end_date_only = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							end_date_only = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.Time:
						if(bind.ValueFormat != null && bind.ValueFormat != String.Empty)
						{
							end_time_only = DateTime.ParseExact(field, bind.ValueFormat, CultureInfo.DateTimeFormat);
						}
						else
						{
							end_time_only = DateTime.Parse(field, CultureInfo.DateTimeFormat);
						}
						break;
					case BarDataType.Symbol:
						// Case-insensitive comparison against the instrument's trimmed symbol; a
						// mismatch marks the row to be dropped, so one file can hold several
						// instruments.
						if(String.Compare(field, symbol, true) != 0)
						{
							skipThisBar = true;
						}
						break;
					case BarDataType.SymbolRoot:
						if(String.Compare(field, symbol_root, true) != 0)
						{
							skipThisBar = true;
						}
						break;
					case BarDataType.None:
						throw new NotSupportedException("Can't process None BarDataType.");
					// A Skipped binding uses up a column index without storing anything.
					case BarDataType.Skipped:
						break;
					default:
						throw new NotSupportedException("Unknown BarDataType: " + bind.BarDataType + ".");
				}
			}
			catch(NotSupportedException ee)
			{
				throw ee;
			}
			catch(Exception ee)
			{
				throw new Exception(string.Format("{0} (Bar#:{1} Col:{2} Field: {3})", ee.Message, barNumber, fieldColumn, field));
			}
		}

		/// <summary>
		/// Loads with no limit on the number of bars; -1 is the "no limit" value checked near the
		/// end of the main loop.
		/// </summary>
		public BarCollection GetBars(TextReader stream, Instrument instrument, BarType barType, int timeIntervalMultiplier, double priceMultiplier, double volumeMultiplier, int startingLine, InstrumentTimeZoneType dataTimeZoneType) 
		{
			return this.GetBars(stream, instrument, barType, timeIntervalMultiplier, priceMultiplier, volumeMultiplier, startingLine, dataTimeZoneType, -1);
		}

		/// <summary>
		/// Times in the data's own zone, e.g. a feed's, are turned into the instrument's zone.
		/// </summary>
		public BarCollection GetBars(TextReader stream, Instrument instrument, BarType barType, int timeIntervalMultiplier, double priceMultiplier, double volumeMultiplier, int startingLine, TimeZone dataTimeZone) 
		{
			// Passes Exchange as the zone type: once dataTimeZone has moved times into the
			// instrument's zone, the later GMT and Local conversions must not run again.
			return this.GetBars(stream, instrument, barType, timeIntervalMultiplier, priceMultiplier, volumeMultiplier, startingLine, InstrumentTimeZoneType.Exchange, -1, dataTimeZone);
		}

		public BarCollection GetBars(TextReader stream, Instrument instrument, BarType barType, int timeIntervalMultiplier, double priceMultiplier, double volumeMultiplier, int startingLine, InstrumentTimeZoneType dataTimeZoneType, int barsToProcess) 
		{
			// A null dataTimeZone turns off the conversion from a data zone, leaving only the
			// conversion picked by dataTimeZoneType.
			return this.GetBars(stream, instrument, barType, timeIntervalMultiplier, priceMultiplier, volumeMultiplier, startingLine, dataTimeZoneType, barsToProcess, null);
		}

		/// <summary>
		/// Main loader. It reads from startingLine until the first empty line or until
		/// barsToProcess bars are added. Each row is parsed, then validated: close is required,
		/// open, high and low are required unless the bar is a single tick, volume or range bar,
		/// and volume and some source of time are required. Missing times are filled in, and the
		/// bar is stored with UTC start and end times. A row that fails validation throws and stops
		/// the whole load.
		/// </summary>
		private BarCollection GetBars(TextReader stream, Instrument instrument, BarType barType, int timeIntervalMultiplier, double priceMultiplier, double volumeMultiplier, int startingLine, InstrumentTimeZoneType dataTimeZoneType, int barsToProcess, TimeZone dataTimeZone) 
		{
			symbol = instrument.SymbolName.Trim();
			symbol_root = instrument.SymbolRoot.Trim();

			// Bindings are checked before any line is read, so an empty setup fails at once
			// instead of on the first row.
			if(null == FieldBindings || FieldBindings.Length == 0)
			{
				throw new ApplicationException("Can't load Bars from comma-separated format. FieldBindings are not provided.");
			}

			BarCollection barCollection = BarFactory.CreateUnrestrictedBarCollection(instrument, barType, timeIntervalMultiplier, false);

			// A comma or whitespace character is a separator only when the rest of the line holds
			// an even number of double quotes, which means it lies outside a quoted value. In "A
			// B",1 the space has one quote after it and is not a separator, while the comma has
			// none after it and is one.
			const string FIELD_SEPARATOR_PATTERN = @"(,|\s)(?=([^""]*""[^""]*"")*(?![^""]*""))";

			Regex r = new Regex(FIELD_SEPARATOR_PATTERN);

			// The first line is read before the loop, and startingLine - 1 more lines are read
			// over it. With startingLine 3 the loop runs twice and line holds the third line; with
			// 1 or less, data starts at the first line.
			string line = NextLine(stream);

			int line_number;

			for(line_number = 1; line_number < startingLine; line_number++)
			{
				line = NextLine(stream);
			}

			int word_starting_pos;
			int word_end_pos;

			// Counts lines handled from startingLine on, from 0 and including dropped rows; it is
			// passed into error messages and to CreateBar.
			int bar_number = 0;

			string field;

			// NextLine returns an empty string both at the end of the stream and for a blank line,
			// so loading also stops at the first blank line.
			for(; line != String.Empty; line = NextLine(stream), bar_number++)
			{
				word_starting_pos = 0;
				word_end_pos = 0;

				// Sentinels are reset for every line so that values from the previous row cannot
				// fill gaps in this one; all the checks below rely on NaN, -1 and MinValue meaning
				// "absent".
				open = Double.NaN;
				high = Double.NaN;
				low = Double.NaN;
				close = Double.NaN;
				open_interest = 0;
				volume = -1;
				start_time = DateTime.MinValue;
				start_time_only = DateTime.MinValue;
				start_date_only = DateTime.MinValue;

				end_time = DateTime.MinValue;
				end_time_only = DateTime.MinValue;
				end_date_only = DateTime.MinValue;

				bool skipThisBar = false;
				// Each match is a separator; the text from the previous separator up to it is one
				// field. Surrounding quotes and tabs are trimmed before use.
				foreach(Match m in r.Matches(line))
				{

					field = line.Substring(word_starting_pos, m.Index - word_starting_pos);

					field = field.Trim('"');
					field = field.Trim('\t');

					if(field != string.Empty)
					{

						// word_end_pos is the binding index and grows only for non-empty fields,
						// so the n-th non-empty field uses FieldBindings[n].
						parse_bar_field(field, word_end_pos, bar_number, out skipThisBar);

						if(skipThisBar)
						{
							// Leaves the field loop with skipThisBar still true, so the remaining
							// fields are not parsed and the row adds no bar.
							break;
						}

						word_end_pos++;
					}

					// The start moves past every separator, whether its field was consumed or empty.
					word_starting_pos = m.Index + 1;
				}

				// The text after the last separator is the final field. It is parsed only when a
				// binding is still free, so trailing text past the last binding is ignored rather
				// than throwing.
				if(!skipThisBar && word_end_pos < FieldBindings.Length)
				{
					field = line.Substring(word_starting_pos, line.Length - word_starting_pos);

					field = field.Trim('"');

					parse_bar_field(field, word_end_pos, bar_number, out skipThisBar);
				}

				if(!skipThisBar)
				{
					// Each failed check in this chain throws the same "Not enough data" message,
					// so a wrong binding layout stops the load at the first row.
					if(!double.IsNaN(close))
					{
						// A single tick, volume or range bar (multiplier at most 1) needs only a
						// close, which then stands in for the other three prices.
						if(((barType == BarType.Tick || barType == BarType.Volume || barType == BarType.Range) && timeIntervalMultiplier <= 1) || (!double.IsNaN(open) && !double.IsNaN(high) && !double.IsNaN(low)))
						{
							// Volume must come from the row, so the bindings need a Volume column
							// even for data that has no volume.
							if(volume != -1)
							{
								// Accepted time sources are a full start date-time, a start date
								// plus a start time, a full end date-time, an end date plus an end
								// time, or an end date alone for Daily and coarser bar types. The
								// last case relies on those types ordering at or after Daily in
								// BarType.
								if(start_time > DateTime.MinValue || (start_time_only > DateTime.MinValue && start_date_only > DateTime.MinValue) || (end_time > DateTime.MinValue) || (end_time_only > DateTime.MinValue && end_date_only > DateTime.MinValue) || (end_date_only > DateTime.MinValue && (int)barType >= (int)BarType.Daily))
								{

									if(barType == BarType.Tick || barType == BarType.Volume || barType == BarType.Range)
									{
										if(timeIntervalMultiplier <= 1)
										{
											open = high = low = close;
										}
									}

									// A start date without a full start date-time: the date is
									// joined with the start time part. If no start time part was
									// given, its time fields are 0 and the result is midnight,
									// which the next block then replaces.
									if(start_time == DateTime.MinValue && start_date_only != DateTime.MinValue)
									{
										start_time = new DateTime(start_date_only.Year, start_date_only.Month, start_date_only.Day, start_time_only.Hour, start_time_only.Minute, start_time_only.Second, start_time_only.Millisecond);

										if(start_time_only == DateTime.MinValue)
										{
											// With only a start date, the bar opens at the day's
											// session opening. If no end was given either, it
											// closes at the session close. For a 09:30-16:00
											// session with IncludesClosingMinute, the end is 16:00
											// + (1 min - 1 ms) = 16:00:59.999.
											TradingSession tsStart = this.GetDailyTradingSession(instrument, start_date_only);

											start_time = new DateTime(start_date_only.Year, start_date_only.Month, start_date_only.Day) + new TimeSpan(tsStart.OpeningHour, tsStart.OpeningMinute, 0);

											if(end_time == DateTime.MinValue && end_date_only == DateTime.MinValue)
											{
												end_time = new DateTime(start_date_only.Year, start_date_only.Month, start_date_only.Day) + new TimeSpan(tsStart.ClosingHour, tsStart.ClosingMinute, 0);
												
												if(tsStart.IncludesClosingMinute)
												{
													end_time = end_time + new TimeSpan(0, 0, 1, 0, -1);
												}
											}
										}
										else
										{
											if(end_time == DateTime.MinValue)
											{
												// If neither end part was given, this yields year 1,
												// January 1 at midnight, which equals
												// DateTime.MinValue, so the end still counts as
												// missing below.
												end_time = new DateTime(end_date_only.Year, end_date_only.Month, end_date_only.Day, end_time_only.Hour, end_time_only.Minute, end_time_only.Second, end_time_only.Millisecond);
											}
										}
									}

									bool calculate_now = false;

									if(end_time == DateTime.MinValue)
									{
										if(end_time_only == DateTime.MinValue)
										{
											// A single tick, volume or range bar is a point in
											// time, so its end equals its start.
											if((barType == BarType.Tick || barType == BarType.Volume || barType == BarType.Range) && timeIntervalMultiplier <= 1)
											{
												end_time = start_time;
											}
											else
											{
												TradingSession tsStart = this.GetDailyTradingSession(instrument, end_date_only);

												// With only an end date, the bar ends at that day's
												// session close. If no start was given at all, it
												// starts at that day's session opening.
												if(end_date_only != DateTime.MinValue)
												{
													end_time = new DateTime(end_date_only.Year, end_date_only.Month, end_date_only.Day) + new TimeSpan(tsStart.ClosingHour, tsStart.ClosingMinute, 0);

													if(tsStart.IncludesClosingMinute)
													{
														end_time = end_time + new TimeSpan(0, 0, 1, 0, -1);
													}
													
													if(start_time == DateTime.MinValue && start_date_only == DateTime.MinValue)
													{
														start_time = new DateTime(end_date_only.Year, end_date_only.Month, end_date_only.Day) + new TimeSpan(tsStart.OpeningHour, tsStart.OpeningMinute, 0);
													}
												}
												else
												{
													if(end_date_only == DateTime.MinValue)
													{
														// No end date: the end is derived from whichever
														// start is known. It is the full start time, else
														// the joined start date and time, else the bare
														// start date for Daily and coarser bars.
														DateTime old_start_time = DateTime.MinValue;

														if(start_time != DateTime.MinValue)
														{
															old_start_time = start_time;
														}
														else
														{
															if(start_time_only != DateTime.MinValue && start_date_only != DateTime.MinValue)
															{
																old_start_time = new DateTime(start_date_only.Year, start_date_only.Month, start_date_only.Day, start_time_only.Hour, start_time_only.Minute, start_time_only.Second, start_time_only.Millisecond);
															}
															else
															{
																if(start_date_only != DateTime.MinValue && (int)barType >= (int)BarType.Daily)
																{
																	old_start_time = start_date_only;
																}
															}
														}

														if(old_start_time != DateTime.MinValue)
														{
															switch(barType)
															{
																case BarType.Daily:

																	// Daily, Weekly and Monthly ends are derived only
																	// for a multiplier of 1. Otherwise end_time stays
																	// MinValue and the bar is added through the
																	// start-only branch further down.
																	if(timeIntervalMultiplier == 1)
																	{
																		end_time = new DateTime(old_start_time.Year, old_start_time.Month, old_start_time.Day) + new TimeSpan(tsStart.ClosingHour, tsStart.ClosingMinute, 0);

																		if(tsStart.IncludesClosingMinute)
																		{
																			end_time = end_time + new TimeSpan(0, 0, 1, 0, -1);
																		}
																	}
																	break;

																case BarType.Weekly:

																	if(timeIntervalMultiplier == 1)
																	{
																		// Weekly: midnight of the start day plus 7 days.
																		// Monthly: midnight on the first day of the
																		// following month.
																		end_time = (new DateTime(old_start_time.Year, old_start_time.Month, old_start_time.Day, 0, 0, 0)).AddDays(7);
																	}
																	break;

																case BarType.Monthly:

																	if(timeIntervalMultiplier == 1)
																	{
																		end_time = (new DateTime(old_start_time.Year, old_start_time.Month, 1, 0, 0, 0)).AddMonths(1);
																	}
																	break;

																case BarType.Intraday:

																	if(timeIntervalMultiplier != 1)
																	{
																		throw new Exception("For TimeIntervalMultiplier other than 1 explicit StartTime end EndTime of every bar must be provided.");
																	}

																	// Intraday: the start cut to the whole minute plus
																	// one minute, so 10:15:42 gives 10:16:00.
																	end_time = (new DateTime(old_start_time.Year, old_start_time.Month, old_start_time.Day, old_start_time.Hour, old_start_time.Minute, 0)).AddMinutes(1);

																	break;

																default:

																	throw new Exception(string.Format("For BarType {0} explicit StartTime end EndTime of every bar must be provided.", barType.ToString()));
															}
															// end_time is filled here, so the block below does
															// not rebuild it from end_date_only and end_time_only.
															calculate_now = false;
														}
													}
												}
											}
										}
										else
										{
											// An end time part without a full end date-time is
											// joined with the end date below.
											calculate_now = true;
										}

										if(calculate_now)
										{
											end_time = new DateTime(end_date_only.Year, end_date_only.Month, end_date_only.Day, end_time_only.Hour, end_time_only.Minute, end_time_only.Second, end_time_only.Millisecond);

											TradingSession tsEnd = this.GetDailyTradingSession(instrument, end_time);

											// Daily bars move the end to the session close of that
											// day. Weekly and Monthly bars set the start to
											// midnight of the end day or of the first of its
											// month. Intraday drops the seconds, so 10:15:42.300
											// gives 10:15:00.
											switch(barType)
											{
												case BarType.Daily:

													end_time = new DateTime(end_date_only.Year, end_date_only.Month, end_date_only.Day) + new TimeSpan(tsEnd.ClosingHour, tsEnd.ClosingMinute, 0);

													if(tsEnd.IncludesClosingMinute)
													{
														end_time = end_time + new TimeSpan(0, 0, 1, 0, -1);
													}
													break;

												case BarType.Weekly:

													start_time = new DateTime(end_time.Year, end_time.Month, end_time.Day, 0, 0, 0);
													break;

												case BarType.Monthly:

													start_time = new DateTime(end_time.Year, end_time.Month, 1, 0, 0, 0);
													break;

												case BarType.Intraday:

													if(timeIntervalMultiplier != 1)
													{
														throw new Exception("For TimeIntervalMultiplier other than 1 explicit StartTime end EndTime of every bar must be provided.");
													}

													end_time = new DateTime(end_time.Year, end_time.Month, end_time.Day, end_time.Hour, end_time.Minute, 0);

													break;

												default:

													throw new Exception(string.Format("For BarType {0} explicit StartTime end EndTime of every bar must be provided.", barType.ToString()));
											}
										}
									}

									// Times in a data zone of their own are turned into the
									// instrument's zone first and then kept as Exchange times.
									// Daily, Weekly and Monthly bars keep their trading day: their
									// ends come from the instrument's own session.
									if(dataTimeZone != null && (int)barType < (int)BarType.Daily && start_time != DateTime.MinValue)
									{
										// Each time goes through UTC: dataTimeZone's offset is
										// removed, then the instrument zone's offset is applied.
										start_time = instrument.TimeZone.ToLocalTime(dataTimeZone.ToUniversalTime(start_time));
									}
									if(dataTimeZone != null && (int)barType < (int)BarType.Daily && end_time != DateTime.MinValue)
									{
										end_time = instrument.TimeZone.ToLocalTime(dataTimeZone.ToUniversalTime(end_time));
									}

									// Price and volume multipliers are applied to every bar. The
									// volume multiplier is cut to an int first, so 2.5 scales by 2.
									if(priceMultiplier != 1.0)
									{
										open = open * priceMultiplier;
										high = high * priceMultiplier;
										low = low * priceMultiplier;
										close = close * priceMultiplier;
									}

									if(volumeMultiplier != 1.0)
									{
										// Volume and open interest are longs, so the int cast
										// keeps them whole numbers.
										volume = volume * ((int)volumeMultiplier);
										open_interest = open_interest * ((int)volumeMultiplier);
									}

									// Times are first brought into the instrument's local zone.
									// For GMT they are read as UTC; for Local they are read in the
									// machine's zone; for Exchange they are left as they are. They
									// are then turned into UTC for CreateBar, so every stored bar
									// time is UTC.
									if(start_time != DateTime.MinValue && end_time != DateTime.MinValue)
									{
										if(dataTimeZoneType == InstrumentTimeZoneType.GMT)
										{
											start_time = instrument.TimeZone.ToLocalTime(start_time);
											end_time = instrument.TimeZone.ToLocalTime(end_time);
										}
										else if(dataTimeZoneType == InstrumentTimeZoneType.Local)
										{
											start_time = start_time.ToUniversalTime();
											end_time = end_time.ToUniversalTime();

											start_time = instrument.TimeZone.ToLocalTime(start_time);
											end_time = instrument.TimeZone.ToLocalTime(end_time);
										}

										barCollection.Add(BarFactory.CreateBar(instrument, barType, timeIntervalMultiplier,
											instrument.TimeZone.ToUniversalTime(start_time),
											instrument.TimeZone.ToUniversalTime(end_time),
											open, high, low, close, open_interest, volume, bar_number));
									}
									else if(start_time != DateTime.MinValue)
									{
										// Bars with a start but no end use the CreateBar overload
										// that takes only a start time.
										if(dataTimeZoneType == InstrumentTimeZoneType.GMT)
										{
											start_time = instrument.TimeZone.ToLocalTime(start_time);
										}
										else if(dataTimeZoneType == InstrumentTimeZoneType.Local)
										{
											start_time = start_time.ToUniversalTime();

											start_time = instrument.TimeZone.ToLocalTime(start_time);
										}
										barCollection.Add(BarFactory.CreateBar(instrument, barType, timeIntervalMultiplier,
											instrument.TimeZone.ToUniversalTime(start_time), open, high, low, close, 
											open_interest, volume, bar_number));
									}
									else if(end_time != DateTime.MinValue)
									{
										// A bar with only an end needs its start derived
										// backwards. Tick, volume and range bars have no rule for
										// that here and throw.
										if(barType == BarType.Tick || barType == BarType.Volume || barType == BarType.Range || barType == BarType.Volume)
										{
											throw new Exception("No bar time specified for Tick or Volume bar");
										}

										TradingSession tsEnd = this.GetDailyTradingSession(instrument, end_time);

										switch(barType)
										{
											case BarType.Daily:

												start_time = new DateTime(end_time.Year, end_time.Month, end_time.Day) + new TimeSpan(tsEnd.OpeningHour, tsEnd.OpeningMinute, 0);
												break;

											case BarType.Weekly:

												start_time = (end_time.AddDays(-7)).Date;
												break;

											case BarType.Monthly:

												start_time = (end_time.AddMonths(-1)).Date;
												break;

											case BarType.Intraday:

												// Intraday goes back one bar length: with multiplier
												// 5 and an end of 10:20, the start is 10:15.
												start_time = (end_time.AddMinutes(-timeIntervalMultiplier));
												break;

											default:

												throw new Exception(string.Format("BarType {0} not supported", barType.ToString()));
										}

										if(dataTimeZoneType == InstrumentTimeZoneType.GMT)
										{
											start_time = instrument.TimeZone.ToLocalTime(start_time);
											end_time = instrument.TimeZone.ToLocalTime(end_time);
										}
										else if(dataTimeZoneType == InstrumentTimeZoneType.Local)
										{
											start_time = start_time.ToUniversalTime();
											end_time = end_time.ToUniversalTime();

											start_time = instrument.TimeZone.ToLocalTime(start_time);
											end_time = instrument.TimeZone.ToLocalTime(end_time);
										}

										barCollection.Add(BarFactory.CreateBar(instrument, barType, timeIntervalMultiplier,
											instrument.TimeZone.ToUniversalTime(start_time),
											instrument.TimeZone.ToUniversalTime(end_time),
											open, high, low, close, open_interest, volume, bar_number));
									}
									else
									{
										// Reached when neither a start nor an end could be built
										// for the row.
										throw new Exception("No bar time specified");
									}

									// The limit counts bars added, not lines read; the break
									// leaves the line loop, so the rest of the stream stays
									// unread.
									if(barsToProcess != -1)
									{
										if(barCollection.Count == barsToProcess)
										{
											//reach end
											break;
										}
									}
								}
								else
								{
									throw new Exception("Not enough data to create bar (check format fields)");
								}
							}
							else
							{
								throw new Exception("Not enough data to create bar (check format fields)");
							}
						}
						else
						{
							throw new Exception("Not enough data to create bar (check format fields)");
						}
					}
					else
					{
						throw new Exception("Not enough data to create bar (check format fields)");
					}
				}
			}
			// Holds every bar added; it is empty when the first line read after startingLine is
			// empty.
			return barCollection;
		}
 
		/// <summary>
		/// Reads characters up to '\n' or the end of the stream, without the '\n'. '[' and ']' are
		/// turned into '"', so a bracketed value such as [A B] is treated by the separator pattern
		/// as the quoted value "A B". A '\r' before the '\n' stays in the string.
		/// </summary>
		private static string NextLine(TextReader stream) 
		{
			int next = stream.Read();
			string s = "";
			
			while(next != -1 && next != (int)'\n')
			{
				if(next == (int)'[')
				{
					next = (int)'"';
				}
				if(next == (int)']')
				{
					next = (int)'"';
				}
				s += (char)next;
				next = stream.Read();
			}

			return s;
		}

		/// <summary>
		/// Builds one session for the day in the instrument's time zone. It runs from the opening
		/// of the first session the exchange calendar returns to the closing of the last: sessions
		/// 09:30-12:00 and 13:00-16:00 give 09:30-16:00. A day without sessions falls back to
		/// 00:00-23:59.
		/// </summary>
		private TradingSession GetDailyTradingSession(Instrument instrument, DateTime date)
		{
			TradingSessionCollection ts_daily = instrument.Exchange.Calendar.GetTradingSessions(date);
			TradingSession ts = null;

			if(ts_daily != null && ts_daily.Count > 0)
			{
				ts = new TradingSession(instrument.TimeZone, 
					date.DayOfWeek, ts_daily[0].OpeningHour, ts_daily[0].OpeningMinute, 
					date.DayOfWeek, ts_daily[ts_daily.Count - 1].ClosingHour, ts_daily[ts_daily.Count - 1].ClosingMinute);
			}
			else
			{
				ts = new TradingSession(instrument.TimeZone, 
					date.DayOfWeek, 0, 0, 
					date.DayOfWeek, 23, 59);
			}
			return ts;
		}
	}
}
