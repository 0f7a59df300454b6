namespace TrView20Lib {
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// TrView20Lib.ScaleClass
	/// </summary>
	[ComImport, ComSourceInterfaces("TrView20Lib._DScaleEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("DF4FCD8D-755D-11D2-ADDC-00E029122308"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	public partial class ScaleClass : _DScale, Scale, _DScaleEvents_Event {
		/// <summary>
		/// DISPID: -550
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-550)]
		public virtual extern void Refresh();

		/// <summary>
		/// DISPID: 12001
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12001)]
		public virtual extern bool CalculateScalePoint([ComAliasName("StdType.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);

		/// <summary>
		/// DISPID: 12002
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12002)]
		public virtual extern bool CalculateScaleValue([ComAliasName("StdType.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);

		/// <summary>
		/// DISPID: 12003
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12003)]
		public virtual extern double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);

		/// <summary>
		/// DISPID: 12004
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12004)]
		public virtual extern bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);

		/// <summary>
		/// DISPID: 12005
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12005)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FormatDataString(double Value);

		/// <summary>
		/// DISPID: 12006
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12006)]
		public virtual extern short SaveScale();

		/// <summary>
		/// DISPID: 12007
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12007)]
		public virtual extern bool RestoreScale(short SaveScaleID, bool DeleteStack);

		/// <summary>
		/// DISPID: 12008
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12008)]
		public virtual extern void CallUserDialog();

		/// <summary>
		/// DISPID: 12009
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12009)]
		public virtual extern void SetLicense([MarshalAs(UnmanagedType.BStr)] string License);

		/// <summary>
		/// DISPID: 12019
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12019)]
		[return: ComAliasName("StdType.OLE_HANDLE")]
		public virtual extern int SetCursor(enumScaleCursor CursorIndex, [ComAliasName("StdType.OLE_HANDLE")] int NewCursor);

		/// <summary>
		/// DISPID: 12014
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12014)]
		public virtual extern void PrintScale([ComAliasName("StdType.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height);

		/// <summary>
		/// DISPID: -552
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		public virtual extern void AboutBox();

		/// <summary>
		/// DISPID: 12017
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12017)]
		public virtual extern double OLETimeToTVTime(double OLETime);

		/// <summary>
		/// DISPID: 12018
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12018)]
		public virtual extern double TVTimeToOLETime(double TVTime);

		/// <summary>
		/// DISPID: 12015
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12015)]
		public virtual extern bool EnableCustomEvent(enumCustomScaleEvent EventID, bool bEnable);

		/// <summary>
		/// DISPID: 12016
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12016)]
		public virtual extern bool IsCustomEventEnabled(enumCustomScaleEvent EventID);
	}
}
