/*
 * Int32 specialization of ValueArray, built empty or filled from a sequence.
 */
using System;
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays {
  public class IntegerArray : ValueArray< Int32 > {
    public IntegerArray() {
    }
    public IntegerArray( IEnumerable< Int32 > items )
      : base( items ) {
    }
  }
}
