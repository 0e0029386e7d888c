// Stand-in for the Unity engine: Texture, Texture2D (real pixels kept in memory, bottom row first as in
// Unity; PNG encoding and decoding through the BigGustave package), TextureFormat, TextureWrapMode,
// Sprite. There is no renderer: ReadPixels (a screen capture) fills the rectangle with the
// background colour of Camera.main.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		RGB565 = 7,
		R16 = 9,
		DXT1 = 10,
		RHalf = 15,
		RGHalf = 16,
		RFloat = 18,
		RGFloat = 19,
		PVRTC_RGB2 = 30,
		PVRTC_RGB4 = 32,
		ETC_RGB4 = 34,
		ETC2_RGB = 45
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
		Mirror = 2,
		MirrorOnce = 3
	}

	public partial class Texture : Object
	{
		/// <summary>
		/// A Texture that does not override these properties reports a width and height of 0 in
		/// this stub, whereas Unity gives the real pixel size of every texture.
		/// </summary>
		public virtual int width { get { return 0; } set { throw new NotImplementedException(); } }
		public virtual int height { get { return 0; } set { throw new NotImplementedException(); } }
		public TextureWrapMode wrapMode { get; set; }
	}

	public partial class Texture2D : Texture
	{
		int m_Width;
		int m_Height;
		TextureFormat m_Format;
		// Row-major, bottom row first (index = x + y * width), as Unity's GetPixels returns them.
		Color32[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			if (width < 0 || height < 0)
				throw new ArgumentException("Texture dimensions must not be negative");
			m_Width = width;
			m_Height = height;
			m_Format = textureFormat;
			m_Pixels = NewPixels(width, height);
		}

		Color32[] NewPixels(int w, int h)
		{
			var pixels = new Color32[w * h];
			if (!HasAlpha(m_Format))
				for (int i = 0; i < pixels.Length; i++)
					pixels[i].a = 255;
			return pixels;
		}

		public override int width { get { return m_Width; } set { throw new NotImplementedException(); } }
		public override int height { get { return m_Height; } set { throw new NotImplementedException(); } }

		static bool HasAlpha(TextureFormat f)
		{
			switch (f)
			{
				case TextureFormat.RGB24:
				case TextureFormat.RGB565:
				case TextureFormat.R16:
				case TextureFormat.DXT1:
				case TextureFormat.RHalf:
				case TextureFormat.RGHalf:
				case TextureFormat.RFloat:
				case TextureFormat.RGFloat:
				case TextureFormat.PVRTC_RGB2:
				case TextureFormat.PVRTC_RGB4:
				case TextureFormat.ETC_RGB4:
				case TextureFormat.ETC2_RGB:
					return false;
				default:
					return true;
			}
		}

		Color32 Stored(Color32 c)
		{
			if (!HasAlpha(m_Format))
				c.a = 255;
			return c;
		}

		// Coordinates outside the texture wrap or clamp by wrapMode, as Unity does.
		int WrapCoordinate(int v, int size)
		{
			if (size <= 0)
				return 0;
			switch (wrapMode)
			{
				case TextureWrapMode.Clamp:
					return v < 0 ? 0 : (v >= size ? size - 1 : v);
				case TextureWrapMode.Mirror:
				{
					int period = size * 2;
					int m = ((v % period) + period) % period;
					return m < size ? m : period - 1 - m;
				}
				case TextureWrapMode.MirrorOnce:
				{
					int a = v < 0 ? -v - 1 : v;
					return a >= size ? size - 1 : a;
				}
				default:
					return ((v % size) + size) % size;
			}
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0)
				return Color.clear;
			return m_Pixels[WrapCoordinate(x, m_Width) + WrapCoordinate(y, m_Height) * m_Width];
		}

		public Color[] GetPixels() { return GetPixels(0, 0, m_Width, m_Height); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			var result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					result[i + j * blockWidth] = m_Pixels[(x + i) + (y + j) * m_Width];
			return result;
		}

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }

		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			SetPixels32(x, y, blockWidth, blockHeight, colors == null ? null : Array.ConvertAll(colors, c => (Color32)c));
		}

		public void SetPixels32(Color32[] colors) { SetPixels32(0, 0, m_Width, m_Height, colors); }

		public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
		{
			if (colors == null)
				throw new ArgumentNullException("colors");
			CheckBlock(x, y, blockWidth, blockHeight);
			if (colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Array size must be at least width*height");
			if (x == 0 && blockWidth == m_Width && HasAlpha(m_Format))
			{
				Array.Copy(colors, 0, m_Pixels, y * m_Width, blockWidth * blockHeight);
				return;
			}
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					m_Pixels[(x + i) + (y + j) * m_Width] = Stored(colors[i + j * blockWidth]);
		}

		void CheckBlock(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
				throw new ArgumentException("Texture rectangle is out of bounds (" + x + " + " + blockWidth + " > " + m_Width
					+ " or " + y + " + " + blockHeight + " > " + m_Height + ")");
		}

		// Pixels are always up to date here: Apply only stands for the upload to the graphics card.
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		/// <summary>
		/// makeNoLongerReadable is ignored in this stub, so the pixels stay readable; in Unity,
		/// passing true drops the CPU copy, and later GetPixels and SetPixels calls fail.
		/// </summary>
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		// As in Unity, the pixels are undefined after a resize: here they are cleared.
		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = NewPixels(width, height);
			return true;
		}

		// Screen capture: no renderer here, so the source rectangle is the camera's background colour.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color32 background = Color.black;
			Camera camera = Camera.main;
			if (camera != null)
				background = camera.backgroundColor;
			background = Stored(background);
			int w = (int)source.width, h = (int)source.height;
			for (int j = 0; j < h; j++)
			{
				int y = destY + j;
				if (y < 0 || y >= m_Height)
					continue;
				for (int i = 0; i < w; i++)
				{
					int x = destX + i;
					if (x < 0 || x >= m_Width)
						continue;
					m_Pixels[x + y * m_Width] = background;
				}
			}
		}

		// PNG rows go from the top down; Unity's rows from the bottom up.
		public byte[] EncodeToPNG()
		{
			bool alpha = HasAlpha(m_Format);
			PngBuilder builder = PngBuilder.Create(m_Width, m_Height, alpha);
			for (int y = 0; y < m_Height; y++)
			{
				int row = (m_Height - 1 - y) * m_Width;
				for (int x = 0; x < m_Width; x++)
				{
					Color32 c = m_Pixels[x + row];
					builder.SetPixel(new Pixel(c.r, c.g, c.b, alpha ? c.a : (byte)255, false), x, y);
				}
			}
			using (var stream = new MemoryStream())
			{
				builder.Save(stream);
				return stream.ToArray();
			}
		}

		public bool LoadImage(byte[] data) { return LoadImage(data, false); }

		// Takes the PNG's size and pixels; false (and the texture unchanged) when data is no PNG.
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			// markNonReadable is ignored in this stub, so the texture stays readable after
			// loading. Only PNG data is accepted here, whereas Unity's LoadImage also decodes JPG
			// data.
			Png png;
			try
			{
				png = Png.Open(data);
			}
			catch (Exception)
			{
				return false;
			}
			int w = png.Width, h = png.Height;
			var pixels = new Color32[w * h];
			for (int y = 0; y < h; y++)
			{
				int row = (h - 1 - y) * w;
				for (int x = 0; x < w; x++)
				{
					Pixel p = png.GetPixel(x, y);
					pixels[x + row] = new Color32(p.R, p.G, p.B, p.A);
				}
			}
			m_Width = w;
			m_Height = h;
			m_Format = png.HasAlphaChannel ? TextureFormat.RGBA32 : TextureFormat.RGB24;
			m_Pixels = pixels;
			return true;
		}
	}

	public partial class Sprite : Object
	{
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit = 100f;

		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f);
				Vector3 center = new Vector3((0.5f - m_Pivot.x) * size.x, (0.5f - m_Pivot.y) * size.y, 0f);
				return new Bounds(center, size);
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			if (texture == null)
				throw new ArgumentNullException("texture");
			var sprite = new Sprite();
			sprite.m_Rect = rect;
			sprite.m_Pivot = pivot;
			sprite.m_PixelsPerUnit = pixelsPerUnit;
			return sprite;
		}
	}
}
