/*
 * Declares a late-bound COM interface that takes a file path to edit, plus an error-logging flag.
 */
namespace MELRILIX.Document.RichClient {
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0F75C1B8-98FB-4f23-B7DF-47156A50267C")]
    public interface IDirectEdit {
        void DoDirectEdit(string fullFilePath);

        bool LogErrors { get; set; }
    }
}
