namespace melretix.Drawing.Imaging {

  /// <summary>
  /// The filters ResamplingFilter.Create can make.
  /// </summary>
  public enum ResamplingFilters {
    Box,
    Triangle,
    Hermite,
    Bell,
    CubicBSpline,
    Lanczos3,
    Mitchell,
    Cosine,
    CatmullRom,
    Quadratic,
    QuadraticBSpline,
    CubicConvolution,
    Lanczos8
  }
}
