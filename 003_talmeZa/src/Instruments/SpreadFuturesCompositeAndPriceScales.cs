/*
 * Defines three Instrument subclasses and the price-scale classes that instruments receive through
 * their constructors. Spread, Composite and Futures each wrap the base instrument data in their
 * own named serializer element and report a fixed type name and InstrumentType value; Futures also
 * stores an expiry year and month and a continuous-contract flag. For price scales,
 * CreatePriceScale maps a scale type to a FractionalInstrumentPriceScale for the eight types from
 * 1/2 to 1/256 and to a FlatInstrumentPriceScale for every other type. The scale object then
 * formats prices, rounds them and reports its scale value and division divider.
 */
using System;
using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using talmeZa.Data;
using talmeZa.Data.Providers;

namespace talmeZa.Instruments
{
    #region InstrumentTypes

    /// <summary>
    /// Adds no data to Instrument; only the serializer element name and the reported type set it
    /// apart.
    /// </summary>
    [CustomSerializable("{6A4F52F9-0919-480b-925B-F65A3C8918E2}")]
    public class Spread : Instrument, ICustomSerializable
    {
        public Spread(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar,
                      double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale)
            : base(
                symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
        {
        }

        public Spread(Serializer serializer) 
            : base(serializer)
        {
        }

        /// <summary>
        /// Writes the base instrument data nested inside a Spread element, so StartElement must
        /// come before base.Serialize and EndElement after it.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("Spread");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        public override string InstrumentTypeString
        {
            get { return "Spread"; }
        }

        public override InstrumentType InstrumentType
        {
            get { return InstrumentType.Spread; }
        }
    }

    #region Futures

    /// <summary>
    /// Either a single dated contract with an expiry year and month, or a continuous contract with
    /// no expiry.
    /// </summary>
    [CustomSerializable("{CF39A862-F46E-4fb8-AD47-EED605D8C982}")]
    public class Futures : Instrument, ICustomSerializable
    {
        /// <summary>
        /// These initial values are the continuous, undated state: the flag is true and both expiry
        /// fields are -1 until a dated constructor or Serialize assigns them.
        /// </summary>
        private bool _continuous_contract = true;
        private int _expiry_year = -1;
        private int _expiry_month = -1;


        /// <summary>
        /// Dated contract: stores the given expiry year and month and clears the continuous flag.
        /// </summary>
        public Futures(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar,
                       double minMove, double priceScale, double bigPointValue,InstrumentPriceScale instrumentPriceScale, int expiryYear, int expiryMonth)
            : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
        {
            _expiry_year = expiryYear;
            _expiry_month = expiryMonth;

            _continuous_contract = false;
        }


        /// <summary>
        /// Continuous contract: the expiry fields keep their -1 initial values.
        /// </summary>
        public Futures(string symbolName, string symbolRoot, string description, IDataProvider dataProvider,  IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar,
                       double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale)
            : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
        {
            _continuous_contract = true;
        }

        /// <summary>
        /// Leaves the field initializers in place, so the object is continuous with expiry -1
        /// unless Serialize later assigns the three fields.
        /// </summary>
        public Futures(Serializer serializer)
            : base(serializer)
        {
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("Futures");
            base.Serialize(serializer);
            // Each of the three fields is replaced by the value DataElement returns for its named
            // element; they follow the base data and sit inside the Futures element.
            _continuous_contract = serializer.DataElement("ContinuousContract", _continuous_contract);
            _expiry_year = serializer.DataElement("ExpiryYear", _expiry_year);
            _expiry_month = serializer.DataElement("ExpiryMonth", _expiry_month);
            serializer.EndElement();
        }

        public override string InstrumentTypeString
        {
            get { return "Futures"; }
        }

        public override InstrumentType InstrumentType
        {
            get { return InstrumentType.Futures; }
        }

        public bool ContinuousContract
        {
            get { return _continuous_contract; }
        }

        public int ExpiryYear
        {
            get { return _expiry_year; }
        }

        public int ExpiryMonth
        {
            get { return _expiry_month; }
        }
    }

    #endregion

