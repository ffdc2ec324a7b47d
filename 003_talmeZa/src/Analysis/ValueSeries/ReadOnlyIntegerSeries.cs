/*
 * Integer series whose indexer reads values through the base series but throws
 * ApplicationException on any write by index.
 */
using System;

namespace talmeZa.Analysis.ValueSeries {
  public class ReadOnlyIntegerSeries : IntegerSeries {
    public ReadOnlyIntegerSeries() {
    }
    public override Int32 this[ Int32 index ] {
      get {
        return base[ index ];
      }
      set {
        throw new ApplicationException( "Can't modify value in ReadOnlyIntegerSeries" );
      }
    }
  }
}
