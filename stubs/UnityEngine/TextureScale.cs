// Stand-in for the community script TextureScale: resizes a Texture2D in place, bilinear sampling of
// its pixels.
using System;
using UnityEngine;

public partial class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		int w = tex.width, h = tex.height;
		Color[] source = tex.GetPixels();
		var result = new Color[newWidth * newHeight];
		if (w > 0 && h > 0)
		{
			// Pixel centres map onto pixel centres; samples beyond the edge take the edge pixel.
			float ratioX = (float)w / newWidth, ratioY = (float)h / newHeight;
			for (int y = 0; y < newHeight; y++)
			{
				float sy = (y + 0.5f) * ratioY - 0.5f;
				for (int x = 0; x < newWidth; x++)
				{
					float sx = (x + 0.5f) * ratioX - 0.5f;
					int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
					float tx = sx - x0, ty = sy - y0;
					Color c00 = At(source, w, h, x0, y0), c10 = At(source, w, h, x0 + 1, y0);
					Color c01 = At(source, w, h, x0, y0 + 1), c11 = At(source, w, h, x0 + 1, y0 + 1);
					result[x + y * newWidth] = Color.LerpUnclamped(Color.LerpUnclamped(c00, c10, tx), Color.LerpUnclamped(c01, c11, tx), ty);
				}
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(result);
		tex.Apply();
	}

	static Color At(Color[] pixels, int w, int h, int x, int y)
	{
		return pixels[Mathf.Clamp(x, 0, w - 1) + Mathf.Clamp(y, 0, h - 1) * w];
	}
}
