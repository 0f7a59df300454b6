namespace TrView20Lib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Trend Control
    ///</summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TrView20Lib._DTrendEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.GuidAttribute("DF4FCD91-755D-11D2-ADDC-00E029122308")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class TrendClass : _DTrend, Trend, _DTrendEvents_Event {
        
        /// <summary>
        ///Refresh
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-550)]
        public virtual extern void Refresh();
        
        /// <summary>
        ///YScForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21002)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern uint get_YScForeColor(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21002)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScForeColor(enumYScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")] uint p1);
        
        /// <summary>
        ///YScRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21003)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScRangeMin(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21003)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScRangeMin(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21004)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScRangeMax(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21004)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScRangeMax(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScRangeRes Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21005)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScRangeRes(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScRangeRes Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21005)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScRangeRes(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScActualRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21006)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScActualRangeMin(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScActualRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21006)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScActualRangeMin(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScActualRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21007)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScActualRangeMax(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScActualRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21007)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScActualRangeMax(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScDataRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21008)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScDataRangeMin(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDataRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21008)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDataRangeMin(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScDataRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21009)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScDataRangeMax(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDataRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21009)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDataRangeMax(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScDataRangeEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21010)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScDataRangeEnabled(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDataRangeEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21010)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDataRangeEnabled(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScDefaultGroup Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21011)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumScaleGroupNumber get_YScDefaultGroup(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDefaultGroup Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21011)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDefaultGroup(enumYScaleNumber ScaleNumber, enumScaleGroupNumber p1);
        
        /// <summary>
        ///YScDefaultColumn Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21012)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumScaleColumnNumber get_YScDefaultColumn(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDefaultColumn Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21012)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDefaultColumn(enumYScaleNumber ScaleNumber, enumScaleColumnNumber p1);
        
        /// <summary>
        ///YScEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21013)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScEnabled(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21013)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScEnabled(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21014)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScVisible(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21014)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScVisible(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21015)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScLogarithmic(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21015)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScLogarithmic(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScMoveOnly Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21016)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScMoveOnly(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScMoveOnly Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21016)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScMoveOnly(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScInteractive Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21017)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScInteractive(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScInteractive Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21017)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScInteractive(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScXBaseEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21018)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScXBaseEnabled(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScXBaseEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21018)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScXBaseEnabled(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21019)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScUserDialogEnabled(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21019)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScUserDialogEnabled(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScDlgForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21020)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScDlgForeColor(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDlgForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21020)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDlgForeColor(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///YScDlgLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21021)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScDlgLogarithmic(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScDlgLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21021)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScDlgLogarithmic(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///CurveText Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21022)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern string get_CurveText(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveText Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21022)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveText(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string p1);
        
        /// <summary>
        ///CurveColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21023)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern uint get_CurveColor(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21023)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveColor(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")] uint p1);
        
        /// <summary>
        ///CurveAuxLine1 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21024)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_CurveAuxLine1(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveAuxLine1 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21024)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveAuxLine1(enumCurveNumber CurveNumber, double p1);
        
        /// <summary>
        ///CurveAuxLine2 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21025)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_CurveAuxLine2(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveAuxLine2 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21025)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveAuxLine2(enumCurveNumber CurveNumber, double p1);
        
        /// <summary>
        ///CurveSymbolFactor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21026)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_CurveSymbolFactor(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveSymbolFactor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21026)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveSymbolFactor(enumCurveNumber CurveNumber, double p1);
        
        /// <summary>
        ///CurveMaxDataSets Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21027)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_CurveMaxDataSets(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveMaxDataSets Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21027)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveMaxDataSets(enumCurveNumber CurveNumber, int p1);
        
        /// <summary>
        ///CurveXValue Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21028)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_CurveXValue(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveXValue Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21028)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveXValue(enumCurveNumber CurveNumber, double p1);
        
        /// <summary>
        ///CurveYValue Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21029)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_CurveYValue(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveYValue Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21029)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveYValue(enumCurveNumber CurveNumber, double p1);
        
        /// <summary>
        ///CurveError Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21030)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_CurveError(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveError Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21030)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveError(enumCurveNumber CurveNumber, int p1);
        
        /// <summary>
        ///CurveVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21031)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveVisible(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21031)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveVisible(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveAuxLinesVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21032)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveAuxLinesVisible(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveAuxLinesVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21032)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveAuxLinesVisible(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveRelatedYScale Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21033)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumYScaleNumber get_CurveRelatedYScale(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveRelatedYScale Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21033)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveRelatedYScale(enumCurveNumber CurveNumber, enumYScaleNumber p1);
        
        /// <summary>
        ///CurveLineWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21034)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern short get_CurveLineWidth(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveLineWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21034)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveLineWidth(enumCurveNumber CurveNumber, short p1);
        
        /// <summary>
        ///CurveSymbol Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21035)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumSymbolNumber get_CurveSymbol(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveSymbol Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21035)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveSymbol(enumCurveNumber CurveNumber, enumSymbolNumber p1);
        
        /// <summary>
        ///CurveDispRangeComp Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21036)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDispRangeComp(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDispRangeComp Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21036)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDispRangeComp(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDispAverageComp Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21037)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDispAverageComp(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDispAverageComp Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21037)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDispAverageComp(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveRangeFillStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21038)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumCurveRangeFillStyle get_CurveRangeFillStyle(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveRangeFillStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21038)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveRangeFillStyle(enumCurveNumber CurveNumber, enumCurveRangeFillStyle p1);
        
        /// <summary>
        ///CurveUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21039)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveUserDialogEnabled(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21039)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveUserDialogEnabled(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21040)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgVisible(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21040)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgVisible(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgAuxLine1 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21041)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgAuxLine1(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgAuxLine1 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21041)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgAuxLine1(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgAuxLine2 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21042)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgAuxLine2(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgAuxLine2 Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21042)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgAuxLine2(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgAuxLinesVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21043)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgAuxLinesVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21043)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgSymbol Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21044)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgSymbol(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgSymbol Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21044)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgSymbol(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveDlgColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21045)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveDlgColor(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveDlgColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21045)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveDlgColor(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///YScGetPosition Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22000)]
        public virtual extern bool YScGetPosition(enumYScaleNumber ScaleNumber, ref short pGroup, ref short pColumn, ref short pRow, ref short pSize);
        
        /// <summary>
        ///YScSetPosition Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22001)]
        public virtual extern bool YScSetPosition(enumYScaleNumber ScaleNumber, enumScaleGroupNumber Group, enumScaleColumnNumber Column, enumScaleRowNumber Row, short Size, bool CheckScalePositions);
        
        /// <summary>
        ///AddXData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22002)]
        public virtual extern int AddXData(enumCurveNumber CurveNumber, ref double pXValues, int DataCount);
        
        /// <summary>
        ///AddYData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22003)]
        public virtual extern int AddYData(enumCurveNumber CurveNumber, ref double pYValues, ref int pErrors, bool bAddErrors, int DataCount);
        
        /// <summary>
        ///DeleteData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22004)]
        public virtual extern void DeleteData(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///GetDataXCount Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22005)]
        public virtual extern int GetDataXCount(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///GetDataYCount Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22006)]
        public virtual extern int GetDataYCount(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///FindFirstXValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22007)]
        public virtual extern int FindFirstXValue(enumCurveNumber CurveNumber, double XValue, double Tolerance);
        
        /// <summary>
        ///FindNextXValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22008)]
        public virtual extern int FindNextXValue(enumCurveNumber CurveNumber, int Start, double XValue, double Tolerance);
        
        /// <summary>
        ///FindFirstYValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22009)]
        public virtual extern int FindFirstYValue(enumCurveNumber CurveNumber, double YValue, double Tolerance);
        
        /// <summary>
        ///FindNextYValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22010)]
        public virtual extern int FindNextYValue(enumCurveNumber CurveNumber, int Start, double YValue, double Tolerance);
        
        /// <summary>
        ///GetXData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22011)]
        public virtual extern int GetXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);
        
        /// <summary>
        ///GetYData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22012)]
        public virtual extern int GetYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, bool bGetErrors, int DataCount);
        
        /// <summary>
        ///ReplaceXData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22013)]
        public virtual extern int ReplaceXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);
        
        /// <summary>
        ///ReplaceYData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22014)]
        public virtual extern int ReplaceYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, bool bAddErrors, int DataCount);
        
        /// <summary>
        ///GetDataRange Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22015)]
        public virtual extern bool GetDataRange(enumCurveNumber CurveNumber, ref double pXMin, ref double pXMax, ref double pYMin, ref double pYMax);
        
        /// <summary>
        ///LoadXData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22016)]
        public virtual extern int LoadXData(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int FileHandle);
        
        /// <summary>
        ///LoadYData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22017)]
        public virtual extern int LoadYData(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int FileHandle);
        
        /// <summary>
        ///SaveXData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22018)]
        public virtual extern int SaveXData(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int FileHandle);
        
        /// <summary>
        ///SaveYData Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22019)]
        public virtual extern int SaveYData(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int FileHandle);
        
        /// <summary>
        ///CreateTestdata Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22020)]
        public virtual extern void CreateTestdata(int TestdataSize);
        
        /// <summary>
        ///DefineCurveSymbol Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22021)]
        public virtual extern void DefineCurveSymbol(enumCurveNumber CurveNumber, ref int pXPoints, ref int pYPoints, ref int pNrPoints, int nrLines);
        
        /// <summary>
        ///MakeTimeValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22024)]
        public virtual extern double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);
        
        /// <summary>
        ///SplitTimeValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22025)]
        public virtual extern bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);
        
        /// <summary>
        ///GetRulerPos Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22027)]
        public virtual extern bool GetRulerPos(ref enumRulerStyle RulerStyle, ref int pX, ref int pY);
        
        /// <summary>
        ///SetRulerPos Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22028)]
        public virtual extern bool SetRulerPos(enumRulerStyle RulerStyle, int X, int Y);
        
        /// <summary>
        ///GetTrendWindow Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22029)]
        public virtual extern void GetTrendWindow(ref int Left, ref int Top, ref int Width, ref int Height);
        
        /// <summary>
        ///SaveTrend Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22030)]
        public virtual extern short SaveTrend();
        
        /// <summary>
        ///RestoreTrend Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22031)]
        public virtual extern bool RestoreTrend(short SaveTrendID, bool DeleteStack);
        
        /// <summary>
        ///PrintTrend Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22032)]
        public virtual extern void PrintTrend([System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height, enumAngleValue Rotate, enumLegendStyle Legend);
        
        /// <summary>
        ///CallUserDialog Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22033)]
        public virtual extern void CallUserDialog();
        
        /// <summary>
        ///SetLicense Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22034)]
        public virtual extern void SetLicense([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string License);
        
        /// <summary>
        ///AboutBox Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        ///CurveLineStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21046)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumLineStyle get_CurveLineStyle(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveLineStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21046)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveLineStyle(enumCurveNumber CurveNumber, enumLineStyle p1);
        
        /// <summary>
        ///YScAuxLinesStart Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21047)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScAuxLinesStart(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesStart Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21047)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesStart(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScAuxLinesStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21048)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_YScAuxLinesStep(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21048)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesStep(enumYScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///YScAuxLinesNumber Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21049)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_YScAuxLinesNumber(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesNumber Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21049)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesNumber(enumYScaleNumber ScaleNumber, int p1);
        
        /// <summary>
        ///YScAuxLinesWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21050)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern short get_YScAuxLinesWidth(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21050)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesWidth(enumYScaleNumber ScaleNumber, short p1);
        
        /// <summary>
        ///YScAuxLinesStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21051)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumLineStyle get_YScAuxLinesStyle(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21051)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesStyle(enumYScaleNumber ScaleNumber, enumLineStyle p1);
        
        /// <summary>
        ///YScAuxLinesColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21052)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern uint get_YScAuxLinesColor(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScAuxLinesColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21052)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScAuxLinesColor(enumYScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")] uint p1);
        
        /// <summary>
        ///YScScaleType Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21053)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumDataScaleType get_YScScaleType(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScScaleType Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21053)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScScaleType(enumYScaleNumber ScaleNumber, enumDataScaleType p1);
        
        /// <summary>
        ///YScModulo360Degrees Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21054)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScModulo360Degrees(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///YScModulo360Degrees Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21054)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScModulo360Degrees(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///OLETimeToTVTime Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22054)]
        public virtual extern double OLETimeToTVTime(double OLETime);
        
        /// <summary>
        ///TVTimeToOLETime Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22055)]
        public virtual extern double TVTimeToOLETime(double TVTime);
        
        /// <summary>
        ///AddXDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22036)]
        public virtual extern int AddXDataSA(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);
        
        /// <summary>
        ///AddYDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22037)]
        public virtual extern int AddYDataSA(enumCurveNumber CurveNumber, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object YValues, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Errors, bool bAddErrors, int DataCount);
        
        /// <summary>
        ///GetXDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22038)]
        public virtual extern int GetXDataSA(enumCurveNumber CurveNumber, int Start, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] ref object pXValues, int DataCount);
        
        /// <summary>
        ///GetYDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22039)]
        public virtual extern int GetYDataSA(enumCurveNumber CurveNumber, int Start, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] ref object pYValues, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] ref object pErrors, bool bGetErrors, int DataCount);
        
        /// <summary>
        ///ReplaceXDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22040)]
        public virtual extern int ReplaceXDataSA(enumCurveNumber CurveNumber, int Start, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);
        
        /// <summary>
        ///ReplaceYDataSA Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22041)]
        public virtual extern int ReplaceYDataSA(enumCurveNumber CurveNumber, int Start, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object YValues, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Errors, bool bAddErrors, int DataCount);
        
        /// <summary>
        ///CurveSymbolStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21055)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_CurveSymbolStep(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveSymbolStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21055)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveSymbolStep(enumCurveNumber CurveNumber, int p1);
        
        /// <summary>
        ///XScAuxLinesStart Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21056)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScAuxLinesStart(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesStart Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21056)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesStart(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScAuxLinesStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21057)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScAuxLinesStep(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesStep Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21057)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesStep(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScAuxLinesNumber Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21058)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_XScAuxLinesNumber(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesNumber Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21058)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesNumber(enumXScaleNumber ScaleNumber, int p1);
        
        /// <summary>
        ///XScAuxLinesWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21059)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern short get_XScAuxLinesWidth(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesWidth Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21059)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesWidth(enumXScaleNumber ScaleNumber, short p1);
        
        /// <summary>
        ///XScAuxLinesStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21060)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumLineStyle get_XScAuxLinesStyle(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21060)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesStyle(enumXScaleNumber ScaleNumber, enumLineStyle p1);
        
        /// <summary>
        ///XScAuxLinesColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21061)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern uint get_XScAuxLinesColor(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAuxLinesColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21061)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAuxLinesColor(enumXScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")] uint p1);
        
        /// <summary>
        ///YScCalculatePoint Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22042)]
        public virtual extern bool YScCalculatePoint(enumYScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);
        
        /// <summary>
        ///YScCalculateValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22043)]
        public virtual extern bool YScCalculateValue(enumYScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);
        
        /// <summary>
        ///YScFormatDataString Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22044)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string YScFormatDataString(enumYScaleNumber ScaleNumber, double Value);
        
        /// <summary>
        ///XScCalculatePoint Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22045)]
        public virtual extern bool XScCalculatePoint(enumXScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);
        
        /// <summary>
        ///XScCalculateValue Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22046)]
        public virtual extern bool XScCalculateValue(enumXScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);
        
        /// <summary>
        ///XScFormatDataString Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22047)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string XScFormatDataString(enumXScaleNumber ScaleNumber, double Value);
        
        /// <summary>
        ///XScText Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21062)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern string get_XScText(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScText Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21062)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScText(enumXScaleNumber ScaleNumber, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string p1);
        
        /// <summary>
        ///XScForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21063)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern uint get_XScForeColor(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21063)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScForeColor(enumXScaleNumber ScaleNumber, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_COLOR")] uint p1);
        
        /// <summary>
        ///XScRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21064)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScRangeMin(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21064)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScRangeMin(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21065)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScRangeMax(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21065)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScRangeMax(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScRangeRes Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21066)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScRangeRes(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScRangeRes Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21066)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScRangeRes(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScActualRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21067)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScActualRangeMin(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScActualRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21067)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScActualRangeMin(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScActualRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21068)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScActualRangeMax(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScActualRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21068)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScActualRangeMax(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScDataRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21069)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScDataRangeMin(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDataRangeMin Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21069)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDataRangeMin(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScDataRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21070)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern double get_XScDataRangeMax(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDataRangeMax Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21070)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDataRangeMax(enumXScaleNumber ScaleNumber, double p1);
        
        /// <summary>
        ///XScDataRangeEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21071)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScDataRangeEnabled(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDataRangeEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21071)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDataRangeEnabled(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScInteractive Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21072)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScInteractive(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScInteractive Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21072)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScInteractive(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21073)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScLogarithmic(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21073)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScLogarithmic(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScAbsoluteTime Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21074)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScAbsoluteTime(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAbsoluteTime Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21074)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAbsoluteTime(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScMoveOnly Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21075)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScMoveOnly(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScMoveOnly Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21075)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScMoveOnly(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21076)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScUserDialogEnabled(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScUserDialogEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21076)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScUserDialogEnabled(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScDlgForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21077)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScDlgForeColor(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDlgForeColor Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21077)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDlgForeColor(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScDlgLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21078)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScDlgLogarithmic(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDlgLogarithmic Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21078)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDlgLogarithmic(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScDlgAbsoluteTime Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21079)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDlgAbsoluteTime Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21079)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScScaleType Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21080)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumScaleType get_XScScaleType(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScScaleType Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21080)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScScaleType(enumXScaleNumber ScaleNumber, enumScaleType p1);
        
        /// <summary>
        ///XScModulo360Degrees Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21081)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScModulo360Degrees(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScModulo360Degrees Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21081)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScModulo360Degrees(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21082)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScEnabled(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21082)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScEnabled(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21083)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScVisible(enumYScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScVisible Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21083)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScVisible(enumYScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///CurveEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21084)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_CurveEnabled(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveEnabled Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21084)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveEnabled(enumCurveNumber CurveNumber, bool p1);
        
        /// <summary>
        ///CurveRelatedXScale Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21085)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumXScaleNumber get_CurveRelatedXScale(enumCurveNumber CurveNumber);
        
        /// <summary>
        ///CurveRelatedXScale Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21085)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveRelatedXScale(enumCurveNumber CurveNumber, enumXScaleNumber p1);
        
        /// <summary>
        ///XScGroup Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21086)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumScaleGroupNumber get_XScGroup(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScGroup Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21086)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScGroup(enumXScaleNumber ScaleNumber, enumScaleGroupNumber p1);
        
        /// <summary>
        ///XScColumn Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21087)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumScaleColumnNumber get_XScColumn(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScColumn Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21087)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScColumn(enumXScaleNumber ScaleNumber, enumScaleColumnNumber p1);
        
        /// <summary>
        ///XScFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21088)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScFollowMode(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21088)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScFollowMode(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScAutoFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21089)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScAutoFollowMode(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScAutoFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21089)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScAutoFollowMode(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScDlgFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21090)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScDlgFollowMode(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        ///XScDlgFollowMode Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21090)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScDlgFollowMode(enumXScaleNumber ScaleNumber, bool p1);
        
        /// <summary>
        ///XScMirrored Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21091)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_XScMirrored(int ScaleNumber);
        
        /// <summary>
        ///XScMirrored Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21091)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_XScMirrored(int ScaleNumber, bool p1);
        
        /// <summary>
        ///YScMirrored Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21092)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_YScMirrored(int ScaleNumber);
        
        /// <summary>
        ///YScMirrored Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21092)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_YScMirrored(int ScaleNumber, bool p1);
        
        /// <summary>
        ///EnableCustomEvent Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22048)]
        public virtual extern bool EnableCustomEvent(enumCustomTrendEvent EventID, bool bEnable);
        
        /// <summary>
        ///IsCustomEventEnabled Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22049)]
        public virtual extern bool IsCustomEventEnabled(enumCustomTrendEvent EventID);
        
        /// <summary>
        ///ExchangeCurves Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22050)]
        public virtual extern bool ExchangeCurves(enumCurveNumber CurveNumber1, enumCurveNumber CurveNumber2);
        
        /// <summary>
        ///SetCursor Method
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22051)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")]
        public virtual extern int SetCursor(enumTrendCursor CursorIndex, [System.Runtime.InteropServices.ComAliasNameAttribute("StdType.OLE_HANDLE")] int NewCursor);
        
        /// <summary>
        ///CurveInterpolStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21093)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_CurveInterpolStyle(enumCurveNumber CurveNumber, enumCurveInterpolStyle p1);
        
        /// <summary>
        ///CurveInterpolStyle Property
        ///</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21093)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern enumCurveInterpolStyle get_CurveInterpolStyle(enumCurveNumber CurveNumber);
    }
}
