#pragma warning disable 1591
namespace PMXMLX11
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The component's event calls land on this sink through the __XMLCheck interface.
    /// ClassInterfaceType.None gives the helper no class interface of its own, so COM sees only
    /// __XMLCheck. FHidden keeps it out of type library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __XMLCheck_SinkHelper : PMXMLX11.__XMLCheck
    {
        /// <summary>
        /// Public and set to 0 by the constructor, but never read by the helper itself, so whatever
        /// registers this sink has to store and read it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// There is one delegate per event, and each starts null. A null delegate makes the
        /// matching event a no-op, so one helper can serve any subset of handlers.
        /// </summary>
        public __XMLCheck_FinishEventHandler m_FinishDelegate;
        public __XMLCheck_JumpEventHandler m_JumpDelegate;
        public __XMLCheck_StartDataCheckEventHandler m_StartDataCheckDelegate;
        public __XMLCheck_ListHideEventHandler m_ListHideDelegate;
        public __XMLCheck_ListShowEventHandler m_ListShowDelegate;
        public __XMLCheck_RequiredHelpEventHandler m_RequiredHelpDelegate;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. The assignments match the
        /// defaults .NET already gives fields, so a new helper forwards nothing until a delegate is
        /// set.
        /// </summary>
        internal __XMLCheck_SinkHelper()
        {
            m_dwCookie = 0;
            m_FinishDelegate = null;
            m_JumpDelegate = null;
            m_StartDataCheckDelegate = null;
            m_ListHideDelegate = null;
            m_ListShowDelegate = null;
            m_RequiredHelpDelegate = null;
        }

        public void Finish()
        {
            // Without this check, an event with no handler would raise NullReferenceException on
            // the component's own call.
            if (null != m_FinishDelegate)
        	    m_FinishDelegate();
        }

        /// <summary>
        /// Passes all five BSTR arguments through unchanged and in the same order.
        /// </summary>
        public void Jump(string a, string b, string c, string d, string e)
        {
            if (null != m_JumpDelegate)
        	    m_JumpDelegate(a, b, c, d, e);
        }

        public void StartDataCheck()
        {
            if (null != m_StartDataCheckDelegate)
        	    m_StartDataCheckDelegate();
        }

        public void ListHide()
        {
            if (null != m_ListHideDelegate)
        	    m_ListHideDelegate();
        }

        public void ListShow()
        {
            if (null != m_ListShowDelegate)
        	    m_ListShowDelegate();
        }

        /// <summary>
        /// The integer from the component reaches the handler as it is.
        /// </summary>
        public void RequiredHelp(int a)
        {
            if (null != m_RequiredHelpDelegate)
        	    m_RequiredHelpDelegate(a);
        }
    }

    /// <summary>
    /// ComImport with this Guid makes the type stand for the component's class, so creating it
    /// creates the COM object. ComSourceInterfaces takes a list of interface names, each ended by a
    /// null character and the list by a second one, and here it names only __XMLCheck as the event
    /// source.
    /// </summary>
    [ComImport]
    [Guid("9E2F7827-FBF9-4E8D-903C-BB6FB03EF751")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("PMXMLX11.__XMLCheck\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class XMLCheckClass : _XMLCheck, XMLCheck, __XMLCheck_Event
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means there is no managed body, and the runtime
        /// marshals the call to the COM object. The VARIANT result (UnmanagedType.Struct) comes
        /// back as an object, and the omitted arguments are filled in at the call site with "" and
        /// 0.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ShowCheckSetting(
            [In] int EditType, 
            [In] int StandardType, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        /// <summary>
        /// Has no arguments and no result, so nothing on the .NET side shows its effect; what it
        /// changes can be seen only through the component.
        /// </summary>
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetDataCheck();

        /// <summary>
        /// Unlike Owner in ShowCheckSetting and Start, ModelessOwner is not optional, so every call
        /// must supply it, marshaled as IDispatch.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowCheckList(
            [MarshalAs(UnmanagedType.IDispatch), In] object ModelessOwner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void HideCheckList();

        /// <summary>
        /// FileName is required and is marshaled as a BSTR. Owner may be left out, and the Palam
        /// and Flags parameters default to "" and 0.
        /// </summary>
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start(
            [MarshalAs(UnmanagedType.BStr), In] string FileName, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        /// <summary>
        /// The component's events. Like the methods they have no body here: the runtime wires them
        /// to __XMLCheck_EventProvider through the ComEventInterface attribute of __XMLCheck_Event.
        /// </summary>
        public virtual extern event __XMLCheck_FinishEventHandler Finish;
        /// <summary>
        /// Each event uses the delegate of the same name, so handlers attached here match the
        /// parameters of the sink helper's methods.
        /// </summary>
        public virtual extern event __XMLCheck_JumpEventHandler Jump;
        public virtual extern event __XMLCheck_StartDataCheckEventHandler StartDataCheck;
        public virtual extern event __XMLCheck_ListHideEventHandler ListHide;
        public virtual extern event __XMLCheck_ListShowEventHandler ListShow;
        public virtual extern event __XMLCheck_RequiredHelpEventHandler RequiredHelp;
    }
    /// <summary>
    /// Repeats _XMLCheck's methods with the same DispIds and adds read-only properties. Its Guid
    /// differs from _XMLCheck's, so the two cannot be cast to each other by IID.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("A4AAC06C-5491-4EEA-BEB7-52086B182AD3")]
    [ComImport]
    public interface XMLCheck___v0
    {
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ShowCheckSetting(
            [In] int EditType, 
            [In] int StandardType, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        /// <summary>
        /// In COM interop, bool is marshaled as VARIANT_BOOL by default.
        /// </summary>
        [DispId(1745027075)]
        bool DataChecked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027075)] get; }

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetDataCheck();

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowCheckList(
            [MarshalAs(UnmanagedType.IDispatch), In] object ModelessOwner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HideCheckList();

        /// <summary>
        /// Comes back as an IDispatch reference, typed only as object, so callers must reach its
        /// members late-bound.
        /// </summary>
        [DispId(1745027074)]
        object ErrorLogs
        {
            [DispId(1745027074)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A plain integer getter with its own DispId, separate from ErrorLogs.
        /// </summary>
        [DispId(1745027073)]
        int ErrorLogsCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027073)] get; }

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start(
            [MarshalAs(UnmanagedType.BStr), In] string FileName, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        [DispId(1745027072)]
        bool ListVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027072)] get; }

        /// <summary>
        /// Like ErrorLogs, this is returned as an untyped IDispatch object.
        /// </summary>
        [DispId(1745027082)]
        object PicInfos
        {
            [DispId(1745027082)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    /// <summary>
    /// Its only member, StartWizard, is routed through _XMLExport.
    /// </summary>
    [Guid("FE66144D-369A-4430-8EBB-C4F153F2A2BB")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class XMLExportClass : _XMLExport, XMLExport
    {
        /// <summary>
        /// IDispatchConstant makes an omitted OwnerForm arrive as a null IDispatch, through a
        /// DispatchWrapper around null, rather than as a missing VARIANT.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartWizard([Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object OwnerForm);
    }
    /// <summary>
    /// Has the same shape as XMLExportClass. Both StartWizard methods share a DispId, which is
    /// allowed because DispIds are scoped per interface.
    /// </summary>
    [Guid("1C175BE3-0F1A-45CE-A168-E4E74FB21385")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class XMLImportClass : _XMLImport, XMLImport
    {
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartWizard([Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object OwnerForm);
    }

    /// <summary>
    /// The interfaces that users create. The CoClass attribute makes new XMLCheck() create an
    /// XMLCheckClass, and likewise for XMLExport and XMLImport. Each has its default interface's
    /// GUID.
    /// </summary>
    [ComImport]
    [Guid("FC599B9F-44EC-41FE-869B-57BE576F7BA4")]
    [CoClass(typeof(XMLCheckClass))]
    public interface XMLCheck : _XMLCheck, __XMLCheck_Event
    {
    }

    /// <summary>
    /// Shares its Guid with _XMLExport, so it names the same IID that the class implements.
    /// </summary>
    [ComImport]
    [Guid("8CDB2D92-6F10-4CB2-BCDB-CCA7AA102CC9")]
    [CoClass(typeof(XMLExportClass))]
    public interface XMLExport : _XMLExport
    {
    }

    /// <summary>
    /// Shares its Guid with _XMLImport, as XMLExport does with _XMLExport.
    /// </summary>
    [ComImport]
    [Guid("D16B8016-BA00-4E2D-BD5C-3FE1F6C03DE5")]
    [CoClass(typeof(XMLImportClass))]
    public interface XMLImport : _XMLImport
    {
    }

    /// <summary>
    /// The component's outgoing event interface. It is dispatch only, and the component calls its
    /// methods on every sink that is advised on the connection point.
    /// </summary>
    [ComImport]
    [Guid("29B9AAE4-234A-4FC4-B43B-D00DD60EA642")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible)]
    public interface __XMLCheck
    {
        /// <summary>
        /// The component invokes sink methods by these DispIds, 1 to 6, through IDispatch, so
        /// changing a number breaks delivery of that event.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Finish();

        /// <summary>
        /// All five arguments are BSTRs, and they reach the handler as .NET strings.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Jump(
            [MarshalAs(UnmanagedType.BStr), In] string a, 
            [MarshalAs(UnmanagedType.BStr), In] string b, 
            [MarshalAs(UnmanagedType.BStr), In] string c, 
            [MarshalAs(UnmanagedType.BStr), In] string d, 
            [MarshalAs(UnmanagedType.BStr), In] string e);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartDataCheck();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListHide();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ListShow();

        /// <summary>
        /// The single integer is passed by value.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RequiredHelp([In] int a);
    }

    /// <summary>
    /// The .NET side of __XMLCheck: one event for each of its methods. ComEventInterface names
    /// the provider that a runtime creates with the COM object to subscribe to them.
    /// </summary>
    [ComEventInterface(typeof(__XMLCheck), typeof(__XMLCheck_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface __XMLCheck_Event
    {
        /// <summary>
        /// Each event maps to the __XMLCheck method of the same name, as listed in the
        /// ComEventInterface attribute.
        /// </summary>
        event __XMLCheck_FinishEventHandler Finish;
        event __XMLCheck_JumpEventHandler Jump;
        event __XMLCheck_StartDataCheckEventHandler StartDataCheck;
        event __XMLCheck_ListHideEventHandler ListHide;
        event __XMLCheck_ListShowEventHandler ListShow;
        event __XMLCheck_RequiredHelpEventHandler RequiredHelp;
    }

    /// <summary>
    /// One delegate for each event of __XMLCheck, with the parameters of its method.
    /// </summary>
    [ComVisible(false)]
    public delegate void __XMLCheck_FinishEventHandler();

    [ComVisible(false)]
    public delegate void __XMLCheck_JumpEventHandler(string a, string b, string c, string d, string e);

    [ComVisible(false)]
    public delegate void __XMLCheck_StartDataCheckEventHandler();

    [ComVisible(false)]
    public delegate void __XMLCheck_ListHideEventHandler();

    [ComVisible(false)]
    public delegate void __XMLCheck_ListShowEventHandler();

    [ComVisible(false)]
    public delegate void __XMLCheck_RequiredHelpEventHandler(int a);

    /// <summary>
    /// FDual means the interface can be called through both its vtable and IDispatch. Its Guid
    /// equals XMLCheck's, so the creatable interface and this default interface name one IID.
    /// Unlike XMLCheck___v0, it declares no properties.
    /// </summary>
    [Guid("FC599B9F-44EC-41FE-869B-57BE576F7BA4")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _XMLCheck
    {
        /// <summary>
        /// Its DispIds match XMLCheckClass and XMLCheck___v0, so the three declarations reach the
        /// same member of the component.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ShowCheckSetting(
            [In] int EditType, 
            [In] int StandardType, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetDataCheck();

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowCheckList(
            [MarshalAs(UnmanagedType.IDispatch), In] object ModelessOwner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HideCheckList();

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start(
            [MarshalAs(UnmanagedType.BStr), In] string FileName, 
            [Optional, In, MarshalAs(UnmanagedType.IDispatch)] object Owner, 
            [MarshalAs(UnmanagedType.BStr), In] string Palam1 = "", 
            [MarshalAs(UnmanagedType.BStr), In] string Palam2 = "", 
            [In] int Flags1 = 0, 
            [In] int Flags2 = 0);
    }

    /// <summary>
    /// Holds only StartWizard, and XMLExport inherits it without adding anything.
    /// </summary>
    [Guid("8CDB2D92-6F10-4CB2-BCDB-CCA7AA102CC9")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _XMLExport
    {
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartWizard([Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object OwnerForm);
    }

    /// <summary>
    /// Mirrors _XMLExport with its own Guid, and XMLImport inherits it unchanged.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("D16B8016-BA00-4E2D-BD5C-3FE1F6C03DE5")]
    [ComImport]
    public interface _XMLImport
    {
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartWizard([Optional, In, MarshalAs(UnmanagedType.IDispatch), IDispatchConstant] object OwnerForm);
    }
}
#pragma warning restore 1591
