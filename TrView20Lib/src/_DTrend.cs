/*
 * Declares the managed view of a COM control's dispatch interface, through which .NET code drives
 * a trend display made of numbered curves drawn against numbered X and Y scales. Every call is
 * late-bound: the runtime forwards it through IDispatch::Invoke using the DispId attached to each
 * method, so the DispIds alone pick the control member, while the method names and their
 * declaration order carry no weight. Per-scale and per-curve settings are indexed properties,
 * split into get_ and set_ method pairs that share one DispId and take the scale or curve enum as
 * the index. Data goes in through the Add and Replace methods, comes out through the Get methods,
 * and moves to and from files through the Load and Save methods, which take file handles.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TrView20Lib
{
	/// <summary>
	/// Imports the interface as one reached only through IDispatch, so the runtime never binds
	/// through a vtable here. Adding, removing or reordering members therefore does not shift other
	/// calls, but changing a DispId sends the call to a different control member. The Guid must
	/// match the interface identifier the control reports, or casting the control object to this
	/// interface fails. FHidden keeps the interface out of type-library browsing, and FDispatchable
	/// records that it is callable through IDispatch.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("DF4FCD8F-755D-11D2-ADDC-00E029122308")]
	[ComImport]
	public interface _DTrend
	{
		/// <summary>
		/// Uses the standard stock dispatch ID for Refresh, -550, rather than one of the control's
		/// own numbered IDs in the 21000 and 22000 ranges. It takes no index and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-550)]
		void Refresh();

		/// <summary>
		/// Getter of an indexed per-Y-scale property: the enumYScaleNumber argument selects the
		/// scale, and the setter below carries the same DispId, 21002. The OLE_COLOR alias means
		/// the uint follows the OLE color layout 0x00BBGGRR for an RGB value, so pure red is
		/// 0x000000FF and pure blue is 0x00FF0000. A value with the top bit set is read as a system
		/// color index instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21002)]
		[return: ComAliasName("StdType.OLE_COLOR")]
		uint get_YScForeColor(enumYScaleNumber ScaleNumber);

		/// <summary>
		/// Setter counterpart of YScForeColor. The new value travels last, as p1, after the scale
		/// index, and every set_ method in this interface keeps that shape. ColorTranslator.ToOle
		/// yields an int in the same layout, which is cast to uint before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21002)]
		void set_YScForeColor(enumYScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_COLOR")] uint p1);

		/// <summary>
		/// The Y-scale range members come in families that share the scale index. RangeMin and
		/// RangeMax sit with RangeRes, ActualRangeMin with ActualRangeMax, and DataRangeMin with
		/// DataRangeMax next to the DataRangeEnabled flag. Each has its own DispId, from 21003 to
		/// 21010, so every read or write is a separate trip through IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21003)]
		double get_YScRangeMin(enumYScaleNumber ScaleNumber);

		/// <summary>
		/// The two bounds of a range are written in separate calls, so between those calls the
		/// control holds one old bound and one new one. For example, moving a range from 0..100 to
		/// 200..300 by setting the minimum first briefly leaves 200..100; setting the maximum first
		/// gives 0..300 instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21003)]
		void set_YScRangeMin(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21004)]
		double get_YScRangeMax(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21004)]
		void set_YScRangeMax(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21005)]
		double get_YScRangeRes(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21005)]
		void set_YScRangeRes(enumYScaleNumber ScaleNumber, double p1);

		/// <summary>
		/// ActualRangeMin and ActualRangeMax use DispIds 21006 and 21007, distinct from RangeMin
		/// and RangeMax at 21003 and 21004. To the dispatcher they are independent properties, even
		/// though both pairs are read and written per scale with the same argument shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21006)]
		double get_YScActualRangeMin(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21006)]
		void set_YScActualRangeMin(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21007)]
		double get_YScActualRangeMax(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21007)]
		void set_YScActualRangeMax(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21008)]
		double get_YScDataRangeMin(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21008)]
		void set_YScDataRangeMin(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21009)]
		double get_YScDataRangeMax(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21009)]
		void set_YScDataRangeMax(enumYScaleNumber ScaleNumber, double p1);

		/// <summary>
		/// The bool travels across IDispatch as a VARIANT_BOOL, where true is -1 and false is 0.
		/// The runtime converts it to and from a managed bool in both the getter and the setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21010)]
		bool get_YScDataRangeEnabled(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21010)]
		void set_YScDataRangeEnabled(enumYScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// The getter returns enumScaleGroupNumber and the setter takes the same enum, so a default
		/// group read from one scale can be written to another without a cast. YScDefaultColumn
		/// does the same with enumScaleColumnNumber.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21011)]
		enumScaleGroupNumber get_YScDefaultGroup(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21011)]
		void set_YScDefaultGroup(enumYScaleNumber ScaleNumber, enumScaleGroupNumber p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21012)]
		enumScaleColumnNumber get_YScDefaultColumn(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21012)]
		void set_YScDefaultColumn(enumYScaleNumber ScaleNumber, enumScaleColumnNumber p1);

		/// <summary>
		/// Enabled and Visible are two separate bool properties per Y scale, at DispIds 21013 and
		/// 21014. Through this interface a scale can be put into any of the four combinations, one
		/// call per flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21013)]
		bool get_YScEnabled(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21013)]
		void set_YScEnabled(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21014)]
		bool get_YScVisible(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21014)]
		void set_YScVisible(enumYScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// Logarithmic, MoveOnly, Interactive and XBaseEnabled are four more independent bool
		/// properties per Y scale, at DispIds 21015 to 21018. Each one is set on its own, so
		/// changing several flags takes one dispatch call per flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21015)]
		bool get_YScLogarithmic(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21015)]
		void set_YScLogarithmic(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21016)]
		bool get_YScMoveOnly(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21016)]
		void set_YScMoveOnly(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21017)]
		bool get_YScInteractive(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21017)]
		void set_YScInteractive(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21018)]
		bool get_YScXBaseEnabled(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21018)]
		void set_YScXBaseEnabled(enumYScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// UserDialogEnabled is a per-scale bool. The YScDlg members after it are also bools and
		/// are distinct from the like-named values, so get_YScDlgForeColor returns true or false
		/// rather than an OLE_COLOR, and YScDlgLogarithmic is a separate property from
		/// YScLogarithmic.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21019)]
		bool get_YScUserDialogEnabled(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21019)]
		void set_YScUserDialogEnabled(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21020)]
		bool get_YScDlgForeColor(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21020)]
		void set_YScDlgForeColor(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21021)]
		bool get_YScDlgLogarithmic(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21021)]
		void set_YScDlgLogarithmic(enumYScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// Returns the curve's text as a BSTR, which the runtime turns into a managed string and
		/// then frees. The setter below marshals the managed string into a new BSTR for the call.
		/// Curve members are indexed by enumCurveNumber rather than by a scale enum.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21022)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CurveText(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21022)]
		void set_CurveText(enumCurveNumber CurveNumber, [MarshalAs(UnmanagedType.BStr)] string p1);

		/// <summary>
		/// Per-curve color in the same OLE_COLOR uint layout as the scale colors, so 0x0000FF00 is
		/// pure green and 0x00FFFFFF is white.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21023)]
		[return: ComAliasName("StdType.OLE_COLOR")]
		uint get_CurveColor(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21023)]
		void set_CurveColor(enumCurveNumber CurveNumber, [ComAliasName("StdType.OLE_COLOR")] uint p1);

		/// <summary>
		/// CurveAuxLine1 and CurveAuxLine2 are two independent doubles per curve, at DispIds 21024
		/// and 21025. They sit next to the separate bool property CurveAuxLinesVisible at 21032,
		/// which is written by its own call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21024)]
		double get_CurveAuxLine1(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21024)]
		void set_CurveAuxLine1(enumCurveNumber CurveNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21025)]
		double get_CurveAuxLine2(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21025)]
		void set_CurveAuxLine2(enumCurveNumber CurveNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21026)]
		double get_CurveSymbolFactor(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21026)]
		void set_CurveSymbolFactor(enumCurveNumber CurveNumber, double p1);

		/// <summary>
		/// CurveMaxDataSets is a 32-bit int per curve, the same type as the DataCount arguments of
		/// the bulk data methods. Its setter can carry values up to 2,147,483,647, and the
		/// marshaling layer passes negative values through as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21027)]
		int get_CurveMaxDataSets(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21027)]
		void set_CurveMaxDataSets(enumCurveNumber CurveNumber, int p1);

		/// <summary>
		/// CurveXValue and CurveYValue are single doubles per curve, separate from the bulk values
		/// handled by AddXData and AddYData. CurveError is an int per curve, the same element type
		/// as the errors parameters of the Y-data methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21028)]
		double get_CurveXValue(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21028)]
		void set_CurveXValue(enumCurveNumber CurveNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21029)]
		double get_CurveYValue(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21029)]
		void set_CurveYValue(enumCurveNumber CurveNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21030)]
		int get_CurveError(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21030)]
		void set_CurveError(enumCurveNumber CurveNumber, int p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21031)]
		bool get_CurveVisible(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21031)]
		void set_CurveVisible(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21032)]
		bool get_CurveAuxLinesVisible(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21032)]
		void set_CurveAuxLinesVisible(enumCurveNumber CurveNumber, bool p1);

		/// <summary>
		/// Returns and accepts an enumYScaleNumber, the same enum that indexes the YSc members. Its
		/// result can therefore be passed directly as the ScaleNumber of any YSc getter, as in
		/// get_YScRangeMin(get_CurveRelatedYScale(curve)).
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21033)]
		enumYScaleNumber get_CurveRelatedYScale(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21033)]
		void set_CurveRelatedYScale(enumCurveNumber CurveNumber, enumYScaleNumber p1);

		/// <summary>
		/// Line width is a 16-bit short, so its setter cannot carry values above 32767. The symbol
		/// is picked from enumSymbolNumber, and DefineCurveSymbol further down supplies point lists
		/// for a curve.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21034)]
		short get_CurveLineWidth(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21034)]
		void set_CurveLineWidth(enumCurveNumber CurveNumber, short p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21035)]
		enumSymbolNumber get_CurveSymbol(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21035)]
		void set_CurveSymbol(enumCurveNumber CurveNumber, enumSymbolNumber p1);

		/// <summary>
		/// DispRangeComp, DispAverageComp and RangeFillStyle form a group of per-curve display
		/// settings at DispIds 21036 to 21038. The fill style is an enum, and the other two are
		/// bools.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21036)]
		bool get_CurveDispRangeComp(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21036)]
		void set_CurveDispRangeComp(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21037)]
		bool get_CurveDispAverageComp(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21037)]
		void set_CurveDispAverageComp(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21038)]
		enumCurveRangeFillStyle get_CurveRangeFillStyle(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21038)]
		void set_CurveRangeFillStyle(enumCurveNumber CurveNumber, enumCurveRangeFillStyle p1);

		/// <summary>
		/// The per-curve Dlg bools for Visible, AuxLine1, AuxLine2, AuxLinesVisible, Symbol and
		/// Color each have their own DispId, from 21040 to 21045. They are separate from the
		/// like-named curve properties, so set_CurveDlgColor takes a bool while set_CurveColor
		/// takes an OLE_COLOR uint.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21039)]
		bool get_CurveUserDialogEnabled(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21039)]
		void set_CurveUserDialogEnabled(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21040)]
		bool get_CurveDlgVisible(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21040)]
		void set_CurveDlgVisible(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21041)]
		bool get_CurveDlgAuxLine1(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21041)]
		void set_CurveDlgAuxLine1(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21042)]
		bool get_CurveDlgAuxLine2(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21042)]
		void set_CurveDlgAuxLine2(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21043)]
		bool get_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21043)]
		void set_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21044)]
		bool get_CurveDlgSymbol(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21044)]
		void set_CurveDlgSymbol(enumCurveNumber CurveNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21045)]
		bool get_CurveDlgColor(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21045)]
		void set_CurveDlgColor(enumCurveNumber CurveNumber, bool p1);

		/// <summary>
		/// Writes a Y scale's group, column, row and size into four caller-owned shorts passed by
		/// reference and returns a bool. YScSetPosition takes enums for group, column and row, so
		/// reusing a position read here needs casts such as (enumScaleGroupNumber)group.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22000)]
		bool YScGetPosition(enumYScaleNumber ScaleNumber, ref short pGroup, ref short pColumn, ref short pRow, ref short pSize);

		/// <summary>
		/// Sets group, column, row and size together in one dispatch call, where YScDefaultGroup
		/// and YScDefaultColumn set only group and column, each in its own call. Size is a short,
		/// the other three are enums, and CheckScalePositions is passed through as a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22001)]
		bool YScSetPosition(enumYScaleNumber ScaleNumber, enumScaleGroupNumber Group, enumScaleColumnNumber Column, enumScaleRowNumber Row, short Size, bool CheckScalePositions);

		/// <summary>
		/// Takes the X values as one double passed by reference, which crosses IDispatch as a
		/// by-reference double, plus a DataCount, and returns an int. AddXDataSA further down
		/// carries a whole array as a SAFEARRAY inside a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22002)]
		int AddXData(enumCurveNumber CurveNumber, ref double pXValues, int DataCount);

		/// <summary>
		/// Y data carries a parallel by-reference int for errors next to the doubles, with the
		/// bAddErrors flag between them and the count. X data has no such parameter, so a curve's X
		/// and Y values are added through separate calls and counted separately by GetDataXCount
		/// and GetDataYCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22003)]
		int AddYData(enumCurveNumber CurveNumber, ref double pYValues, ref int pErrors, bool bAddErrors, int DataCount);

		/// <summary>
		/// Takes only the curve number, so it has no start or count argument. Changing a stretch of
		/// existing values goes through ReplaceXData and ReplaceYData, which write from a Start
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22004)]
		void DeleteData(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22005)]
		int GetDataXCount(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22006)]
		int GetDataYCount(enumCurveNumber CurveNumber);

		/// <summary>
		/// FindFirstXValue takes a value and a Tolerance and returns an int. FindNextXValue adds a
		/// Start argument, so a scan is one FindFirst call followed by FindNext calls, each given a
		/// position from the previous result. The Y pair at 22009 and 22010 has the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22007)]
		int FindFirstXValue(enumCurveNumber CurveNumber, double XValue, double Tolerance);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22008)]
		int FindNextXValue(enumCurveNumber CurveNumber, int Start, double XValue, double Tolerance);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22009)]
		int FindFirstYValue(enumCurveNumber CurveNumber, double YValue, double Tolerance);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22010)]
		int FindNextYValue(enumCurveNumber CurveNumber, int Start, double YValue, double Tolerance);

		/// <summary>
		/// Reads from a Start position for DataCount values into the by-reference double and
		/// returns an int. GetYData mirrors it with the errors reference and the bGetErrors flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22011)]
		int GetXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22012)]
		int GetYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, bool bGetErrors, int DataCount);

		/// <summary>
		/// The Replace methods take the same parameters as the Get methods but carry values into
		/// the control from Start. The Y version names its flag bAddErrors, as AddYData does.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22013)]
		int ReplaceXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22014)]
		int ReplaceYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, bool bAddErrors, int DataCount);

		/// <summary>
		/// Returns a curve's extents through four by-reference doubles in the order X min, X max, Y
		/// min, Y max. All four are doubles, so arguments given in the wrong order still compile.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22015)]
		bool GetDataRange(enumCurveNumber CurveNumber, ref double pXMin, ref double pXMax, ref double pYMin, ref double pYMax);

		/// <summary>
		/// The Load and Save methods take the file handle typed as OLE_HANDLE and carried as a
		/// 32-bit int, and they return an int. X and Y data are loaded and saved by separate calls,
		/// as they are added by separate Add methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22016)]
		int LoadXData(enumCurveNumber CurveNumber, [ComAliasName("StdType.OLE_HANDLE")] int FileHandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22017)]
		int LoadYData(enumCurveNumber CurveNumber, [ComAliasName("StdType.OLE_HANDLE")] int FileHandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22018)]
		int SaveXData(enumCurveNumber CurveNumber, [ComAliasName("StdType.OLE_HANDLE")] int FileHandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22019)]
		int SaveYData(enumCurveNumber CurveNumber, [ComAliasName("StdType.OLE_HANDLE")] int FileHandle);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22020)]
		void CreateTestdata(int TestdataSize);

		/// <summary>
		/// Takes three int parameters by reference, for X points, Y points and a point count, plus
		/// nrLines by value. Each reference reaches the control as one by-reference int inside the
		/// dispatch arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22021)]
		void DefineCurveSymbol(enumCurveNumber CurveNumber, ref int pXPoints, ref int pYPoints, ref int pNrPoints, int nrLines);

		/// <summary>
		/// Packs seven calendar and clock fields, each a 16-bit short, into one double.
		/// SplitTimeValue at 22025 does the reverse into seven by-reference shorts in the same
		/// order from Year to MilliSec, and returns a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22024)]
		double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22025)]
		bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);

		/// <summary>
		/// Takes the ruler style by reference as well as the coordinates, so the enum the caller
		/// passes in may come back changed. SetRulerPos takes its style by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22027)]
		bool GetRulerPos(ref enumRulerStyle RulerStyle, ref int pX, ref int pY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22028)]
		bool SetRulerPos(enumRulerStyle RulerStyle, int X, int Y);

		/// <summary>
		/// Returns nothing and reports the window rectangle only through the four by-reference
		/// ints, so the caller reads Left, Top, Width and Height from its own variables after the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22029)]
		void GetTrendWindow(ref int Left, ref int Top, ref int Width, ref int Height);

		/// <summary>
		/// Returns a short identifier of the same type as the SaveTrendID argument of RestoreTrend.
		/// The caller keeps this value between the two calls, and RestoreTrend's DeleteStack flag
		/// is passed through as a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22030)]
		short SaveTrend();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22031)]
		bool RestoreTrend(short SaveTrendID, bool DeleteStack);

		/// <summary>
		/// Draws into a device context given as an OLE_HANDLE int, inside the Left, Top, Width and
		/// Height rectangle, with rotation from enumAngleValue and legend layout from
		/// enumLegendStyle. With System.Drawing, Graphics.GetHdc supplies the device context, and
		/// ReleaseHdc follows once this call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22032)]
		void PrintTrend([ComAliasName("StdType.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height, enumAngleValue Rotate, enumLegendStyle Legend);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22033)]
		void CallUserDialog();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22034)]
		void SetLicense([MarshalAs(UnmanagedType.BStr)] string License);

		/// <summary>
		/// Uses the standard stock dispatch ID for AboutBox, -552, alongside the stock Refresh at
		/// -550.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// From here on the DispIds do not follow the declaration order: 21046 comes after 22034,
		/// and 22054 comes before 22036. Because calls are dispatched by DispId, this ordering has
		/// no effect on which control member runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21046)]
		enumLineStyle get_CurveLineStyle(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21046)]
		void set_CurveLineStyle(enumCurveNumber CurveNumber, enumLineStyle p1);

		/// <summary>
		/// Y-scale auxiliary lines are described by six properties at DispIds 21047 to 21052. Start
		/// and Step are doubles, Number is an int, Width is a short, Style is an enumLineStyle and
		/// Color is an OLE_COLOR uint, all indexed by the Y scale.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21047)]
		double get_YScAuxLinesStart(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21047)]
		void set_YScAuxLinesStart(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21048)]
		double get_YScAuxLinesStep(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21048)]
		void set_YScAuxLinesStep(enumYScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21049)]
		int get_YScAuxLinesNumber(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21049)]
		void set_YScAuxLinesNumber(enumYScaleNumber ScaleNumber, int p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21050)]
		short get_YScAuxLinesWidth(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21050)]
		void set_YScAuxLinesWidth(enumYScaleNumber ScaleNumber, short p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21051)]
		enumLineStyle get_YScAuxLinesStyle(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21051)]
		void set_YScAuxLinesStyle(enumYScaleNumber ScaleNumber, enumLineStyle p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21052)]
		[return: ComAliasName("StdType.OLE_COLOR")]
		uint get_YScAuxLinesColor(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21052)]
		void set_YScAuxLinesColor(enumYScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_COLOR")] uint p1);

		/// <summary>
		/// YScScaleType uses enumDataScaleType, whereas XScScaleType further down uses
		/// enumScaleType. Scale-type values read from one axis therefore need a cast before they
		/// can be written to the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21053)]
		enumDataScaleType get_YScScaleType(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21053)]
		void set_YScScaleType(enumYScaleNumber ScaleNumber, enumDataScaleType p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21054)]
		bool get_YScModulo360Degrees(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21054)]
		void set_YScModulo360Degrees(enumYScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// Takes and returns a double. TVTimeToOLETime at 22055 has the same signature, with the
		/// opposite direction in its name.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22054)]
		double OLETimeToTVTime(double OLETime);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22055)]
		double TVTimeToOLETime(double TVTime);

		/// <summary>
		/// The SA methods take their arrays as object marshaled with UnmanagedType.Struct, which is
		/// a VARIANT. A managed double[] passed here reaches the control as a SAFEARRAY of doubles
		/// wrapped in that VARIANT, together with DataCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22036)]
		int AddXDataSA(enumCurveNumber CurveNumber, [MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22037)]
		int AddYDataSA(enumCurveNumber CurveNumber, [MarshalAs(UnmanagedType.Struct)] object YValues, [MarshalAs(UnmanagedType.Struct)] object Errors, bool bAddErrors, int DataCount);

		/// <summary>
		/// The SA getters take the destination as ref object, so the control can hand back a new
		/// VARIANT. After the call the caller reads the array out of the object; when the control
		/// returns a SAFEARRAY of doubles, the runtime presents it as a double[].
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22038)]
		int GetXDataSA(enumCurveNumber CurveNumber, int Start, [MarshalAs(UnmanagedType.Struct)] ref object pXValues, int DataCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22039)]
		int GetYDataSA(enumCurveNumber CurveNumber, int Start, [MarshalAs(UnmanagedType.Struct)] ref object pYValues, [MarshalAs(UnmanagedType.Struct)] ref object pErrors, bool bGetErrors, int DataCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22040)]
		int ReplaceXDataSA(enumCurveNumber CurveNumber, int Start, [MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);

		/// <summary>
		/// Takes the Y values and the errors as two separate VARIANTs, with the bAddErrors flag and
		/// a count, and writes from Start, matching ReplaceYData apart from the array transport.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22041)]
		int ReplaceYDataSA(enumCurveNumber CurveNumber, int Start, [MarshalAs(UnmanagedType.Struct)] object YValues, [MarshalAs(UnmanagedType.Struct)] object Errors, bool bAddErrors, int DataCount);

		/// <summary>
		/// SymbolStep is an int per curve at DispId 21055, placed between the SA methods and the
		/// X-scale auxiliary lines.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21055)]
		int get_CurveSymbolStep(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21055)]
		void set_CurveSymbolStep(enumCurveNumber CurveNumber, int p1);

		/// <summary>
		/// The X-scale auxiliary line members match the Y-scale set in types and order, but are
		/// indexed by enumXScaleNumber and use DispIds 21056 to 21061.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21056)]
		double get_XScAuxLinesStart(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21056)]
		void set_XScAuxLinesStart(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21057)]
		double get_XScAuxLinesStep(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21057)]
		void set_XScAuxLinesStep(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21058)]
		int get_XScAuxLinesNumber(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21058)]
		void set_XScAuxLinesNumber(enumXScaleNumber ScaleNumber, int p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21059)]
		short get_XScAuxLinesWidth(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21059)]
		void set_XScAuxLinesWidth(enumXScaleNumber ScaleNumber, short p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21060)]
		enumLineStyle get_XScAuxLinesStyle(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21060)]
		void set_XScAuxLinesStyle(enumXScaleNumber ScaleNumber, enumLineStyle p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21061)]
		[return: ComAliasName("StdType.OLE_COLOR")]
		uint get_XScAuxLinesColor(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21061)]
		void set_XScAuxLinesColor(enumXScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_COLOR")] uint p1);

		/// <summary>
		/// Takes a scale value and a window handle hWnd as an int, writes X and Y through
		/// references, and returns a bool. YScCalculateValue takes the opposite path, from a point
		/// to a value written through pValue, and the XSc pair at 22045 and 22046 has the same
		/// shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22042)]
		bool YScCalculatePoint(enumYScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22043)]
		bool YScCalculateValue(enumYScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);

		/// <summary>
		/// Takes a scale index and a double and returns a BSTR, which the runtime turns into a
		/// managed string and then frees.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22044)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string YScFormatDataString(enumYScaleNumber ScaleNumber, double Value);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22045)]
		bool XScCalculatePoint(enumXScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22046)]
		bool XScCalculateValue(enumXScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22047)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string XScFormatDataString(enumXScaleNumber ScaleNumber, double Value);

		/// <summary>
		/// XScText is a per-X-scale string marshaled as a BSTR in both directions, under DispId
		/// 21062.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21062)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_XScText(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21062)]
		void set_XScText(enumXScaleNumber ScaleNumber, [MarshalAs(UnmanagedType.BStr)] string p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21063)]
		[return: ComAliasName("StdType.OLE_COLOR")]
		uint get_XScForeColor(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21063)]
		void set_XScForeColor(enumXScaleNumber ScaleNumber, [ComAliasName("StdType.OLE_COLOR")] uint p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21064)]
		double get_XScRangeMin(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21064)]
		void set_XScRangeMin(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21065)]
		double get_XScRangeMax(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21065)]
		void set_XScRangeMax(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21066)]
		double get_XScRangeRes(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21066)]
		void set_XScRangeRes(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21067)]
		double get_XScActualRangeMin(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21067)]
		void set_XScActualRangeMin(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21068)]
		double get_XScActualRangeMax(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21068)]
		void set_XScActualRangeMax(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21069)]
		double get_XScDataRangeMin(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21069)]
		void set_XScDataRangeMin(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21070)]
		double get_XScDataRangeMax(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21070)]
		void set_XScDataRangeMax(enumXScaleNumber ScaleNumber, double p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21071)]
		bool get_XScDataRangeEnabled(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21071)]
		void set_XScDataRangeEnabled(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21072)]
		bool get_XScInteractive(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21072)]
		void set_XScInteractive(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21073)]
		bool get_XScLogarithmic(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21073)]
		void set_XScLogarithmic(enumXScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// AbsoluteTime is a per-X-scale bool at DispId 21074, with a separate XScDlgAbsoluteTime
		/// bool at 21079.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21074)]
		bool get_XScAbsoluteTime(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21074)]
		void set_XScAbsoluteTime(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21075)]
		bool get_XScMoveOnly(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21075)]
		void set_XScMoveOnly(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21076)]
		bool get_XScUserDialogEnabled(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21076)]
		void set_XScUserDialogEnabled(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21077)]
		bool get_XScDlgForeColor(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21077)]
		void set_XScDlgForeColor(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21078)]
		bool get_XScDlgLogarithmic(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21078)]
		void set_XScDlgLogarithmic(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21079)]
		bool get_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21079)]
		void set_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// Returns and accepts enumScaleType, the X-axis counterpart of the enumDataScaleType used
		/// by YScScaleType.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21080)]
		enumScaleType get_XScScaleType(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21080)]
		void set_XScScaleType(enumXScaleNumber ScaleNumber, enumScaleType p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21081)]
		bool get_XScModulo360Degrees(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21081)]
		void set_XScModulo360Degrees(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21082)]
		bool get_XScEnabled(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21082)]
		void set_XScEnabled(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21083)]
		bool get_XScVisible(enumYScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21083)]
		void set_XScVisible(enumYScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21084)]
		bool get_CurveEnabled(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21084)]
		void set_CurveEnabled(enumCurveNumber CurveNumber, bool p1);

		/// <summary>
		/// Returns an enumXScaleNumber that can index any XSc member directly, as the X counterpart
		/// of CurveRelatedYScale.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21085)]
		enumXScaleNumber get_CurveRelatedXScale(enumCurveNumber CurveNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21085)]
		void set_CurveRelatedXScale(enumCurveNumber CurveNumber, enumXScaleNumber p1);

		/// <summary>
		/// XScGroup and XScColumn use the same group and column enums as YScDefaultGroup and
		/// YScDefaultColumn, so values can move between X and Y scales without casts.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21086)]
		enumScaleGroupNumber get_XScGroup(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21086)]
		void set_XScGroup(enumXScaleNumber ScaleNumber, enumScaleGroupNumber p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21087)]
		enumScaleColumnNumber get_XScColumn(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21087)]
		void set_XScColumn(enumXScaleNumber ScaleNumber, enumScaleColumnNumber p1);

		/// <summary>
		/// FollowMode, AutoFollowMode and DlgFollowMode are three independent bools per X scale, at
		/// DispIds 21088 to 21090.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21088)]
		bool get_XScFollowMode(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21088)]
		void set_XScFollowMode(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21089)]
		bool get_XScAutoFollowMode(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21089)]
		void set_XScAutoFollowMode(enumXScaleNumber ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21090)]
		bool get_XScDlgFollowMode(enumXScaleNumber ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21090)]
		void set_XScDlgFollowMode(enumXScaleNumber ScaleNumber, bool p1);

		/// <summary>
		/// The Mirrored members take the scale number as a plain int, not an enum, so an enum scale
		/// value is passed as (int)scale.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21091)]
		bool get_XScMirrored(int ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21091)]
		void set_XScMirrored(int ScaleNumber, bool p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21092)]
		bool get_YScMirrored(int ScaleNumber);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21092)]
		void set_YScMirrored(int ScaleNumber, bool p1);

		/// <summary>
		/// Switches one enumCustomTrendEvent on or off and returns a bool. IsCustomEventEnabled
		/// reads the same switch back using the event enum as its key.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22048)]
		bool EnableCustomEvent(enumCustomTrendEvent EventID, bool bEnable);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22049)]
		bool IsCustomEventEnabled(enumCustomTrendEvent EventID);

		/// <summary>
		/// Takes two curve numbers and returns a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22050)]
		bool ExchangeCurves(enumCurveNumber CurveNumber1, enumCurveNumber CurveNumber2);

		/// <summary>
		/// Takes and returns OLE_HANDLE values as ints. The returned value has the same handle type
		/// as NewCursor, so it can be passed to a later SetCursor call for the same CursorIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22051)]
		[return: ComAliasName("StdType.OLE_HANDLE")]
		int SetCursor(enumTrendCursor CursorIndex, [ComAliasName("StdType.OLE_HANDLE")] int NewCursor);

		/// <summary>
		/// Here the setter is declared before the getter, unlike the other pairs. Both carry DispId
		/// 21093, and because calls are dispatched by DispId, the declaration order makes no
		/// difference.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21093)]
		void set_CurveInterpolStyle(enumCurveNumber CurveNumber, enumCurveInterpolStyle p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21093)]
		enumCurveInterpolStyle get_CurveInterpolStyle(enumCurveNumber CurveNumber);
	}
}
