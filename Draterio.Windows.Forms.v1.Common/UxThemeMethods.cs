/*
 * Declares platform calls into the Windows theme library uxtheme.dll, plus two image-list
 * functions from comctl32.dll and GetDesktopWindow from user32.dll. The class holds only static
 * extern methods. Theme handles come from OpenThemeData or GetWindowTheme and are passed as hTheme
 * to the query functions; a handle from OpenThemeData is released with CloseThemeData. Many
 * declarations return void, so their results come back only through out parameters or
 * StringBuilder buffers.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace Draterio.Windows.Forms.v1.Common
{
	internal class UxThemeMethods
	{
		#region Member Methods

		/// <summary>
		/// Private so the class cannot be instantiated.
		/// </summary>
		private UxThemeMethods()
		{
		}

		#region Methods

		#region OpenThemeData

		/// <summary>
		/// Returns a theme handle for the window and class list, or IntPtr.Zero when no theme data
		/// matches; the class list is marshaled as LPTStr.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="OpenThemeData")]
		internal static extern IntPtr OpenThemeData(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string pszClassList);

		#endregion

		#region CloseThemeData

		/// <summary>
		/// Releases a handle obtained from OpenThemeData; the handle must not be used afterwards.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="CloseThemeData")]
		internal static extern void CloseThemeData(IntPtr hTheme);

		#endregion

		#region EnableThemeDialogTexture

		[DllImport("uxtheme.dll", EntryPoint="EnableThemeDialogTexture")]
		internal static extern void EnableThemeDialogTexture(IntPtr hwnd, int dwFlags);

		#endregion

		#region EnableTheming

		[DllImport("uxtheme.dll", EntryPoint="EnableTheming")]
		internal static extern void EnableTheming(bool fEnable);

		#endregion

		#region GetCurrentThemeName

		/// <summary>
		/// CharSet.Auto marshals the three StringBuilder buffers as wide strings on Windows; each
		/// max-chars argument counts characters and must not exceed the matching buffer's capacity.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetCurrentThemeName", CharSet=CharSet.Auto)]
		internal static extern void GetCurrentThemeName(StringBuilder pszThemeFileName, int dwMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);

		#endregion

		#region GetThemeAppProperties

		[DllImport("uxtheme.dll", EntryPoint="GetThemeAppProperties")]
		internal static extern int GetThemeAppProperties();

		#endregion

		#region GetThemeBool

		/// <summary>
		/// The bool out parameter uses the default 4-byte Win32 BOOL marshaling, matching the
		/// native signature.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeBool")]
		internal static extern void GetThemeBool(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out bool pfVal);

		#endregion

		#region GetThemeColor

		/// <summary>
		/// colorRef is a Win32 COLORREF with red in the low byte; ColorTranslator.FromWin32 turns
		/// it into a Color.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeColor")]
		internal static extern void GetThemeColor(IntPtr hTheme, int iPartId, int iStateId, int propertyType, out int colorRef);

		#endregion

		#region GetThemeDocumentationProperty

		/// <summary>
		/// Both name strings are forced to wide LPWStr marshaling, while the other string
		/// parameters use LPTStr.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeDocumentationProperty", CharSet=CharSet.Auto)]
		internal static extern void GetThemeDocumentationProperty([MarshalAs(UnmanagedType.LPWStr)] string pszThemeName, [MarshalAs(UnmanagedType.LPWStr)] string pszPropertyName, StringBuilder pszValueBuff, int cchMaxValChars);

		#endregion

		#region GetThemeEnumValue

		[DllImport("uxtheme.dll", EntryPoint="GetThemeEnumValue")]
		internal static extern void GetThemeEnumValue(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out int piVal);

		#endregion

		#region GetThemeFilename

		[DllImport("uxtheme.dll", EntryPoint="GetThemeFilename", CharSet=CharSet.Auto)]
		internal static extern void GetThemeFilename(IntPtr hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszThemeFilename, int cchMaxBuffChars);

		#endregion

		#region GetThemeInt

		[DllImport("uxtheme.dll", EntryPoint="GetThemeInt")]
		internal static extern void GetThemeInt(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out int piVal);

		#endregion

		#region GetThemePosition

		/// <summary>
		/// System.Drawing.Point holds two int fields, matching the native POINT layout, so it can
		/// be filled directly.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemePosition")]
		internal static extern void GetThemePosition(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out Point pPoint);

		#endregion

		#region GetThemePropertyOrigin

		[DllImport("uxtheme.dll", EntryPoint="GetThemePropertyOrigin")]
		internal static extern void GetThemePropertyOrigin(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out XPPropertyOrigin pOrigin);

		#endregion

		#region GetThemeString

		[DllImport("uxtheme.dll", EntryPoint="GetThemeString", CharSet=CharSet.Auto)]
		internal static extern void GetThemeString(IntPtr hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszBuff, int cchMaxBuffChars);

		#endregion

		#region GetThemeSysBool

		/// <summary>
		/// The system-level queries from here on take no part or state ids and return their value
		/// directly.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysBool")]
		internal static extern bool GetThemeSysBool(IntPtr hTheme, int iBoolID);

		#endregion

		#region GetThemeSysColor

		/// <summary>
		/// Returns a COLORREF in the same layout as GetThemeColor.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysColor")]
		internal static extern int GetThemeSysColor(IntPtr hTheme, int iColorID);

		#endregion

		#region GetThemeSysColorBrush

		/// <summary>
		/// Returns a native brush handle as IntPtr.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysColorBrush")]
		internal static extern IntPtr GetThemeSysColorBrush(IntPtr hTheme, int iColorID);

		#endregion

		#region GetThemeSysInt

		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysInt")]
		internal static extern void GetThemeSysInt(IntPtr hTheme, int iIntID, out int piValue);

		#endregion

		#region GetThemeSysSize

		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysSize")]
		internal static extern int GetThemeSysSize(IntPtr hTheme, int iSizeID);

		#endregion

		#region GetThemeSysString

		[DllImport("uxtheme.dll", EntryPoint="GetThemeSysString", CharSet=CharSet.Auto)]
		internal static extern void GetThemeSysString(IntPtr hTheme, int iStringID, StringBuilder pszStringBuff, int cchMaxStringChars);

		#endregion

		#region GetWindowTheme

		/// <summary>
		/// Returns the theme handle currently attached to a window, or IntPtr.Zero when there is
		/// none.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="GetWindowTheme")]
		internal static extern IntPtr GetWindowTheme(IntPtr hWnd);

		#endregion

		#region IsAppThemed

		/// <summary>
		/// Answers for the calling application as a whole rather than for a single handle.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="IsAppThemed")]
		internal static extern bool IsAppThemed();

		#endregion

		#region IsThemeActive

		[DllImport("uxtheme.dll", EntryPoint="IsThemeActive")]
		internal static extern bool IsThemeActive();

		#endregion

		#region IsThemeBackgroundPartiallyTransparent

		/// <summary>
		/// Tells whether the part's background has transparent areas, in which case whatever lies
		/// behind must be painted first.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="IsThemeBackgroundPartiallyTransparent")]
		internal static extern bool IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId);

		#endregion

		#region IsThemeDialogTextureEnabled

		[DllImport("uxtheme.dll", EntryPoint="IsThemeDialogTextureEnabled")]
		internal static extern bool IsThemeDialogTextureEnabled();

		#endregion

		#region IsThemePartDefined

		[DllImport("uxtheme.dll", EntryPoint="IsThemePartDefined")]
		internal static extern bool IsThemePartDefined(IntPtr hTheme, int iPartId, int iStateId);

		#endregion

		#region SetThemeAppProperties

		/// <summary>
		/// dwFlags is the same bit mask that GetThemeAppProperties returns.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint="SetThemeAppProperties")]
		internal static extern void SetThemeAppProperties(int dwFlags);

		#endregion

		#region SetWindowTheme

		[DllImport("uxtheme.dll", EntryPoint="SetWindowTheme")]
		internal static extern void SetWindowTheme(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string pszSubAppName, [MarshalAs(UnmanagedType.LPTStr)] string pszSubIdList);

		#endregion

		#region ImageList_Add

		/// <summary>
		/// Adds a bitmap and an optional mask, both bitmap handles, to an image list; returns the
		/// index of the first new image or -1 on failure.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_Add")]
		internal static extern int ImageList_Add(IntPtr himl, IntPtr hbmImage, IntPtr hbmMask);

		#endregion

		#region ImageList_Create

		/// <summary>
		/// cx and cy set the image size, flags the color depth and masking, cInitial the starting
		/// capacity and cGrow how many slots are added when it fills; returns the image-list
		/// handle.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="ImageList_Create")]
		internal static extern IntPtr ImageList_Create(int cx, int cy, uint flags, int cInitial, int cGrow);

		#endregion

		/// <summary>
		/// Returns the handle of the desktop window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetDesktopWindow")]
		internal static extern IntPtr GetDesktopWindow();

		#endregion

		#endregion
	}
}
