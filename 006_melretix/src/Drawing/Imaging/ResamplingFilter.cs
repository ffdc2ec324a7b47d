/*
 * Supplies one-dimensional weighting kernels for image resampling. Create maps a ResamplingFilters
 * value to a new kernel object, and each kernel's GetValue returns the weight of a sample at
 * distance x from the output position. Every subclass sets defaultFilterRadius in its constructor
 * to the distance beyond which its GetValue returns 0, so a caller can limit the samples it visits
 * to that radius. Most kernels fold x to its absolute value, making them symmetric, and are
 * piecewise polynomials whose pieces meet at their breakpoints.
 */
using System;

namespace melretix.Drawing.Imaging {

  public abstract class ResamplingFilter {
    public double defaultFilterRadius;
    public abstract double GetValue( double x );
    /// <summary>
    /// Returns a fresh instance per call. A value matched by no case returns null.
    /// </summary>
    public static ResamplingFilter Create( ResamplingFilters filter ) {
      ResamplingFilter currentFilter = null;
      switch( filter ) {
        case ResamplingFilters.Box: currentFilter = new BoxFilter(); break;
        case ResamplingFilters.Triangle: currentFilter = new TriangleFilter(); break;
        case ResamplingFilters.Hermite: currentFilter = new HermiteFilter(); break;
        case ResamplingFilters.Bell: currentFilter = new BellFilter(); break;
        case ResamplingFilters.CubicBSpline: currentFilter = new CubicBSplineFilter(); break;
        case ResamplingFilters.Lanczos3: currentFilter = new Lanczos3Filter(); break;
        case ResamplingFilters.Mitchell: currentFilter = new MitchellFilter(); break;
        case ResamplingFilters.Cosine: currentFilter = new CosineFilter(); break;
        case ResamplingFilters.CatmullRom: currentFilter = new CatmullRomFilter(); break;
        case ResamplingFilters.Quadratic: currentFilter = new QuadraticFilter(); break;
        case ResamplingFilters.QuadraticBSpline: currentFilter = new QuadraticBSplineFilter(); break;
        case ResamplingFilters.CubicConvolution: currentFilter = new CubicConvolutionFilter(); break;
        case ResamplingFilters.Lanczos8: currentFilter = new Lanczos8Filter(); break;
      }
      return currentFilter;
    }
  }

