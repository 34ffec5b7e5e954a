/*
 * Declares a COM interop view of the MSHTML document that lets managed code switch design mode,
 * write, close or clear content, and query command values through fixed dispatch IDs.
 */
namespace mshtml
{
	using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier marks this as an equivalent type, matched to other definitions by its GUID
    /// rather than by assembly identity.
    /// </summary>
    [ComImport, GuidAttribute("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifierAttribute()]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        string designMode { [DispId(1014)] [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(1014)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }

        [DispId(1054)]
        void write([In] params object[] psarray);

        [DispId(1057)]
        void close();

        [DispId(1058)]
        void clear();

        [DispId(1064)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object queryCommandValue([In, MarshalAs(UnmanagedType.BStr)] string cmdID);
    }
}
