namespace ILOG.Diagrammer.Filters
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;

	using ILOG.Diagrammer.Properties;
	using ILOG.Diagrammer.Design;
	using ILOG.Diagrammer.Util;

	/// <summary>
	/// Implements the feTurbulence filter, that generates a turbulence noise texture.
	/// In many of the methods the algorithm is an implementation of the SVG1.2 filter spec, and will refer to the W3C explanation of the given algorithm  
	/// </summary>   
	[Serializable]
	public sealed class FeTurbulence : FilterEffect
	{
		/// <summary>
		/// Lattice size; the noise repeats every 256 lattice cells along each axis.
		/// </summary>
		private const int BSize = 256;
		/// <summary>
		/// Equal to BSize - 1, so "&amp; BM" wraps any lattice coordinate, negative ones included,
		/// into 0..255.
		/// </summary>
		private const int BM = 255;

		private TurbulenceType _type = TurbulenceType.Turbulence;
		private float _seed=0;
		private double _baseFrequencyX = 0.0;
		private double _baseFrequencyY = 0.0;
		private bool _stichTiles = false;
		private int _numOctaves = 1;

		/// <summary>
		/// Holds a permutation of 0..255 followed by a copy of its first 258 entries, so
		/// latticeSelector[i + by] with both indices up to 255 stays in range without a second
		/// mask.
		/// </summary>
		private int[] latticeSelector = new int[BSize + BSize+2];
		/// <summary>
		/// One table of unit 2D gradients per output channel (red, green, blue, alpha), with the
		/// same upper-half copy as latticeSelector.
		/// </summary>
		private double[,,] fGradient = new double[4, BSize + BSize + 2, 2];

		/// <summary>
		/// Default constructor of an FeTurbulence filter
		/// </summary>
		public FeTurbulence()
		{
			// The tables depend only on the seed, truncated to int. They are built here and again
			// on deserialization.
			Init((int)_seed);
		}

        internal FeTurbulence(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // GetObjectData writes only these parameters, so the tables are rebuilt from the seed
            // below, after _seed has been read.
            _seed = info.GetSingle("seed");
            _type = (TurbulenceType)info.GetValue("type", typeof(TurbulenceType));
            _numOctaves = info.GetInt32("numOctaves");
            _baseFrequencyX = info.GetDouble("baseFrequencyX");
            _baseFrequencyY = info.GetDouble("baseFrequencyY");
            _stichTiles = info.GetBoolean("stichTiles");
            this.Init((int)_seed);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Key names must match the deserialization constructor exactly, including
            // "stichTiles".
            info.AddValue("seed", _seed);
            info.AddValue("type", _type);
            info.AddValue("numOctaves", _numOctaves);
            info.AddValue("baseFrequencyX", _baseFrequencyX);
            info.AddValue("baseFrequencyY", _baseFrequencyY);
            info.AddValue("stichTiles", _stichTiles);
        }

		/// <summary>
		/// Specifies the type of the FeTurbulence filter effect, 
		/// The value of this attribute determines the smoothness and continuity of the generated noise.
		///	It is one of: noise or turbulence.
		///return: the feTurbulence type.
		/// </summary>
		[LocalizedDescription("FeTurbulence_TypeDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(TurbulenceType.Turbulence)]
		public TurbulenceType Type
		{
			get
			{
				return _type;
			}
			set
			{
				// Notifications fire only on a real change, with the new value assigned between
				// OnChanging and OnChanged.
				if (_type != value)
				{
					this.OnChanging(StyleChangeType.Appearance);
					_type = value;
					this.OnChanged(StyleChangeType.Appearance);
				}
			}
		}
		/// <summary>
		/// This attributes defines the base frequency, along a given direction, for the noise function along one dimension. A negative number is not allowed, as well as a value of 0.0 for both axis (along X, and along Y).
		/// </summary>
		[LocalizedDescription("FeTurbulence_BaseFrequencyXDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(0.0)]
		public double BaseFrequencyX
		{
			get
			{
				return _baseFrequencyX;
			}
			set
			{
				if (value != _baseFrequencyX)
				{
					this.OnChanging(StyleChangeType.Appearance);
					_baseFrequencyX = value;
					this.OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// This attributes defines the base frequency, along a given direction, for the noise function along the second dimension. A negative number is not allowed, as well as a value of 0.0 for both axis (along X, and along Y).
		/// </summary>
		[LocalizedDescription("FeTurbulence_BaseFrequencyYDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(0.0)]
		public double BaseFrequencyY
		{
			get
			{
				return _baseFrequencyY;
			}
			set
			{
				if (value != _baseFrequencyY)
				{
					this.OnChanging(StyleChangeType.Appearance);
					_baseFrequencyY = value;
					this.OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// This attribute defines the number of octaves to generate which will make the turbulence more realistic. Each additional frequency doubles the frequency and reduces the amplitude by half, thus adding finer and finer details.
		/// </summary>
		[LocalizedDescription("FeTurbulence_NumOctavesDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue((int)1)]
		public int NumOctaves
		{
			get
			{
				return _numOctaves;
			}
			set
			{
				if (_numOctaves != value)
				{
					this.OnChanging(StyleChangeType.Appearance);
					_numOctaves = value;
					this.OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// Maps any int into 1..2147483646, the range the generator works in. For example, 0
		/// becomes 1, -5 becomes 6 and int.MaxValue becomes 2147483646.
		/// </summary>
		private static int Setup_seed(int seed)
		{
			const int RAND_m = 2147483647;

			if (seed <= 0)
			{ 
				seed = -(seed % (RAND_m - 1)) + 1;
			}
			if (seed > (RAND_m - 1))
			{
				seed = (RAND_m - 1);
			}
			return seed;
		}

		/// <summary>
		/// One step of seed * 16807 mod 2147483647. Splitting by q = m / a and r = m % a keeps
		/// every product below 2^31, so nothing overflows. A non-positive difference is brought
		/// back into range by adding m.
		/// </summary>
		private static int Random(int seed)
		{
			const int RAND_m = 2147483647;
			const int RAND_a = 16807;
			const int RAND_q = 127773;
			const int RAND_r = 2836;

			int result = RAND_a * (seed % RAND_q) - RAND_r * (seed / RAND_q);
			if (result <= 0) 
				result += RAND_m;
			return result;
		}

		/// <summary>
		/// Consumes the random sequence in a fixed order: gradients channel by channel, then the
		/// shuffle. Reordering any loop changes the texture produced for a given seed.
		/// </summary>
		private void Init(int seed)
		{
			double s;
			int i = 0;
			seed = Setup_seed(seed);
			int j, k;
			for (k = 0; k < 4; k++)
			{
				// i must end at BSize after these loops because the shuffle below counts down from
				// it.
				i = 0;
				for (; i < BSize; i++)
				{
					latticeSelector[i] = i;
					for (j = 0; j < 2; j++)
						fGradient[k,i,j] = (double)(((seed = Random(seed)) % (BSize + BSize)) - BSize) / BSize;
					s = (double)System.Math.Sqrt(fGradient[k,i, 0] * fGradient[k,i, 0] + fGradient[k,i, 1] * fGradient[k,i, 1]);
					fGradient[k,i, 0] = fGradient[k,i, 0] / s;
					fGradient[k,i, 1] = fGradient[k,i, 1] / s;
				}
			}

			// Swaps each entry from 255 down to 1 with a random position in 0..255, so the table
			// stays a permutation of 0..255.
			while (--i > 0)
			{
				k = latticeSelector[i];
				j = (seed = Random(seed)) % BSize;
				latticeSelector[i] = latticeSelector[j];
				latticeSelector[j] = k;
			}

			// Copies entries 0..257 to 256..513 in both tables, which fills the arrays exactly.
			for (i = 0; i < BSize + 2; i++)
			{
				latticeSelector[BSize + i] = latticeSelector[i];
				for (k = 0; k < 4; k++)
					for (j = 0; j < 2; j++)
						fGradient[k,BSize + i, j] = fGradient[k,i, j];
			}
		}

		//Returns a value for turbulence given some parameter. Looks a lot like a color interpolation function between 0 and 1.
		private static double S_curve(double t)
		{
			// This is 3t² - 2t³. It maps 0 to 0, 0.5 to 0.5 and 1 to 1 with zero slope at both
			// ends, so blended values join smoothly across cell edges.
			return t * t * (3 - 2 * t);
		}

		private static double Lerp(double t, double a, double b)
		{
			return a + t * (b - a);
		}

		/// <summary>
		/// Gradient noise at one point for all four channels. Lattice columns and rows are shifted
		/// by the stitch values so the right and bottom edges of a tile reuse the gradients of the
		/// left and top edges.
		/// </summary>
		private void Noise2(double[] noise, double vec0, double vec1, StitchInfo pStitchInfo)
		{
			const double PerlinN = 0x1000;

			int bx0, bx1, by0, by1, b00, b10, b01, b11;
			double rx0, rx1, ry0, ry1, sy, sx, a, b, t, u, v;
			int i, j;

			// Adding 4096 keeps t positive for inputs above -4096, so the int cast truncates like
			// a floor. For example, 2.25 gives t = 4098.25, bx0 = 4098, rx0 = 0.25 and rx1 =
			// -0.75.
			t = vec0 + PerlinN;
			bx0 = (int)t;
			bx1 = bx0 + 1;
			rx0 = t - (int)t;
			rx1 = rx0 - 1.0f;

			t = vec1 + PerlinN;
			by0 = (int)t;
			by1 = by0 + 1;
			ry0 = t - (int)t;
			ry1 = ry0 - 1.0f;

			// If stitching, adjust lattice points accordingly.
			if (bx0 >= pStitchInfo.nWrapX)
				bx0 -= pStitchInfo.nWidth;
			if (bx1 >= pStitchInfo.nWrapX)
				bx1 -= pStitchInfo.nWidth;
			if (by0 >= pStitchInfo.nWrapY)
				by0 -= pStitchInfo.nHeight;
			if (by1 >= pStitchInfo.nWrapY)
				by1 -= pStitchInfo.nHeight;

			// Masking comes after the stitch shift, because that shift compares against nWrapX in
			// unmasked, 4096-offset coordinates.
			bx0 &= BM;
			bx1 &= BM;
			by0 &= BM;
			by1 &= BM;

			i = latticeSelector[bx0];
			j = latticeSelector[bx1];

			// i + by0 can reach 510; the duplicated upper half of latticeSelector keeps this in
			// range.
			b00 = latticeSelector[i + by0];
			b10 = latticeSelector[j + by0];
			b01 = latticeSelector[i + by1];
			b11 = latticeSelector[j + by1];

			sx = S_curve(rx0);
			sy = S_curve(ry0);
			
			// For each channel, each corner's gradient is dotted with the offset from that corner,
			// then the results are blended along x with sx and along y with sy. At an exact
			// lattice point every channel returns 0.
			for (i = 0; i < 4; i++)
			{
				u = rx0 * fGradient[i,b00, 0] + ry0 * fGradient[i,b00, 1];
				v = rx1 * fGradient[i,b10, 0] + ry0 * fGradient[i,b10, 1];
				a = Lerp(sx, u, v);
				
				u = rx0 * fGradient[i,b01, 0] + ry1 * fGradient[i,b01, 1];
				v = rx1 * fGradient[i,b11, 0] + ry1 * fGradient[i,b11, 1];
				b = Lerp(sx, u, v);
				
				noise[i] = Lerp(sy, a, b);
			}
		}

		/// <summary>
		/// Same computation without the stitch shift. Both overloads must stay in step so stitched
		/// and unstitched textures agree inside a tile.
		/// </summary>
		private void Noise2(double[] noise, double vec0, double vec1)
		{
			const double PerlinN = 0x1000;

			int bx0, bx1, by0, by1, b00, b10, b01, b11;
			double rx0, rx1, ry0, ry1, sy, sx, a, b, t, u, v;
			int i, j;

			t = vec0 + PerlinN;
			bx0 = (int)t;
			bx1 = bx0 + 1;
			rx0 = t - (int)t;
			rx1 = rx0 - 1.0f;

			t = vec1 + PerlinN;
			by0 = (int)t;
			by1 = by0 + 1;
			ry0 = t - (int)t;
			ry1 = ry0 - 1.0f;

			bx0 &= BM;
			bx1 &= BM;
			by0 &= BM;
			by1 &= BM;

			i = latticeSelector[bx0];
			j = latticeSelector[bx1];

			b00 = latticeSelector[i + by0];
			b10 = latticeSelector[j + by0];
			b01 = latticeSelector[i + by1];
			b11 = latticeSelector[j + by1];

			sx = S_curve(rx0);
			sy = S_curve(ry0);
			
			for (i = 0; i < 4; i++)
			{
				u = rx0 * fGradient[i,b00, 0] + ry0 * fGradient[i,b00, 1];
				v = rx1 * fGradient[i,b10, 0] + ry0 * fGradient[i,b10, 1];
				a = Lerp(sx, u, v);
				
				u = rx0 * fGradient[i,b01, 0] + ry1 * fGradient[i,b01, 1];
				v = rx1 * fGradient[i,b11, 0] + ry1 * fGradient[i,b11, 1];
				b = Lerp(sx, u, v);
				
				noise[i] = Lerp(sy, a, b);
			}
		}

		/// <summary>
		/// Stitch values for one octave, in lattice units; the Y fields mirror the X ones.
		/// </summary>
		private struct StitchInfo
		{
			public int nWidth; // How much to subtract to wrap for stitching.
			public int nHeight;
			public int nWrapX; // Minimum value to wrap.
			public int nWrapY;
		}
		/*
		 The turbulence function is evaluated over the entire coordinate system by
		 using values supplied as a seed to a pseudo random number generator (see below
		 for the specific equation).  The following operations are performed on each
		 point in the filter primitive subregion with all calculations being performed
		 in premultiplied color space:
		 Turbulence
		 1 Set ñsum≤ to 0,
		 2 noise(x, y) = noise2(x, y), result stored in <noise array>
		 3 Using <noise array>, sum = 1.0 * abs(noise(x, y))	...
		 4 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2
		 5 Using <noise array>, sum +=  0.5 * abs(noise(x, y))	...
		 6 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2 and 
		 7 Using <noise array>, sum +=  0.25 * abs(noise(x, y))	...
		 8 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2
		 9 Using <noise array>, sum +=  0.125 * abs(noise(x, y))	...
		 etc.
		 This loop is repeated until the number of octaves specified by the numOctaves
		 attribute value are generated.
		 Function noise2 is a noise function over two dimensions but with the same
		 properties as the one over one dimension defined above. Replace x by x and y,
		 y by y and tx by x and y by z and you will get the two dimensional version.

		 The final turbulence value is stored in <sum>.

		 Fractal Noise

		 FractalNoise
		 1 Set ñsum≤ to 0,
		 2 Using <noise array>, sum = 1.0 * noise(x, y)
		 3 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2
		 4 Using <noise array>, sum +=  0.5 * noise(x, y)
		 5 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2 and tñ≤ to tñ * 2
		 6 Using <noise array>, sum +=  0.25 * noise(x, y)
		 7 Set xñ≤ to xñ * 2 and yñ≤ to yñ* 2
		 8 Using <noise array>, sum +=  0.125 * noise(x, y)
		 etc.	
		 This loop is repeated until the number of octaves specified by the numOctaves
		 attribute value are generated. 

		 Function noise is a noise function similar to the one for turbulence, but whose
		 range is from -1.0 to 1.0.  noise values should be between -1.0 and 1.0 (i.e.,
		 so each octave of noise adds or subtracts from the final result). The final
		 fractal noise value is stored in <sum>.
		*/

		private unsafe void TurbulenceStitch(byte* rgb, double pointx, double pointy,
			double fBaseFreqX, double fBaseFreqY, int nNumOctaves, bool bFractalSum, double fTileX, double fTileY, double fTileWidth, double fTileHeight)
		{
			// One stitched pixel, written as blue, green, red, alpha (the memory order of
			// Format32bppArgb), so channel 0 lands in red. Frequencies are first nudged so a whole
			// number of lattice cells spans the tile, letting it repeat without a seam.
			const int PerlinN = 0x1000;
			double ugh, ugh2;

			// Adjust the base frequencies if necessary for stitching.  
			if (fBaseFreqX != 0.0)
			{
				ugh = (double)System.Math.Floor(fTileWidth * fBaseFreqX) / fTileWidth;
				ugh2 = (double)System.Math.Ceiling(fTileWidth * fBaseFreqX) / fTileWidth;
				// Picks whichever of the rounded-down or rounded-up frequency is relatively
				// closer. With tile width 100 and frequency 0.047, the candidates are 0.04 and
				// 0.05. Since 0.047/0.04 = 1.175 is not below 0.05/0.047 ≈ 1.064, 0.05 is used. A
				// rounded-down value of 0 makes the division infinite, so the rounded-up value
				// wins.
				if (fBaseFreqX / ugh < ugh2 / fBaseFreqX)
					fBaseFreqX = ugh;
				else
					fBaseFreqX = ugh2;
			}

			if (fBaseFreqY != 0.0)
			{
				ugh = (double)Math.Floor(fTileHeight * fBaseFreqY) / fTileHeight;
				ugh2 = (double)Math.Ceiling(fTileHeight * fBaseFreqY) / fTileHeight;
				if (fBaseFreqY / ugh < ugh2 / fBaseFreqY)
					fBaseFreqY = ugh;
				else
					fBaseFreqY = ugh2;
			}
			
			// Set up initial stitch values. 
			StitchInfo stitch = new StitchInfo();
			// nWidth is the number of lattice cells across the tile, rounded. nWrapX is the first
			// lattice column past the tile, in the 4096-offset coordinates used by Noise2. With
			// tile x 0, width 100 and frequency 0.05, these are 5 and 4101.
			stitch.nWidth = (int)(fTileWidth * fBaseFreqX + 0.5f);
			stitch.nWrapX = (int)(fTileX * fBaseFreqX + PerlinN + stitch.nWidth);
			
			stitch.nHeight = (int)(fTileHeight * fBaseFreqY + 0.5f);
			stitch.nWrapY = (int)(fTileY * fBaseFreqY + PerlinN + stitch.nHeight);
			
			// Scale the pt appropriately for the frequency.
			double[] sum = new double[4];
			double[] noise = new double[4];

			pointx *= fBaseFreqX;
			pointy *= fBaseFreqY;
			
			double ratio=1.0f;
			// Octave k is sampled at 2^k times the frequency and weighted 1/2^k. Fractal noise
			// keeps the sign, while turbulence adds magnitudes.
			for (int i = 0; i < nNumOctaves; i++)
			{
				// noise2 fetches the amount of noise exactly at a pixel spot, then uses 
				// the sum to add its findings to the appropriate channels. 
				if (bFractalSum)
				{
					Noise2(noise, pointx, pointy, stitch);
					sum[0] += noise[0] / ratio;
					sum[1] += noise[1] / ratio;
					sum[2] += noise[2] / ratio;
					sum[3] += noise[3] / ratio;
				}
				else
				{
					Noise2(noise, pointx, pointy, stitch);
					sum[0] += System.Math.Abs(noise[0]) / ratio;
					sum[1] += System.Math.Abs(noise[1]) / ratio;
					sum[2] += System.Math.Abs(noise[2]) / ratio;
					sum[3] += System.Math.Abs(noise[3]) / ratio;
				}
				
				// Increasing amounts of noise. 
				pointx *= 2.0f;
				pointy *= 2.0f;
				ratio *= 2.0f;
				stitch.nWidth = stitch.nWidth*2;
				// Points double but the 4096 offset does not, so the wrap column becomes 2 * (w -
				// 4096) + 4096. For example, 4101 becomes 4106.
				stitch.nWrapX = 2*stitch.nWrapX - PerlinN;
				stitch.nHeight = stitch.nHeight*2;
				stitch.nWrapY = 2*stitch.nWrapY - PerlinN;
			}

			*rgb = Clamp(sum[2]);
			*(rgb+1) = Clamp(sum[1]);
			*(rgb+2) = Clamp(sum[0]);
			*(rgb+3) = Clamp(sum[3]);
		}

		/// <summary>
		/// One turbulence pixel without stitching. The caller's buffers are reused across pixels,
		/// so sum must be zeroed before accumulating. Channels are scaled by 255 and limited to
		/// 0..255, so a sum of 0.6 gives 153. Bytes are written in blue, green, red, alpha order.
		/// </summary>
		private unsafe void TurbulenceNoStitch(byte* rgb, double pointx, double pointy, 
			double fBaseFreqX, double fBaseFreqY, int nNumOctaves, double[] noise, double[] sum)
		{
			sum[0] = sum[1] = sum[2] = sum[3] = 0.0;
			noise[0] = noise[1] = noise[2] = noise[3] = 0.0;
			
			// Scale the point appropriately for the frequency.
			pointx *= fBaseFreqX;
			pointy *= fBaseFreqY;
			double ratio=1.0;

			for (int i = 0; i < nNumOctaves; i++)
			{
				Noise2(noise, pointx, pointy);

				// Just as in the above code, add offsets for this half point to find amount of noise. 
				sum[0] += System.Math.Abs(noise[0]) / ratio;
				sum[1] += System.Math.Abs(noise[1]) / ratio;
				sum[2] += System.Math.Abs(noise[2]) / ratio;
				sum[3] += System.Math.Abs(noise[3]) / ratio;

				// Increasing amounts of noise. 
				pointx *= 2.0f;
				pointy *= 2.0f;
				ratio *= 2.0f;
			}

			*rgb = sum[2] * 255 < 0 ? (byte)0 : sum[2] * 255 > 255 ? (byte)255 : (byte)(sum[2] * 255);
			*(rgb + 1) = sum[1] * 255 < 0 ? (byte)0 : sum[1] * 255 > 255 ? (byte)255 : (byte)(sum[1] * 255);
			*(rgb + 2) = sum[0] * 255 < 0 ? (byte)0 : sum[0] * 255 > 255 ? (byte)255 : (byte)(sum[0] * 255); 
			*(rgb + 3) = sum[3] * 255 < 0 ? (byte)0 : sum[3] * 255 > 255 ? (byte)255 : (byte)(sum[3] * 255); 
		}
		/// <summary>
		/// One fractal-noise pixel without stitching, with the same buffer reuse. A sum s maps to
		/// (s * 255 + 255) / 2, so -1 gives 0, 0 gives 127 and 1 gives 255.
		/// </summary>
		private unsafe void FractalNoStitch(byte* rgb, double pointx, double pointy, 
			double fBaseFreqX, double fBaseFreqY, int nNumOctaves, double[] noise, double[] sum)
		{
			sum[0] = sum[1] = sum[2] = sum[3] = 0.0;
			noise[0] = noise[1] = noise[2] = noise[3] = 0.0;
			
			// Scale the point appropriately for the frequency.
			pointx *= fBaseFreqX;
			pointy *= fBaseFreqY;
			double ratio=1.0;

			for (int i = 0; i < nNumOctaves; i++)
			{
				Noise2(noise, pointx, pointy);

				// Just as in the above code, add offsets for this half point to find amount of noise. 
				sum[0] += noise[0] / ratio;
				sum[1] += noise[1] / ratio;
				sum[2] += noise[2] / ratio;
				sum[3] += noise[3] / ratio;

				// Increasing amounts of noise. 
				pointx *= 2.0f;
				pointy *= 2.0f;
				ratio *= 2.0f;
			}

			*rgb = (byte)System.Math.Abs((sum[2] * 255 + 255)/2);
			*(rgb + 1) = (byte)System.Math.Abs((sum[1] * 255 + 255)/2);
			*(rgb + 2) = (byte)System.Math.Abs((sum[0] * 255 + 255)/2); 
			*(rgb + 3) = (byte)System.Math.Abs((sum[3] * 255 + 255)/2); 
		}
		/// <summary>
		/// Byte mapping for the stitched path, chosen by _type. For 0.5, fractal noise gives 191
		/// and turbulence gives 127.
		/// </summary>
		private byte Clamp(double x)
		{
			if (_type == TurbulenceType.FractalNoise)
				return (byte)System.Math.Abs((x * 255 + 255)/2);
			return (byte)System.Math.Abs(x * 255);
		}

		internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
		{
			// The filter reads no sources, and an empty region yields null.
			Rectangle rect = GetRegionOfInterest(context);
			if (rect.Width == 0 || rect.Height == 0)
				return null;

			int nWidth = rect.Width;
			int nHeight = rect.Height;

			Bitmap dst = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb);
			// Maps device pixels back to user space, where the frequencies are defined.
			Matrix invTransform = context.Transform.Clone();
			invTransform.Invert();
			
			Point2D pixelSizeX = new Point2D(1,0);
			Point2D pixelSizeY = new Point2D(0,1);
			// User-space steps for one pixel right and one pixel down.
			pixelSizeX = MatrixUtil.ApplyMatrixToVector(invTransform, pixelSizeX);
			pixelSizeY = MatrixUtil.ApplyMatrixToVector(invTransform, pixelSizeY);
			Point2D baseFrequencyXImage = new Point2D(0.5f,0);
			Point2D baseFrequencyYImage = new Point2D(0,0.5f);
			baseFrequencyXImage = MatrixUtil.ApplyMatrixToVector(invTransform, baseFrequencyXImage);
			baseFrequencyYImage = MatrixUtil.ApplyMatrixToVector(invTransform, baseFrequencyYImage);
			// Largest user-space extent of half a pixel along x. Keeping factor * freq * 2^k at or
			// below 1 limits octaves to -log2(factor * freq). With an identity transform (factor
			// 0.5) and frequency 0.05, log2(0.025) ≈ -5.32, giving 5 octaves.
			double minBaseFrequencyFactorX = System.Math.Max(System.Math.Abs(baseFrequencyXImage.X), System.Math.Abs(baseFrequencyYImage.X));
			int nmaxOctavesX = _baseFrequencyX == 0.0 ? int.MaxValue : -(int) System.Math.Round((System.Math.Log(minBaseFrequencyFactorX) + System.Math.Log(_baseFrequencyX))/System.Math.Log(2));
			double minBaseFrequencyFactorY = System.Math.Max(System.Math.Abs(baseFrequencyXImage.Y), System.Math.Abs(baseFrequencyYImage.Y));
			int nmaxOctavesY = _baseFrequencyY == 0.0 ? int.MaxValue : -(int) System.Math.Round((System.Math.Log(minBaseFrequencyFactorY) + System.Math.Log(_baseFrequencyY))/System.Math.Log(2));
			int nNumOctaves = _numOctaves > nmaxOctavesX ? nmaxOctavesX : _numOctaves;
			nNumOctaves = nNumOctaves > nmaxOctavesY ? nmaxOctavesY : nNumOctaves;
			// When more than one octave was requested, at least one is kept even if the limit
			// falls below 1.
			if (nNumOctaves < 1 && _numOctaves>1)
				nNumOctaves = 1;
			// Hard cap of 256 >> 5 = 8 octaves.
			if (nNumOctaves > (256 >> 5))
				nNumOctaves = 256 >> 5;
			
			// The region's top-left device pixel in user space, where the sampling walk starts.
			PointF[] startPoint = new PointF[] { new PointF(rect.X, rect.Y) };
			invTransform.TransformPoints(startPoint);
			invTransform.Dispose();
			Point2D start = (Point2D)startPoint[0];
			float pixelSizeXDX = pixelSizeX.X;
			float pixelSizeXDY = pixelSizeX.Y;
			// Step from the end of a row to the start of the next: one pixel down minus the nWidth
			// steps taken along the row. With an identity transform this is (-nWidth, 1).
			float pixelSizeYDX = pixelSizeY.X - nWidth * pixelSizeXDX;
			float pixelSizeYDY = pixelSizeY.Y - nWidth * pixelSizeXDY;
			float pointx = start.X;
			float pointy = start.Y;
					
			// 32bpp rows carry no padding, so advancing 4 bytes per pixel runs straight from one
			// row into the next.
			BitmapData bitmapData = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			unsafe
			{
				byte* scan0 = (byte*)bitmapData.Scan0;
				if (_stichTiles)
				{
					bool bFractalSum = _type == TurbulenceType.FractalNoise ? true : false;
					for (int j = 0; j < nHeight; ++j)
					{
						for (int i = 0; i < nWidth; ++i)
						{
							// The tile is the whole region, starting at 0, 0, with its pixel width
							// and height.
							TurbulenceStitch(scan0, pointx, pointy, _baseFrequencyX, _baseFrequencyY, nNumOctaves, bFractalSum, 0.0, 0.0, nWidth, nHeight);
							scan0 += 4;
							pointx += pixelSizeXDX;
							pointy += pixelSizeXDY;
						}
						pointx += pixelSizeYDX;
						pointy += pixelSizeYDY;
					}
				}
				else
				{
					if (_type == TurbulenceType.FractalNoise)
					{
						// One pair of buffers serves every pixel of the bitmap.
						double[] noise, sum;
						double[] noise1 = new double[4];
						noise = noise1;
						double[] sum1 = new double[4];
						sum = sum1;
						for (int j = 0; j < nHeight; ++j)
						{
							for (int i = 0; i < nWidth; ++i)
							{
								FractalNoStitch(scan0, pointx, pointy, _baseFrequencyX, _baseFrequencyY, nNumOctaves, noise, sum);
								scan0 += 4;
								pointx += pixelSizeXDX;
								pointy += pixelSizeXDY;
							}
							pointx += pixelSizeYDX;
							pointy += pixelSizeYDY;
						}
					}
					else
					{
						double[] noise, sum;
						double[] noise1 = new double[4];
						noise = noise1;
						double[] sum1 = new double[4];
						sum = sum1;

						for (int j = 0; j < nHeight; ++j)
						{
							for (int i = 0; i < nWidth; ++i)
							{
								TurbulenceNoStitch(scan0, pointx, pointy, _baseFrequencyX, _baseFrequencyY, nNumOctaves, noise,sum);
								scan0 += 4;
								pointx += pixelSizeXDX;
								pointy += pixelSizeXDY;
							}
							pointx += pixelSizeYDX;
							pointy += pixelSizeYDY;
						}
					}
				}
			}
			// Unlocked before returning so the caller can draw the bitmap.
			dst.UnlockBits(bitmapData);
			return dst;
		}

		/// <summary>
		/// Overridden to hide.
		/// Gets the collection of filter effects specific of the filter effect.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Collection<FilterEffect> Inputs
		{
			get
			{
				return base.Inputs;
			}
		}

		/// <summary>
		/// The filter reads no input images, so any input count is accepted.
		/// </summary>
		internal override int InputCount
		{
			get
			{
				return 0;
			}
		}

		internal override bool HasValidInputCount()
		{
			return true;
		}


		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns>String object</returns>
		public override String ToString()
		{
			return "Turbulence(" + this.Type + ")";
		}
	}
}
