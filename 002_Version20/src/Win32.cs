/*
 * Gathers the Win32 interop this program uses into one static class. It holds message, style,
 * flag, region and hit-test constants, and structs laid out to match native memory. It declares
 * extern entry points into user32, gdi32, wtsapi32 and advapi32, which callers use directly. The
 * only managed logic is InfoFromSid, which turns a SID pointer (such as WTSProcessInfo.pUserSid)
 * into account and domain names by calling LookupAccountSid twice.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace Version2_0
{
	/// <summary>
	/// Summary description for Win32.
	/// </summary>
	public class Win32
	{

		#region Constants

		public const System.Int32 WM_MOUSEMOVE = 0x0200;
		public const System.Int32 WM_LBUTTONDOWN = 0x0201;
		public const System.Int32 WM_LBUTTONUP = 0x0202;
		public const System.Int32 WM_RBUTTONDOWN = 0x0204;
		public const System.Int32 WM_LBUTTONDBLCLK = 0x203;
		public const System.Int32 WM_MOUSELEAVE = 0x2A3;

		/// <summary>
		/// Index passed to GetWindowLong and SetWindowLong to read or replace a window's style
		/// bits; GWL_EXSTYLE (-20) selects the extended style bits, such as WS_EX_TOOLWINDOW and
		/// WS_EX_TOPMOST.
		/// </summary>
		public const System.Int32 GWL_STYLE = ((System.Int32)(-16));

		public const System.Int32 WS_OVERLAPPED = 0x00000000;
		public const System.Int32 WS_CAPTION = unchecked((int)0x00C00000);
		public const System.Int32 WS_SYSMENU = 0x00080000;
		public const System.Int32 WS_THICKFRAME = 0x00040000;
		public const System.Int32 WS_MINIMIZEBOX = 0x00020000;
		public const System.Int32 WS_MAXIMIZEBOX = 0x00010000;
		public const System.Int32 WS_VISIBLE = 0x10000000;
		/// <summary>
		/// WS_OVERLAPPED is zero and adds no bits, so both this and WS_TILEDWINDOW come to
		/// 0x00C00000|0x80000|0x40000|0x20000|0x10000 = 0x00CF0000.
		/// </summary>
		public const System.Int32 WS_OVERLAPPEDWINDOW = WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX;
		public const System.Int32 WS_TILEDWINDOW = WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX;
		/// <summary>
		/// Bits OR'ed into the uFlags argument of SetWindowPos. For example, SWP_NOMOVE|SWP_NOSIZE
		/// = 0x3 changes only z-order. SWP_FRAMECHANGED makes the system recompute the frame after
		/// a SetWindowLong style change.
		/// </summary>
		public const System.UInt32 SWP_SHOWWINDOW = 0x0040;
		public const System.UInt32 SWP_ASYNCWINDOWPOS = 0x4000;
		public const System.UInt32 SWP_FRAMECHANGED = 0x0020;
		public const System.UInt32 SWP_NOMOVE = 0x0002;
		public const System.UInt32 SWP_NOSIZE = 0x0001;
		public const System.UInt32 SWP_NOOWNERZORDER = 0x0200;
		public const System.Int32 GWL_EXSTYLE = (-20);
		public const System.Int32 WM_NCLBUTTONDOWN = 0xA1;
		public const System.Int32 WS_SHOWNORMAL = 1;
		public const System.Int32 WM_PAINT = 15;
		public const System.Int32 WM_ERASEBKGND = 20;
		public const System.Int32 WM_PRINT = 791;
		public const System.Int32 WM_HSCROLL = 276;
		public const System.Int32 WM_VSCROLL = 277;

		/// <summary>
		/// Edit-control messages sent through SendMessage; the int result carries the answer, such
		/// as a character index or line number.
		/// </summary>
		public const System.Int32 EM_GETSEL = 176;
		public const System.Int32 EM_LINEINDEX = 187;
		public const System.Int32 EM_LINEFROMCHAR = 201;
		public const System.Int32 EM_POSFROMCHAR = 214;

		/// <summary>
		/// Bits for the dwFlags argument of AnimateWindow, combined by OR. For example,
		/// AW_SLIDE|AW_HOR_POSITIVE = 0x00040001 slides the window in from left to right. Adding
		/// AW_HIDE hides the window instead of showing it.
		/// </summary>
		public const System.UInt32 AW_SLIDE = 0x00040000;
		public const System.UInt32 AW_ACTIVATE = 0x00020000;
		public const System.UInt32 AW_BLEND = 0x00080000;
		public const System.UInt32 AW_HIDE = 0x00010000;
		public const System.UInt32 AW_CENTER = 0x00000010;
		public const System.UInt32 AW_HOR_POSITIVE = 0x00000001;
		public const System.UInt32 AW_HOR_NEGATIVE = 0x00000002;
		public const System.UInt32 AW_VER_POSITIVE = 0x00000004;
		public const System.UInt32 AW_VER_NEGATIVE = 0x00000008;

		/// <summary>
		/// Scroll codes passed as wParam with WM_VSCROLL or WM_HSCROLL to scroll by a line or a
		/// page.
		/// </summary>
		public const System.Int32 SB_LINEDOWN = 1;
		public const System.Int32 SB_LINEUP = 0;
		public const System.Int32 SB_PAGEDOWN = 3;
		public const System.Int32 SB_PAGEUP = 2;

		// Region Flags
		public const System.Int32 RGN_AND = 1;
		/// <summary>
		/// Values for the fnCombineMode argument of CombineRgn, along with RGN_AND above.
		/// </summary>
		public const System.Int32 RGN_COPY = 5;
		public const System.Int32 RGN_DIFF = 4;
		public const System.Int32 RGN_OR = 2;
		public const System.Int32 RGN_XOR = 3;

		/// <summary>
		/// Possible results of CombineRgn; ERROR (0) means the combination failed and the
		/// destination region was not set.
		/// </summary>
		public const System.Int32 NULLREGION = 1;
		public const System.Int32 SIMPLEREGION = 2;
		public const System.Int32 COMPLEXREGION = 3;
		public const System.Int32 ERROR = 0;

		// CreatePolygonRgn() Fill Modes
		public const System.Int32 ALTERNATE = 1;
		/// <summary>
		/// Fill modes for the fnPolyFillMode argument of CreatePolygonRgn.
		/// </summary>
		public const System.Int32 WINDING = 2;

		//Window Style
		public const System.Int32 WS_EX_TOOLWINDOW = 0x00000080;
		public const System.Int32 WS_EX_TOPMOST = 0x00000008;

		public const int ERROR_NO_MORE_ITEMS = 259;
		#endregion

		#region Types

		/// <summary>
		/// C# structs lay out sequentially by default, so these four ints match the native RECT;
		/// their order must not change.
		/// </summary>
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
			public RECT( int left, int top, int right, int bottom )
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}
		}

		/// <summary>
		/// Mirrors the native WINDOWINFO filled by GetWindowInfo. Only the constructor below sets
		/// cbSize; a default-constructed value leaves it at zero.
		/// </summary>
		public struct WINDOWINFO
		{
			public int cbSize;
			public RECT rcWindow;
			public RECT rcClient;
			public uint dwStyle;
			public uint dwExStyle;
			public uint dwWindowStatus;
			public System.UInt32 cxWindowBorders;
			public System.UInt32 cyWindowBorders;
			public System.UInt16 atomWindowType;
			public System.UInt16 wCreatorVersion;

			public WINDOWINFO( RECT rcWindow, RECT rcClient, uint dwStyle, uint dwExStyle, uint dwWindowStatus, System.UInt32 cxWindowBorders, System.UInt32 cyWindowBorders, System.UInt16 atomWindowType, System.UInt16 wCreatorVersion )
			{
				// Marshal.SizeOf measures the unmanaged size, including both nested RECTs, so the
				// struct reports its own byte size to the API.
				this.cbSize = Marshal.SizeOf( typeof( WINDOWINFO ) );
				this.rcWindow = rcWindow;
				this.rcClient = rcClient;
				this.dwStyle = dwStyle;
				this.dwExStyle = dwExStyle;
				this.dwWindowStatus = dwWindowStatus;
				this.cxWindowBorders = cxWindowBorders;
				this.cyWindowBorders = cyWindowBorders;
				this.atomWindowType = atomWindowType;
				this.wCreatorVersion = wCreatorVersion;
			}
		}
		
		public struct POINT
		{
			public int x;
			public int y;
		}

		/// <summary>
		/// Matches one entry of the array that WTSEnumerateProcesses returns. pProcessName is
		/// marshalled as an ANSI string because of CharSet.Ansi. pUserSid is a raw SID pointer
		/// suitable for InfoFromSid.
		/// </summary>
		[ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi ) ]
		public struct WTSProcessInfo
		{
			public UInt32 SessionId;
			public UInt32 ProcessId;
			[ MarshalAs( UnmanagedType.LPTStr ) ]
			public String pProcessName;
			public IntPtr pUserSid;
		}

		#endregion



		#region DLLs

		/// <summary>
		/// Special hWndInsertAfter values for SetWindowPos. They are static fields rather than
		/// const because IntPtr cannot be a constant.
		/// </summary>
		public static IntPtr HWND_TOPMOST = new IntPtr( -1 );
		public static IntPtr HWND_NOTOPMOST = new IntPtr( -2 );
		public static IntPtr HWND_TOP = new IntPtr( 0 );

		/// <summary>
		/// Hit-test codes as returned for WM_NCHITTEST. HTCAPTION sent as wParam with
		/// WM_NCLBUTTONDOWN, after ReleaseCapture, makes the system treat a press as one on the
		/// title bar.
		/// </summary>
		public static IntPtr HTBORDER = new IntPtr( 18 );
		public static IntPtr HTBOTTOM = new IntPtr( 15 );
		public static IntPtr HTBOTTOMLEFT = new IntPtr( 16 );
		public static IntPtr HTBOTTOMRIGHT = new IntPtr( 17 );
		public static IntPtr HTCAPTION = new IntPtr( 2 );
		public static IntPtr HTCLOSE = new IntPtr( 20 );
		public static IntPtr HTGROWBOX = new IntPtr( 4 );
		public static IntPtr HTLEFT = new IntPtr( 10 );
		public static IntPtr HTMAXBUTTON = new IntPtr( 9 );
		public static IntPtr HTMINBUTTON = new IntPtr( 8 );
		public static IntPtr HTRIGHT = new IntPtr( 11 );
		public static IntPtr HTSYSMENU = new IntPtr( 3 );
		public static IntPtr HTTOP = new IntPtr( 12 );
		public static IntPtr HTTOPLEFT = new IntPtr( 13 );
		public static IntPtr HTTOPRIGHT = new IntPtr( 14 );


		/// <summary>
		/// Once this succeeds, the system owns the region handle, so the caller must not delete or
		/// reuse it.
		/// </summary>
		[ DllImport( "USER32.DLL", EntryPoint = "SetWindowRgn" ) ]
		public static extern bool SetWindowRgn( IntPtr hwnd, IntPtr hrgn, bool bRedraw );

		/// <summary>
		/// Returns a GDI region handle, or zero on failure, usable with CombineRgn and
		/// SetWindowRgn.
		/// </summary>
		[ DllImport( "Gdi32.DLL", EntryPoint = "CreateRoundRectRgn" ) ]
		public static extern IntPtr CreateRoundRectRgn(
			int nLeftRect,      // x-coordinate of upper-left corner
			int nTopRect,       // y-coordinate of upper-left corner
			int nRightRect,     // x-coordinate of lower-right corner
			int nBottomRect,    // y-coordinate of lower-right corner
			int nWidthEllipse,  // width of ellipse
			int nHeightEllipse  // height of ellipse
			);
		[ DllImport( "user32.DLL", EntryPoint = "AnimateWindow" ) ]
		public static extern bool AnimateWindow(
			IntPtr hwnd,
			uint dwTime,
			uint dwFlags
			);
		[ DllImport( "USER32.DLL", EntryPoint = "SendMessage" ) ]
		public static extern int SendMessage(
			IntPtr hwnd,
			int msg,
			IntPtr wParam,
			IntPtr lParam
			);

		/// <summary>
		/// hrgnDest must be an existing region handle; the result is written into it and the return
		/// value is one of NULLREGION through COMPLEXREGION, or ERROR.
		/// </summary>
		[ DllImport( "Gdi32.DLL", EntryPoint = "CombineRgn" ) ]
		public static extern int CombineRgn(
			IntPtr hrgnDest,
			IntPtr hrgnSrc1,
			IntPtr hrgnSrc2,
			int fnCombineMode
			);

		[ DllImport( "Gdi32.DLL", EntryPoint = "CreateEllipticRgn" ) ]
		public static extern IntPtr CreateEllipticRgn(
			int nLeftRect,      // x-coordinate of upper-left corner
			int nTopRect,
			int nRightRect,     // x-coordinate of lower-right corner
			int nBottomRect
			);

		/// <summary>
		/// lppt must point to unmanaged memory holding cPoints consecutive POINT structs.
		/// </summary>
		[ DllImport( "Gdi32.DLL", EntryPoint = "CreatePolygonRgn" ) ]
		public static extern IntPtr CreatePolygonRgn(
			IntPtr lppt,
			int cPoints,
			int fnPolyFillMode
			);

		/// <summary>
		/// Returns the previous 32-bit value at nIndex, so a caller can read a style, OR in bits
		/// and write it back.
		/// </summary>
		[ DllImport( "user32.dll" ) ]
		public static extern int SetWindowLong( IntPtr hWnd, int nIndex, int dwNewLong );
		[ DllImport( "user32.dll" ) ]
		public static extern int GetWindowLong( IntPtr hWnd, int nIndex );

		[ DllImport( "user32.dll" ) ]
		public static extern bool FlashWindow( IntPtr hWnd, bool bInvert );

		[ DllImport( "user32.dll" ) ]
		public static extern bool GetCursorPos( out POINT lpPoint );

		[ DllImport( "user32.dll" ) ]
		public static extern bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags );

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[ DllImport( "user32.dll" ) ]
		public static extern bool ReleaseCapture();

		[ DllImport( "user32.dll" ) ]
		public static extern bool GetWindowInfo( IntPtr hwnd, out WINDOWINFO pwi );

		[ DllImport( "user32.dll" ) ]
		public static extern IntPtr GetForegroundWindow();

		[ DllImport( "User32.dll" ) ]
		public static extern bool ShowWindowAsync( IntPtr hWnd, int cmdShow );
		[ DllImport( "User32.dll" ) ]
		public static extern bool SetForegroundWindow( IntPtr hWnd );

		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the runtime's permission stack walk on each call to
		/// these wtsapi32 functions.
		/// </summary>
		[ SuppressUnmanagedCodeSecurity ]
		[ DllImport( "wtsapi32", SetLastError = true, CharSet = CharSet.Auto ) ]
		public static extern bool WTSEnumerateProcesses( IntPtr ProcessHandle, int Reserved, UInt32 Version, ref IntPtr ppProcessInfo, ref UInt32 pCount );

		[ SuppressUnmanagedCodeSecurity ]
		[ DllImport( "wtsapi32", SetLastError = true ) ]
		public static extern IntPtr WTSOpenServer( string ServerName );

		[ SuppressUnmanagedCodeSecurity ]
		[ DllImport( "wtsapi32", SetLastError = true ) ]
		public static extern void WTSCloseServer( IntPtr hServer );

		[ SuppressUnmanagedCodeSecurity ]
		[ DllImport( "wtsapi32", SetLastError = true ) ]
		public static extern void WTSFreeMemory( IntPtr pMemory );

		[ DllImport( "User32.dll" ) ]
		public static extern bool MoveWindow( IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint );

		[DllImport("advapi32", CharSet = CharSet.Auto)]
		public static extern bool ConvertSidToStringSid(IntPtr pSID, [In, Out, MarshalAs(UnmanagedType.LPTStr)] ref String pStringSid);
		/// <summary>
		/// cbName and cbDomainName count characters, not bytes; on a too-small buffer the call
		/// fails and writes back the sizes it needs.
		/// </summary>
		[DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool LookupAccountSid(
			string lpSystemName,
			IntPtr pSid,
			System.Text.StringBuilder Account,
			ref int cbName,
			System.Text.StringBuilder DomainName,
			ref int cbDomainName,
			ref int peUse);

		// given a SID struct pointer, will convert into our lovley object domain\account
		public static void InfoFromSid(IntPtr SID, out String account, out String domain)
		{

			// Starts with zero sizes and null buffers so that the first LookupAccountSid call only
			// reports the needed sizes.
			int cchAccount = 0;
			int cchDomain = 0;
			int peUse = 0;
			System.Text.StringBuilder Account = null;
			System.Text.StringBuilder Domain = null;
			bool result = LookupAccountSid(null, SID, Account, ref cchAccount, Domain, ref cchDomain, ref peUse);

			// The sizing call is expected to fail; if it reports success, the method throws with
			// the last Win32 error instead of going on.
			if (result)
			{
				throw new System.Exception("Win32 Error: " + Marshal.GetLastWin32Error());
			}
			// Buffers get exactly the reported capacities. For example, a 7-character name
			// reported as 8 gets room for 8 characters, terminator included.
			Account = new System.Text.StringBuilder(cchAccount);
			Domain = new System.Text.StringBuilder(cchDomain);
			// The second call fills both buffers; if it fails, the method throws with the last
			// error code, and neither output is assigned.
			if (!LookupAccountSid(null, SID, Account, ref cchAccount, Domain, ref cchDomain, ref peUse))
			{
				throw new System.Exception("Win32 Error: " + Marshal.GetLastWin32Error());
			}
			account = Account.ToString();
			domain = Domain.ToString();
		}


		#endregion
	}
}
