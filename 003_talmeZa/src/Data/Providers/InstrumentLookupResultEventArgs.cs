/*
 * Event arguments that pass instrument lookup results to handlers as an InstrumentDescription
 * array, which may be null, hold many entries, or wrap a single description.
 */
using System;
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public class InstrumentLookupResultEventArgs : EventArgs
	{
		private InstrumentDescription[] _instrument_descriptions;
		
		#region Constructor

		/// <summary>
		/// Leaves the array null, so handlers must test for null as well as for an empty array.
		/// </summary>
		public InstrumentLookupResultEventArgs()
		{
			_instrument_descriptions = null;
		}

		public InstrumentLookupResultEventArgs(InstrumentDescription[] instrumentDescriptions)
		{
			_instrument_descriptions = instrumentDescriptions;
		}

        public InstrumentLookupResultEventArgs(InstrumentDescription instrumentDescription)
        {
            _instrument_descriptions = new[] { instrumentDescription };
        }
        
        #endregion


        /// <summary>
        /// Returns the stored array itself rather than a copy, so any handler that changes an
        /// element changes it for every reader.
        /// </summary>
        public InstrumentDescription[] InstrumentDescriptions
		{
			get
			{
				return  _instrument_descriptions;
			}
		}
	}
}
