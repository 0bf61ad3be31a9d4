// Stub for iTextSharp 5, which NuGet does not serve: the iTextSharp 5 names that the reports call,
// as C# 14 static extension members that hand on to the port iTextSharp.LGPLv2.Core (iTextSharp 4.1.6).
namespace iTextSharp.text
{
    internal static class ITextSharp5Names
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
            public static BaseColor RED => BaseColor.Red;
            public static BaseColor GRAY => BaseColor.Gray;
            public static BaseColor LIGHT_GRAY => BaseColor.LightGray;
            public static BaseColor WHITE => BaseColor.White;
        }

        extension(PageSize)
        {
            public static Rectangle LETTER => PageSize.Letter;
        }

        extension(Font)
        {
            public static FontFamilyNames FontFamily => new FontFamilyNames();
        }
    }

    internal class FontFamilyNames
    {
        /// <summary>
        /// This is an int, unlike iTextSharp 5's FontFamily enum value.
        /// </summary>
        public int HELVETICA => Font.HELVETICA;
    }
}