    /// <summary>
    /// Like Spread, adds no data; it differs only in its serializer element name and reported type.
    /// </summary>
    [CustomSerializable("{37432869-50FA-4e2a-B3CA-D47A23E66C0D}")]
    public class Composite : Instrument, ICustomSerializable
    {
        public Composite(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar,
                         double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale)
            : base( symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
        {
        }

        public Composite(Serializer serializer) 
            : base(serializer)
        {
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("Composite");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        public override string InstrumentTypeString
        {
            get { return "Composite"; }
        }

        public override  InstrumentType InstrumentType
        {
            get { return InstrumentType.Composite; }
        }
    }
#endregion

    /// <summary>
    /// Base for price formatting and rounding. PriceScaleType is a public field, so it can be
    /// changed after construction without creating a new subclass instance.
    /// </summary>
    public abstract class InstrumentPriceScale
    {
        public InstrumentPriceScaleType PriceScaleType;

        #region Constructor

        protected InstrumentPriceScale(InstrumentPriceScaleType priceScaleType)
        {
            PriceScaleType = priceScaleType;
        }

        #endregion

        /// <summary>
        /// Rounds to four decimals and, when anything remains, formats the remainder with five
        /// decimals and returns its last character. For example, 1.23452 rounds to 1.2345, the
        /// remainder 0.00002 formats as "0.00002", and the result is "2". When the remainder is
        /// exactly zero, an empty string is returned.
        /// </summary>
        public virtual string LastPipToString(double price)
        {
            double trunc = Math.Round(price, 4);
            double diff = price - trunc;

            if (diff != 0)
            {
                string s =  diff.ToString("F5");
                return s.Substring(s.Length - 1, 1);
            }

            return "";
        }

        public abstract string PriceToString(double price);

        public abstract bool IsFractional { get; }

        public abstract double GetPriceScaleValue();


        /// <summary>
        /// Accepts only integers 0 through 24 inclusive, casts them to the enum and delegates to
        /// the other overload; any other value throws NotSupportedException.
        /// </summary>
        public static InstrumentPriceScale CreatePriceScale(int priceScaleType)
        {
            if (priceScaleType >= 0 
                && priceScaleType <= 24)
                return CreatePriceScale((InstrumentPriceScaleType) priceScaleType);

            throw new NotSupportedException(string.Format("InstrumentPriceScaleType {0} is not inplemented", priceScaleType));
        }

        /// <summary>
        /// Each fractional case passes its denominator as the fraction base, for example Scale_1_32
        /// gives base 32.
        /// </summary>
        public static InstrumentPriceScale CreatePriceScale(InstrumentPriceScaleType priceScaleType)
        {
            switch (priceScaleType)
            {
                    case InstrumentPriceScaleType.Scale_1_2:
                    return new FractionalInstrumentPriceScale(priceScaleType, 2);
                    case InstrumentPriceScaleType.Scale_1_4:
                    return new FractionalInstrumentPriceScale(priceScaleType, 4);
                    case InstrumentPriceScaleType.Scale_1_8:
                    return new FractionalInstrumentPriceScale(priceScaleType, 8);
                    case InstrumentPriceScaleType.Scale_1_16:
                    return new FractionalInstrumentPriceScale(priceScaleType, 16);
                    case InstrumentPriceScaleType.Scale_1_32:
                    return new FractionalInstrumentPriceScale(priceScaleType, 32);
                    case InstrumentPriceScaleType.Scale_1_64:
                    return new FractionalInstrumentPriceScale(priceScaleType, 64);
                    case InstrumentPriceScaleType.Scale_1_128:
                    return new FractionalInstrumentPriceScale(priceScaleType, 128);
                    case InstrumentPriceScaleType.Scale_1_256:
                    return new FractionalInstrumentPriceScale(priceScaleType, 256);

                // Every type not listed above, including Scale_1_10 and the decimal scales, gets
                // the flat scale.
                default:
                    return new FlatInstrumentPriceScale(priceScaleType);
            }
        }

        /// <summary>
        /// The base version returns the price unchanged; only the fractional scale overrides it.
        /// </summary>
        public virtual double GetRoundedValue(double price)
        {
            return price;
        }

        /// <summary>
        /// Pairs with GetRoundedValue; the fractional scale overrides both.
        /// </summary>
        public virtual double ScaleDivisionDivider
        {
            get { return 1; }
        }
    }

    internal class FlatInstrumentPriceScale : InstrumentPriceScale
    {
        #region Constructor

        public FlatInstrumentPriceScale(InstrumentPriceScaleType priceScaleType):base(priceScaleType)
        {
        }
        #endregion

        /// <summary>
        /// Always shows at least two and at most four decimals, so 1.5 gives "1.50" and 1.23456
        /// gives "1.2346", using the current culture's decimal separator.
        /// </summary>
        public override string PriceToString(double price)
        {
            return price.ToString("0.00##");
        }

        public override bool IsFractional
        {
            get { return false; }
        }

        /// <summary>
        /// Maps each listed scale type to a fixed multiplier or step size.
        /// </summary>
        public override double GetPriceScaleValue()
        {
            switch (PriceScaleType)
            {
                case InstrumentPriceScaleType.Scale_10000:
                    return 10000;
                case InstrumentPriceScaleType.Scale_100:
                    return 100;
                case InstrumentPriceScaleType.Scale_10:
                    return 10;
                case InstrumentPriceScaleType.Scale_AsIs:
                    return 0.01;

                // By-tick 
                case InstrumentPriceScaleType.Scale_1_2:
                    return 0.5;
                case InstrumentPriceScaleType.Scale_1_4:
                    return 0.25;
                case InstrumentPriceScaleType.Scale_1_8:
                    return 0.125;
                case InstrumentPriceScaleType.Scale_1_10:
                    return 0.1;

                case InstrumentPriceScaleType.Scale_1_16:
                    return 0.0625;
                case InstrumentPriceScaleType.Scale_1_32:
                    return 0.03125;
                case InstrumentPriceScaleType.Scale_1_64:
                    return 0.015625;

                case InstrumentPriceScaleType.Scale_1_100:
                    return 0.01;
                case InstrumentPriceScaleType.Scale_1_1000:
                    return 0.001;
                case InstrumentPriceScaleType.Scale_1_10000:
                    return 0.0001;
                case InstrumentPriceScaleType.Scale_1_100000:
                    return 0.00001;
                case InstrumentPriceScaleType.Scale_1_128:
                    return 0.0078125;
                case InstrumentPriceScaleType.Scale_1_256:
                    return 0.00390625;
                case InstrumentPriceScaleType.Scale_1_1000000:
                    return 0.000001;
            }

            // Any scale type not listed in the switch falls through to 1.
            return 1;
        }
    }

    internal class FractionalInstrumentPriceScale : InstrumentPriceScale
    {
        /// <summary>
        /// The denominator of the fraction, set once by the constructor and used by both formatting
        /// and rounding.
        /// </summary>
        private int FractionBase;

        #region Constructor

        public FractionalInstrumentPriceScale(InstrumentPriceScaleType priceScaleType, int fractionBase) : base(priceScaleType)
        {
            FractionBase = fractionBase;
        }

        #endregion

        /// <summary>
        /// Writes the sign, then the whole part only when it is nonzero, then an apostrophe and
        /// three digits holding the fraction times ten times the base. With base 32, 101.5 gives
        /// 101, then floor(0.5*32*10) = 160, so the result is "101'160". A negative price of -0.25
        /// with base 4 gives "-'010", and a whole number such as 5 gives "5'000".
        /// </summary>
        public override string PriceToString(double price)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            if (price < 0)
            {
                s.Append('-');
                price = -price;
            }
            int intPart = (int)Math.Truncate(price);
            double fraction =  price - intPart;

            if (intPart != 0)
            {
                s.Append(intPart);
            }

            // After the sign has been removed the fraction is never negative, so any value above
            // double.Epsilon counts as a fractional part.
            if (fraction > double.Epsilon || fraction < -double.Epsilon)
            {
                s.Append('\'');
                // The extra factor of ten gives one decimal digit of a tick. A value of 32 or
                // more, from a base above 32, widens the padded "000" format beyond three digits.
                int fractionalPart = (int) Math.Floor( fraction * FractionBase * 10);
                s.Append(fractionalPart.ToString("000"));
            } else
            {
                s.Append("'000");
            }

            return s.ToString();
        }

        public override double GetRoundedValue(double price)
        {
            // Floors to a quarter of a tick, that is 1/(base*4). With base 32 the step is 1/128,
            // so 101.51*128 = 12993.28 floors to 12993, which gives 101.5078125. Negative prices
            // move away from zero.
            return Math.Floor(price * (FractionBase * 4) )/(FractionBase*4);
        }

        public override bool IsFractional
        {
            get { return true; }
        }

        public override double GetPriceScaleValue()
        {
            return 1;
        }

        /// <summary>
        /// Fractional prices have no extra pip digit, so this always returns an empty string.
        /// </summary>
        public override string LastPipToString(double price)
        {
            return "";
        }

        /// <summary>
        /// Matches the factor of four used in GetRoundedValue.
        /// </summary>
        public override double ScaleDivisionDivider
        {
            get { return 4; }
        }
    }
}
