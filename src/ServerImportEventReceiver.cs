/*
 * Keeps one shared receiver that stores three integer handles, owns a natively allocated result
 * block and wraps it in an ImportResult on request. SetHandles allocates the block, so it must run
 * before ReportResult reads it. Dispose and the finalizer both release the block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using InfoZoom.Server.Import;

internal class ServerImportEventReceiver : IDisposable
{
    private int wndHandle;

    private int evntHandle;

    private int errHandle;

    /// <summary>
    /// Null until SetHandles allocates it, and null again after FreeServerImportResult.
    /// </summary>
    private unsafe ServerImportResult* pServerImportResult;

    public static ServerImportEventReceiver Instance
    {
        get
        {
            return instance;
        }
    }

    private void Release()
    {
        FreeServerImportResult();
    }

    private unsafe void FreeServerImportResult()
    {
        if (pServerImportResult != null)
        {
            NativeMemory.Free(pServerImportResult);
            // Clearing the pointer makes a later call from Dispose or the finalizer skip the free
            // instead of freeing twice.
            pServerImportResult = null;
        }
        GC.KeepAlive(this);
    }

    public unsafe void SetHandles(int eventHandle, int errorEventHandle, int windowHandle)
    {
        evntHandle = eventHandle;
        wndHandle = windowHandle;
        errHandle = errorEventHandle;
        pServerImportResult = (ServerImportResult*)NativeMemory.AllocZeroed(1);
        GC.KeepAlive(this);
    }

    public unsafe ImportResult ReportResult()
    {
        return new ImportResult(new ServerImportResultPointer(pServerImportResult).ImportResult);
    }

    public ServerImportEventReceiver()
    {
    }

    ~ServerImportEventReceiver()
    {
        Dispose(false);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both paths free only the native block, as the other fields are plain integers with
        // nothing to release.
        if (disposing)
        {
            FreeServerImportResult();
        }
        else
        {
            FreeServerImportResult();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // The native block is already freed, so the finalizer need not run.
        GC.SuppressFinalize(this);
    }

    private static ServerImportEventReceiver instance = new ServerImportEventReceiver();
}
