// Part of the converter engine stand-in: writes a minimal uncompressed SWF (header, frame size,
// frame rate, one empty frame per slide, End tag); nothing is drawn.
namespace ixteNor
{
    using System.Collections.Generic;
    using System.IO;

    internal static class Swf
    {
        private const int TwipsPerPoint = 20;

        public static void Write(string path, int version, int widthPoints, int heightPoints, float frameRate, int frames)
        {
            List<byte> body = new List<byte>();
            body.AddRange(Rect(widthPoints * TwipsPerPoint, heightPoints * TwipsPerPoint));
            int rate = (int)(frameRate * 256);
            body.Add((byte)(rate & 0xFF));
            body.Add((byte)(rate >> 8));
            body.Add((byte)(frames & 0xFF));
            body.Add((byte)(frames >> 8));
            for (int i = 0; i < frames; i++)
                body.AddRange(new byte[] { 0x40, 0x00 });   // ShowFrame: tag 1, length 0
            body.AddRange(new byte[] { 0x00, 0x00 });       // End
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new[] { (byte)'F', (byte)'W', (byte)'S', (byte)version });
                writer.Write((uint)(8 + body.Count));
                writer.Write(body.ToArray());
            }
        }

        /// <summary>A RECT record from 0,0 to width,height (twips), on as few bits as fit.</summary>
        private static byte[] Rect(int width, int height)
        {
            int bits = 2;
            while ((1 << (bits - 1)) <= System.Math.Max(width, height))
                bits++;
            int[] values = { 0, width, 0, height };
            int total = 5 + 4 * bits;
            byte[] result = new byte[(total + 7) / 8];
            int position = 0;
            Put(result, ref position, bits, 5);
            foreach (int value in values)
                Put(result, ref position, value, bits);
            return result;
        }

        private static void Put(byte[] buffer, ref int position, int value, int count)
        {
            for (int i = count - 1; i >= 0; i--, position++)
                if (((value >> i) & 1) != 0)
                    buffer[position / 8] |= (byte)(0x80 >> (position % 8));
        }
    }
}
