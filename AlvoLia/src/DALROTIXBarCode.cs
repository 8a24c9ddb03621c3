using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;

namespace DALROTIX
{
    /// <summary>
    /// Draws a label's barcode: set Code (and DisplayCode for the text under the bars), then read
    /// Image as PNG bytes for a label row.
    /// </summary>
    public class DALROTIXBarCode
    {
        private enBarCodeType barCodeType;
        private string code = "";
        private bool displayCode = true;

        public DALROTIXBarCode(enBarCodeType barCodeType)
        {
            this.barCodeType = barCodeType;
        }

        public string Code
        {
            get { return code; }
            set { code = value ?? ""; }
        }

        /// <summary>Print the code as text under the bars</summary>
        public bool DisplayCode
        {
            get { return displayCode; }
            set { displayCode = value; }
        }

        /// <summary>Whether the text can be drawn in this symbology</summary>
        public bool Valid(string text)
        {
            if (DALROTIXConvert.IsBlank(text))
            {
                return false;
            }
            try
            {
                Writer(true).Encode(text);
                return true;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
        }

        /// <summary>The barcode of Code as a PNG image</summary>
        public byte[] Image
        {
            get
            {
                using (Bitmap bitmap = Writer(!displayCode).Write(code))
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }

        private BarcodeWriter Writer(bool pureBarcode)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = barCodeType == enBarCodeType.Code39Extended ? BarcodeFormat.CODE_39 : BarcodeFormat.CODE_128;
            writer.Options = new EncodingOptions { Height = 60, Width = 240, Margin = 4, PureBarcode = pureBarcode };
            if (barCodeType == enBarCodeType.Code128B)
            {
                writer.Options.Hints[EncodeHintType.CODE128_FORCE_CODESET_B] = true;
            }
            return writer;
        }
    }
}
