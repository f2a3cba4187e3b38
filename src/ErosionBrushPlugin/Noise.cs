/*
 * Builds fractal noise in 0..1 by layering Unity Perlin octaves and overlay-blending each one onto
 * a running value; the constructor sets the octave count that Fractal loops over.
 */
using UnityEngine;

namespace ErosionBrushPlugin
{
	public class Noise
	{
		private int iterations;

		public int seedX;

		public int seedZ;

		public int resolution;

		public float size;

		public Noise(float size, int resolution, int seedX, int seedZ)
		{
			this.size = size;
			this.resolution = resolution;
			this.seedX = seedX % 77777;
			this.seedZ = seedZ % 73333;
			this.iterations = 1;
			float remaining = size;
			// Counts how many times size halves before dropping below 1; for example, size 8 gives
			// 4 octaves.
			for (int i = 0; i < 100; i++)
			{
				remaining /= 2;
				if (remaining < 1)
				{
					break;
				}
				this.iterations++;
			}
		}

		public float Fractal(int x, int z, float detail = 0.5f)
		{
			float result = 0.5f;
			float scale = this.size;
			float amplitude = 1;
			// Maps grid coordinates onto a fixed 0..512 span, so x equal to half of resolution
			// samples at 256.
			float sampleX = 1f * x / this.resolution * 512;
			float sampleZ = 1f * z / this.resolution * 512;
			for (int i = 0; i < this.iterations; i++)
			{
				float frequency = 8 / (scale * 10f + 1);
				float noise = Mathf.PerlinNoise((sampleX + this.seedX + 1000 * (i + 1)) * frequency, (sampleZ + this.seedZ + 100 * i) * frequency);
				noise = (noise - 0.5f) * amplitude + 0.5f;
				// Overlay blend: noise above 0.5 pushes the result toward 1, and noise below 0.5
				// pushes it toward 0.
				if (noise > 0.5f)
				{
					result = 1 - 2 * (1 - result) * (1 - noise);
				}
				else
				{
					result = 2 * noise * result;
				}
				scale *= 0.5f;
				amplitude *= detail;
			}
			if (result < 0)
			{
				result = 0f;
			}
			if (result > 1)
			{
				result = 1f;
			}
			return result;
		}
	}
}
