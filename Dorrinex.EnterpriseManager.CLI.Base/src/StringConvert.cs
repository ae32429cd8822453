using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.CLI.Base;

internal abstract partial class StringConvertBase
{
    ~StringConvertBase()
    {
        Dispose(false);
    }

    // No native buffer exists until one is asked for.
    private void InternalInit()
    {
        m_vec_hglobal = 0;
    }

    private void InternalCleanUp()
    {
        if (m_vec_hglobal != 0)
        {
            Marshal.FreeHGlobal(m_vec_hglobal);
            m_vec_hglobal = 0;
        }
    }
}

internal unsafe partial class StringConvert
{
    public StringConvert(string text)
    {
        m_String = text;
    }

    /// <summary>
    /// Copies a zero-terminated UTF-16 string; null gives null.
    /// </summary>
    public StringConvert(char* text)
    {
        m_String = (text == null) ? null : new string(text);
    }

    /// <summary>
    /// The string as zero-terminated UTF-16 in native memory (null for a null string). It stays
    /// valid until this instance is disposed.
    /// </summary>
    public char* NativeCharPtr
    {
        get
        {
            if (m_vec_hglobal == 0)
            {
                m_vec_hglobal = Marshal.StringToHGlobalUni(m_String);
            }
            return (char*)m_vec_hglobal;
        }
    }
}
