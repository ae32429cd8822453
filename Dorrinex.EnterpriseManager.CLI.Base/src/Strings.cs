/*
 * Converts between managed strings and native forms. StringConvertBase holds the hglobal and BSTR
 * handles and runs the same InternalCleanUp from both Dispose paths. StringConvert keeps the
 * managed text in m_String and exposes it through ToString, an implicit string conversion and
 * CharArray.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.CLI.Base;

[DebuggerStepThrough]
internal abstract partial class StringConvertBase : IDisposable
{
    protected nint m_vec_hglobal;

    protected nint m_vec_bstr;

    [DebuggerStepThrough]
    protected StringConvertBase()
    {
        InternalInit();
    }

    [DebuggerStepThrough]
    private void CleanUpOnDispose()
    {
        InternalCleanUp();
    }

    [DebuggerStepThrough]
    private void CleanUpOnFinalize()
    {
        InternalCleanUp();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches run the same cleanup, so disposing and finalizing behave alike.
        if (disposing)
        {
            InternalCleanUp();
        }
        else
        {
            InternalCleanUp();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

[DebuggerStepThrough]
internal partial class StringConvert : StringConvertBase
{
    protected string m_String;

    [DebuggerStepThrough]
    public override string ToString() => m_String;

    [DebuggerStepThrough]
    public static implicit operator string(StringConvert source) => source.m_String;

    public char[] CharArray
    {
        get
        {
            // ToCharArray builds a new array on each get, so edits to it never change m_String.
            var result = m_String.ToCharArray();
            GC.KeepAlive(this);
            return result;
        }
    }
}