  class HermiteFilter : ResamplingFilter {
    public HermiteFilter() {
      this.defaultFilterRadius = 1.0;
    }
    /// <summary>
    /// 2x³ − 3x² + 1, which is 1 at 0 and 0 at 1. At x = 0.5 it gives (1 − 3)·0.25 + 1 = 0.5.
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 1.0 )
        return( 2.0 * x - 3.0 ) * x * x + 1.0;             
      return 0.0;
    }
  }
  class BoxFilter : ResamplingFilter {
    public BoxFilter() {
      this.defaultFilterRadius = 0.5;
    }
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      // Inclusive, so samples exactly at ±0.5 both get weight 1.
      if( x <= 0.5 )
        return 1.0;              
      return 0.0;
    }
  }
  class TriangleFilter : ResamplingFilter {
    public TriangleFilter() {
      this.defaultFilterRadius = 1.0;
    }
    /// <summary>
    /// Falls linearly. At x = 0.25 it gives 0.75.
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 1.0  )
        return 1.0 - x;
      return 0.0;
    }
  }
  class BellFilter : ResamplingFilter {
    public BellFilter() {
      this.defaultFilterRadius =1.5;
    }
    /// <summary>
    /// The pieces meet at 0.5, where 0.75 − 0.25 = 0.5 and 0.5·(−1)² = 0.5.
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 0.5 )
        return 0.75 - x * x;             
      else if( x < 1.5 ) 
        return 0.5 * Math.Pow( x - 1.5, 2 );             
      return 0.0;
    }
  }
  class CubicBSplineFilter : ResamplingFilter {
    private double temp;
    public CubicBSplineFilter() {
      this.defaultFilterRadius = 2.0;
    }
    /// <summary>
    /// At 0 it gives 2/3. At 1 both pieces give 1/6 (0.5 − 1 + 2/3, and 1³/6).
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 1.0 ) 
      {
        temp = x * x;
        return 0.5 * temp * x - temp + 2.0 / 3.0;
      }   
      else if( x < 2.0 ) {
        x = 2 - x;
        return Math.Pow( x, 3 ) / 6;             
      }
      return 0.0;
    }
  }
  class Lanczos3Filter : ResamplingFilter {
    public Lanczos3Filter() {
      this.defaultFilterRadius = 3.0;
    }
    /// <summary>
    /// Returns 1 at 0 to avoid 0/0. Otherwise it computes sin(πx)/(πx), which is zero at nonzero
    /// integers.
    /// </summary>
    private double SinC( double x ) {
      if( x == 0.0 )
        return 1.0;
      x *= Math.PI;
      return Math.Sin( x ) / x;
    }
    /// <summary>
    /// The second factor stretches sinc across the radius of 3. At integer distances 1 and 2 the
    /// first factor is the sine of a multiple of π, so the weights there are near zero.
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 3.0 )
        return SinC( x ) * SinC( x / 3.0 );
      return 0.0;
    }
  }
  class MitchellFilter : ResamplingFilter {
    const double B = 1.0 / 3.0 ;
    const double C = 1.0 / 3.0 ;
    private double temp;
    public MitchellFilter() {
      this.defaultFilterRadius = 2.0;
    }
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      temp = x * x;
      if( x < 1.0 ) {
        // The polynomial result is stored back in x. At x = 0 it gives (6 − 2/3)/6 = 8/9.
        x = ((12.0 - 9.0*B - 6.0*C) * (x*temp))  + ( (-18.0 + 12.0*B + 6.0*C)*temp ) + (6.0 - 2.0*B);
        return x / 6.0;             
      } else if( x < 2.0 ) {
        // Continuous with the inner piece: at x = 1 both pieces give (1/3)/6 = 1/18.
        x = ((-B - 6.0*C)*(x*temp)) + ((6.0*B + 30.0*C) * temp) + ((-12.0*B - 48.0*C) * x) + (8.0*B + 24.0*C);
        return x / 6.0;             
      }
      return 0.0;
    }
  }
  class CosineFilter : ResamplingFilter {
    public CosineFilter() {
      this.defaultFilterRadius = 1.0;
    }
    /// <summary>
    /// Checks both signs directly instead of folding x. At x = 0.5 it gives (0 + 1)/2 = 0.5.
    /// </summary>
    public override double GetValue( double x ) {
      if( x >= -1.0 && x <= 1.0 )
        return (Math.Cos( x * Math.PI ) + 1.0) / 2.0;
      return 0.0;
    }
  }
  class CatmullRomFilter : ResamplingFilter {
    public CatmullRomFilter() {
      this.defaultFilterRadius = 2.0;
    }
    const double C = 0.0 ;
    private double temp;
    public override double GetValue( double x ) {
      if( x < 0.0)
        x = -x;
      temp = x * x;
      // This is 1 at 0 and 0 at both 1 and 2, and dips below zero between them. At x = 1.5 it
      // gives −0.0625.
      if( x <= 1.0 ) {
        return (1.5)*temp*x + (-2.5)*temp + 1.0; 
      } else if( x <= 2.0 ) {
        return -0.5*temp*x + 2.5*temp - 4*x + 2;
      }
      return 0.0;
    }
  }
  class QuadraticFilter : ResamplingFilter {
    public QuadraticFilter() {
        this.defaultFilterRadius = 1.5;
    }
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      // Both pieces give 0.5 at x = 0.5, and the outer one reaches 0 at 1.5 (2.25 − 3.75 + 1.5).
      if( x <= 0.5 ) {
        return -2.0 * x * x + 1.0;             
      } else if( x <= 1.5 ) {
        return x * x - 2.5 * x + 1.5;             
      }
      return 0.0;
    }
  }
  class QuadraticBSplineFilter : ResamplingFilter {
    public QuadraticBSplineFilter() {
      this.defaultFilterRadius = 1.5;
    }
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      // Both pieces give 0.5 at x = 0.5, and the outer one reaches 0 at 1.5 (1.125 − 2.25 +
      // 1.125).
      if( x <= 0.5 ) {
        return -x * x + 0.75;             
      } else if( x <= 1.5 ) {
        return 0.5 * x * x - 1.5 * x + 9.0 / 8.0;             
      }
      return 0.0;
    }
  }
  // CUBIC
  class CubicConvolutionFilter : ResamplingFilter {
    private double temp;
    public CubicConvolutionFilter() {
      this.defaultFilterRadius = 3.0;
    }
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      temp = x * x;
      // Three cubic pieces. Each one is 0 at its outer breakpoint: 4/3 − 7/3 + 1 = 0 at x = 1, and
      // the middle and outer pieces are also 0 at x = 2 and x = 3.
      if( x <= 1.0 ) {
        return( 4.0 / 3.0 ) * temp * x - ( 7.0 / 3.0 ) * temp + 1.0;             
      } else if( x <= 2.0 ) {
        return -( 7.0 / 12.0 ) * temp * x + 3.0 * temp - ( 59.0 / 12.0 ) * x + 5.0/2.0;             
      } else if( x <= 3.0 ) {
        return ( 1.0 / 12.0 ) * temp * x - (2.0 / 3.0) * temp + (7.0/4.0)*x - (3.0/2.0);             
      }
      return 0.0;
    }
  }
  class Lanczos8Filter : ResamplingFilter {
    public Lanczos8Filter() {
      this.defaultFilterRadius = 8.0;
    }
    private double SinC( double x ) {
      if( x == 0.0 )
        return 1.0;
      x *= Math.PI;
      return Math.Sin( x ) / x;
    }
    /// <summary>
    /// Same construction as Lanczos3, with the window stretched to a radius of 8, so more samples
    /// with oscillating signs contribute.
    /// </summary>
    public override double GetValue( double x ) {
      if( x < 0.0 )
        x = -x;
      if( x < 8.0 )
        return SinC( x ) * SinC( x / 8.0 );
      return 0.0;
    }
  }
}
