/*
 * Builds a 256-by-256 QR code texture from a string: ZXing encodes the text as UTF-8 with a margin
 * of 1 and renders BGRA pixel data, and the loop converts that data into Color32 pixels for a
 * Texture2D.
 */
using UnityEngine;
using ZXing;
using ZXing.QrCode;
using ZXing.Rendering;

/// <summary>
/// QR codes as textures, with ZXing.Net.
/// </summary>
public static class ZXingTools
{
    private const int Size = 256;

    public static Texture2D GetBarcode(string text)
    {
        BarcodeWriterPixelData writer = new BarcodeWriterPixelData
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions { Width = Size, Height = Size, Margin = 1, CharacterSet = "UTF-8" }
        };
        PixelData data = writer.Write(text);
        // BGRA rows from the top; a texture's rows start at the bottom.
        Color32[] pixels = new Color32[data.Width * data.Height];
        for (int i = 0; i < pixels.Length; i++)
        {
            int row = data.Height - 1 - i / data.Width;
            // For an image 256 pixels wide, i = 0 is the texture's bottom-left pixel, read from
            // source row 255 starting at byte (255*256 + 0)*4 = 261120.
            int j = (row * data.Width + i % data.Width) * 4;
            pixels[i] = new Color32(data.Pixels[j + 2], data.Pixels[j + 1], data.Pixels[j], data.Pixels[j + 3]);
        }
        Texture2D texture = new Texture2D(data.Width, data.Height);
        texture.SetPixels32(pixels);
        texture.Apply();
        return texture;
    }
}
