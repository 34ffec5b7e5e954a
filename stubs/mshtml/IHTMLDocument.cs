// Sustituto (stand-in) de la interfaz COM base mshtml.IHTMLDocument, que no existe fuera de Windows;
// IHTMLDocument2 (welviza.ui.controls) la extiende y nada llama a sus miembros.
namespace mshtml
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("626FC520-A41E-11CF-A731-00A0C9082637"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument
    {
    }
}
