using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace melretix.Drawing.Imaging
{
	/// <summary>
	/// ResampleService - resamples Image using various image interpolation methods.
	/// It uses bilinear interpolation with different resampling filters. If you require
	/// fast resampling, use it with downsampling. Sometimes you have strange results using
	/// magnification (upsampling) with some filters.
	/// 
	/// The high-level method of resampling image with ResamplingService:
	/// 1) Load image from file or resource into System.Drawing.Bitmap
	/// 2) Obtain array of image pixels of Bitmap using ConvertBitmapToArray function
	/// 3) Resample obtained image using Resample method
	/// 4) Convert resulted array into new image Bitmap using ConvertArrayToBitmap
	/// 
	/// In addition, ResamplingService contains a set of downsampling functions
	/// of different quality intended for high speed resampling. If high speed is not
	/// required, use Resample function.
	/// </summary>
	/// 
	public class ResamplingService
	{
		/// <summary>
		/// Polled between rows and columns while Resample runs. Resample never clears it, so the
		/// caller must reset it before the next call or that call stops at its first check.
		/// </summary>
		private bool aborting;
		private int covered;
		private int total;
		private ResamplingFilters filter;
		/// <summary>
		/// Defines the filter to use. See the <see cref="ResamplingFilters"/> enum
		/// for available filters.
		/// </summary>
		public ResamplingFilters Filter
		{
			get
			{
				return filter;
			}
			set
			{
				filter = value;
			}
		}
		/// <summary>
		/// You can abort resampling operation while it's executing by changing
		/// this property.
		/// </summary>
		public bool Aborting
		{
			get
			{
				return aborting;
			}
			set
			{
				aborting = value;
			}
		}
		/// <summary>
		/// This property shows the number of ready columns or rows (depends on how
		/// Resample function was executing) since last call to Resample.
		/// </summary>
		public int Covered
		{
			get
			{
				return covered;
			}
		}
		/// <summary>
		/// This property shows the number of columns and rows of processing
		/// at resample process.
		/// </summary>
		public int Total
		{
			get
			{
				return total;
			}
		}
		/// <summary>
		/// Pixel record for bilinear interpolation
		/// used by internal functions only.
		/// </summary>
		internal struct Contributor
		{
			public int pixel;			// Source pixel
			public Double weight;		// Pixel weight
		} 
		/// <summary>
		/// Pixel array of pixel records for bilinear interpolation
		/// used by internal functions only.
		/// </summary>
		internal struct ContributorEntry
		{
			public int n;				// Number of contributors
			public Contributor[] p;		// List of contributing pixels
			public Double wsum;			// Sum of pixel weights
		}
		/// <summary>
		/// This is function intended to resample an image using specified filter.
		/// All parameters pass to this function by reference (that means without copying) -
		/// it's very convenient when you work with large images - you don't waste memory.
		/// </summary>
		/// <param name="input">Input image (pixel array, not System.Drawing.Bitmap!)</param>
		/// <param name="nWidth">Width of the output image.</param>
		/// <param name="nHeight">Height of the output image.</param>
		/// <returns>Resampled image, or null if the input or the requested size is invalid.</returns>
		public ushort[][,] Resample(ushort[][,] input, int nWidth, int nHeight)
		{			
			// Output sizes below 2 are rejected. Every channel is assumed to have the same size as
			// input[0].
			if (input == null || input.Length == 0 || nWidth <= 1 || nHeight <= 1)
				return null;
			// resample directions
			ContributorEntry[]	xContrib, yContrib;
			ushort[][,] tmpImage, output;
			// image filters and its attributes
			double fRadius, scale, center, weight, wsum;
			int iLeft, iRight;
			ResamplingFilter currentFilter;
			currentFilter = ResamplingFilter.Create(this.Filter);
			//
			int nWidthOld = input[0].GetLength(0);
			int nHeightOld = input[0].GetLength(1);
			int nImageCount = input.Length;
			double scaleX, scaleY;
			this.covered = 0;
			// Covered moves once per source row in the horizontal pass and once per output column
			// in the vertical pass, for each channel.
			this.total = nWidth + nHeightOld;
			int i, n, x, y;

			// reserve memory for components of the image
			output = new ushort[nImageCount][,];
			tmpImage = new ushort[nImageCount][,];
			for (i = 0; i < nImageCount; i++)
			{
				output[i] = new ushort[nWidth, nHeight];
				tmpImage[i] = new ushort[nWidth, nHeightOld];
			}	
			// Pre-calculate filter contributions for a row
			scaleX = (double)nWidth/(double)nWidthOld;
			scaleY = (double)nHeight/(double)nHeightOld;
			xContrib = new ContributorEntry[nWidth];
			// When shrinking, the filter support is widened by 1/scale so each output pixel draws
			// on every source pixel it covers. Example: Triangle, radius 1, scale 0.25 gives
			// fRadius 4.
			if (scaleX < 1.0) 
			{
				// Minification
				fRadius = currentFilter.defaultFilterRadius/scaleX;
				for (x = 0; x < nWidth; x++) 
				{
					xContrib[x].n = 0;
					xContrib[x].p = new Contributor[(int)Math.Floor(2*fRadius+1)];
					xContrib[x].wsum = 0;
					// Maps the output pixel centre back to source coordinates. Example: x 0 at
					// scale 0.25 gives 2.0.
					center = ((double)x+0.5) / scaleX;
					iLeft = (int)(center - fRadius);
					iRight = (int)(center + fRadius);					
					for (n = iLeft; n <= iRight; n++) 
					{
						// The distance is multiplied back by scaleX, so the kernel is evaluated in
						// output-pixel units and its shape stretches with the reduction.
						weight = currentFilter.GetValue((center - (double)n - 0.5)*scaleX);
						// Taps outside the source or with zero weight are dropped. Edge pixels are
						// then normalised by a smaller wsum instead of being darkened toward zero.
						if (weight == 0.0 || n < 0 || n > nWidthOld-1)
							continue;
						xContrib[x].p[xContrib[x].n].pixel = n;
						xContrib[x].p[xContrib[x].n].weight = weight;
						xContrib[x].wsum += weight;
						xContrib[x].n += 1;
					}
					// On abort the method still returns the partly filled output, not null.
					if (aborting)
						goto EndResample;
				}					
			} 
			else 
			{
				// Magnification
				for (x = 0; x < nWidth; x++) 
				{
					xContrib[x].n = 0;
					xContrib[x].p = new Contributor[(int)Math.Floor(2*currentFilter.defaultFilterRadius + 1)];
					xContrib[x].wsum = 0;
					center = ((double)x + 0.5) / scaleX;
					iLeft = (int)Math.Floor(center - currentFilter.defaultFilterRadius);
					iRight = (int)Math.Ceiling(center + currentFilter.defaultFilterRadius);
					for (n = iLeft; n <= iRight; n++) 
					{
						weight = currentFilter.GetValue(center - (double)n - 0.5);
						if (weight == 0.0 || n < 0 || n > nWidthOld-1)
							continue;
						xContrib[x].p[xContrib[x].n].pixel = n;
						xContrib[x].p[xContrib[x].n].weight = weight;
						xContrib[x].wsum += weight;
						xContrib[x].n += 1;
					}
					if (aborting)
						goto EndResample;
				}
			}
			//
			for (i = 0; i < nImageCount; i++)
			{
				// Horizontal pass: nWidthOld x nHeightOld becomes tmpImage, nWidth x nHeightOld.
				// The vertical pass then resizes only the rows. This keeps each tap list
				// one-dimensional.
				for (y = 0; y < nHeightOld; ++y) 
				{
					for (x = 0; x < nWidth; ++x) 
					{
						wsum = 0;
						for (n = 0; n < xContrib[x].n; n++) 
						{									
							weight = xContrib[x].p[n].weight;
							if (weight != 0)
							{
								wsum += (input[i][xContrib[x].p[n].pixel, y] * weight);
							}
						}																	
						// Dividing by the entry's wsum normalises weights that do not sum to 1.
						// The clamp to 0..65535 catches overshoot from filters with negative
						// lobes.
						tmpImage[i][x, y] = (ushort)Math.Min(Math.Max((double)wsum/(double)xContrib[x].wsum, 0), 65535);
					}							
				if (aborting)
					goto EndResample;
				// Counted per channel, so with four channels this runs four times per source row.
				covered++;
				}																
			}
			// Pre-calculate filter contributions for a column
			yContrib = new ContributorEntry[nHeight];
			if (scaleY < 1.0) 
			{
				// Minification
				fRadius = currentFilter.defaultFilterRadius/scaleY;
				for (y = 0; y < nHeight; ++y) 
				{
					yContrib[y].n = 0;
					yContrib[y].p = new Contributor[(int)Math.Floor(2*fRadius+1)];
					yContrib[y].wsum = 0;
					center = ((double)y+0.5) / scaleY;
					iLeft = (int)(center - fRadius);
					iRight = (int)(center + fRadius);
					for (n = iLeft; n <= iRight; n ++) 
					{
						weight = currentFilter.GetValue((center - (double)n - 0.5)*scaleY);
						if (weight == 0.0 || n < 0 || n > nHeightOld-1)
							continue;
						yContrib[y].p[yContrib[y].n].pixel = n;
						yContrib[y].p[yContrib[y].n].weight = weight;
						yContrib[y].wsum += weight;
						yContrib[y].n += 1;
					}
					if (aborting)
						goto EndResample;
				}
			} 
			else 
			{
				// Magnification
				for (y = 0; y < nHeight; ++y) 
				{
					yContrib[y].n = 0;
					yContrib[y].p = new Contributor[(int)Math.Floor(2*currentFilter.defaultFilterRadius + 1)];
					yContrib[y].wsum = 0;
					center = ((double)y + 0.5) / scaleY;
					iLeft = (int)(center - currentFilter.defaultFilterRadius);
					iRight = (int)(center + currentFilter.defaultFilterRadius);
					for (n = iLeft; n <= iRight; n++) 
					{
						weight = currentFilter.GetValue(center - (double)n - 0.5);
						if (weight == 0.0 || n < 0 || n > nHeightOld-1)
							continue;
						yContrib[y].p[yContrib[y].n].pixel = n;
						yContrib[y].p[yContrib[y].n].weight = weight;
						yContrib[y].wsum += weight;
						yContrib[y].n += 1;
					}
					if (aborting)
						goto EndResample;
				}
			}
			// Apply filter to sample vertically from Work to Output
			for (i = 0; i < nImageCount; i++)
			{
				for (x = 0; x < nWidth; x++) 
				{
				for (y = 0; y < nHeight; ++y) 
				{						
					wsum = 0;
					for (n = 0; n < yContrib[y].n; n++) 
					{						
						weight = yContrib[y].p[n].weight;
						if (weight != 0)
						{
							wsum += (tmpImage[i][x, yContrib[y].p[n].pixel] * weight);
						}
					}
					output[i][x, y] = (ushort)Math.Min(Math.Max((double)wsum/(double)yContrib[y].wsum, 0), 65535);
				}										
				if (aborting)
					goto EndResample;
				covered++;
				}
			}								
// On abort, samples not yet computed are left at 0, the default of the new arrays.
EndResample:
			tmpImage = null;
							
			return output;
		}
		/// <summary>
		/// Converts the System.Drawing.Bitmap (32bit) to four arrays of pixels (blue, green, red, alpha). 
		/// </summary>
		/// <returns>Output arrays</returns>
        public ushort[][,] ConvertBitmapToArray(Bitmap bmp)
		{
			// Index 0 is blue, 1 green, 2 red and 3 alpha. This follows the in-memory byte order
			// of Format32bppArgb, which is B, G, R, A. Values stay in 0..255.
			ushort[][,] output = new ushort[4][,];
			for (int i = 0; i < 4; i++)
				output[i] = new ushort[bmp.Width, bmp.Height];
			unsafe
			{	
				// Locking as Format32bppArgb converts any source format, so exactly four bytes per
				// pixel hold below.
				BitmapData locker = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				// A row may hold more than Width*4 bytes. The remainder is skipped after each row.
				int nPadding = (locker.Stride - ((int)locker.Width) * 4);
				byte* p = (byte*)(void*)locker.Scan0;
				for (int y = 0; y < locker.Height; ++y)
				{
					for (int x = 0; x < locker.Width; ++x)
					{									
						output[3][x, y] = *(byte*)((long)p + 3);
						output[2][x, y] = *(byte*)((long)p + 2);
						output[1][x, y] = *(byte*)((long)p + 1);
						output[0][x, y] = *(byte*)p;
		
						p += 4;
					}
					p += nPadding;
				}
				bmp.UnlockBits(locker);
			}
			return output;
		}
		/// <summary>
		/// Converts the array of pixels to System.Drawing.Bitmap (32bit). 
		/// </summary>
		/// <param name="array">Input image array</param>
		/// <returns>Output image</returns>
		public Bitmap ConvertArrayToBitmap(ushort[][,] array)
		{
			// The array needs at least four channels of equal size, ordered as
			// ConvertBitmapToArray produces them.
			int width = array[0].GetLength(0);
			int height = array[0].GetLength(1);
			Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			unsafe
			{	
				// Channel values above 255, for example from resampling, are clamped, not
				// rescaled.
				BitmapData locker = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				int nPadding = locker.Stride - ((int)locker.Width) * 4;
				byte* p = (byte*)(void*)locker.Scan0;
				for (int y = 0; y < height; ++y)
				{
					for (int x = 0; x < width; ++x)
					{									
						*(byte*)((long)p + 3) = (byte)Math.Min(Math.Max((int)array[3][x, y], 0), 255);
						*(byte*)((long)p + 2) = (byte)Math.Min(Math.Max((int)array[2][x, y], 0), 255);
						*(byte*)((long)p + 1) = (byte)Math.Min(Math.Max((int)array[1][x, y], 0), 255);
						*(byte*)p = (byte)Math.Min(Math.Max((int)array[0][x, y], 0), 255);
		
						p += 4;
					}
				p += nPadding;
				}
				bmp.UnlockBits(locker);
			}

			return bmp;
		}	
	  /// <summary>
	  /// Fast resizing algorithm using GDI+.
	  /// </summary>
	  /// <param name="imgPhoto">Image to be resized.</param>
	  /// <param name="Width">Width of the resized image.</param>
	  /// <param name="Height">Height of the resized image.</param>
	  /// <param name="interpolationMode">Interpolation mode.</param>
	  /// <returns>Resized image.</returns>
	  public static Image FixedGDIDownsize(Image imgPhoto, int Width, int Height, InterpolationMode interpolationMode)
		{
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;
			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;

			float nPercent = 0;
			float nPercentW = 0;
			float nPercentH = 0;

			// Fits the whole image while keeping its aspect ratio and centres it on the other
			// axis. Example: 800x600 into 200x200 gives scale 0.25, a 200x150 image, and destY 25.
			nPercentW = ((float)Width / (float)sourceWidth);
			nPercentH = ((float)Height / (float)sourceHeight);
			if (nPercentH < nPercentW)
			{
				nPercent = nPercentH;
				// Convert.ToInt16 rounds to the nearest integer and throws OverflowException
				// beyond the short range.
				destX = System.Convert.ToInt16((Width - (sourceWidth * nPercent)) / 2);
			}
			else
			{
				nPercent = nPercentW;
				destY = System.Convert.ToInt16((Height - (sourceHeight * nPercent)) / 2);
			}

			int destWidth = (int)(sourceWidth * nPercent);
			int destHeight = (int)(sourceHeight * nPercent);
			// The result is 24bpp, so source alpha is dropped. Uncovered bands stay white.
			Bitmap imgResized = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			imgResized.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
			Graphics grPhoto = Graphics.FromImage(imgResized);
			grPhoto.Clear(Color.White);
			grPhoto.InterpolationMode = interpolationMode;
			grPhoto.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight), new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight), GraphicsUnit.Pixel);
			grPhoto.Dispose();
			return imgResized;
		}
	}
}
