/*
 * Wraps a few gdi32 calls so a caller holding a device-context handle can draw a line with a pen
 * of a given style, width and colour, and put a text label beside the line's start. DrawLine
 * selects its own pen and draws, then calls DrawLabel, which selects a second, solid pen and
 * writes the text.
 */
namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    internal static class NativeMethods
    {
        /// <summary>
        /// These are the pen styles passed to CreatePen: DrawLabel always uses SolidLine, and
        /// DrawLine uses whatever the caller passes as dotMode.
        /// </summary>
        internal const short SolidLine = 0;
        internal const short DottedLine = 2;

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int LineTo( int hdc, int xValue, int yValue );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int MoveToEx( int hdc, int xValue, int yValue, ref PointStructure lpPoint );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int CreatePen( int nPenStyle, int nWidth, int crColor );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int SelectObject( int hdc, int hObject );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int DeleteObject( int hObject );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int SetBkColor( int hdc, int color );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int SetTextColor( int hdc, int color );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int TextOutA( int hdc, int xValue, int yValue, string lpString, int nCount );

        [System.Runtime.InteropServices.DllImport( "gdi32.dll" )]
        private static extern int Ellipse( int hdc, int x0, int y0, int x1, int y1 );

        internal static void DrawLabel( int hdc, int x1, int y1, System.Drawing.Color color, int penWidth, string labelText )
        {
            // Null or empty text draws nothing and creates no pen.
            if ( string.IsNullOrEmpty( labelText ) )
            {
                return;
            }
            
            int hPen = CreatePen( SolidLine, penWidth, System.Drawing.ColorTranslator.ToOle( color ) );
            int hOldPen = SelectObject( hdc, hPen );

            // FromArgb(0, 255, 255, 255) is white with zero alpha, and ToWin32 keeps only the red,
            // green and blue bytes, so the text background becomes white; the code treats -1 as
            // failure.
            if ( SetBkColor( hdc, System.Drawing.ColorTranslator.ToWin32( System.Drawing.Color.FromArgb( 0, 255, 255, 255 ) ) ) == -1 )
            {
                return;
            }

            if ( SetTextColor( hdc, System.Drawing.ColorTranslator.ToWin32( color ) ) == -1 )
            {
                return;
            }

            // The text sits 4 pixels right of and 8 below the given point, so a line starting at
            // (10, 20) gets its label at (14, 28).
            if ( TextOutA( hdc, x1 + 4, y1 + 8, labelText, labelText.Length ) == 0 )
            {
                return;
            }

            // Puts back the previously selected pen before deleting the one created here.
            SelectObject( hdc, hOldPen );
            DeleteObject( hPen );
        }

        internal static void DrawLine( int hdc, int x1, int y1, int x2, int y2, System.Drawing.Color color, int penWidth, string labelText, short dotMode )
        {
            PointStructure pointStructure = new PointStructure();

            int hPen = CreatePen( dotMode, penWidth, System.Drawing.ColorTranslator.ToWin32( color ) );
            int hOldPen = SelectObject( hdc, hPen );

            // MoveToEx moves the current position to (x1, y1) and writes the old position into
            // pointStructure, which is not read afterwards; LineTo then draws from there.
            if ( MoveToEx( hdc, x1, y1, ref pointStructure ) == 0 )
            {
                return;
            }

            if ( LineTo( hdc, x2, y2 ) == 0 )
            {
                return;
            }

            DrawLabel( hdc, x1, y1, color, penWidth, labelText );

            SelectObject( hdc, hOldPen );
            DeleteObject( hPen );
        }

        /// <summary>
        /// Receives the previous drawing position from MoveToEx.
        /// </summary>
        private struct PointStructure

        {
            public int X;
            public int Y;
        }
    }
}
