/*
 * Models the one-byte native result block. ServerImportResultPointer reads its Succeeded flag
 * through a raw pointer, and ImportResult carries that flag as a read-only value.
 */
using System.Runtime.InteropServices;

namespace InfoZoom.Server.Import
{
    // The native result block: one byte, as SetHandles allocates it.
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct ServerImportResult
    {
        public bool Succeeded;
    }

    internal unsafe class ServerImportResultPointer
    {
        private readonly ServerImportResult* p;

        public ServerImportResultPointer(ServerImportResult* p)
        {
            this.p = p;
        }

        public bool ImportResult
        {
            get
            {
                // Dereferences on every access, so a write to the block after construction shows
                // up on the next read.
                return p->Succeeded;
            }
        }
    }

    internal class ImportResult
    {
        public ImportResult(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; }
    }
}
