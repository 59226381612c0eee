/*
 * Tests the shared receiver. One test writes the private result block's flag through reflection
 * and checks that ReportResult sees the change. The other disposes twice and expects ReportResult
 * to throw.
 */
using System;
using System.Reflection;
using InfoZoom.Server.Import;
using Xunit;

public class ServerImportEventReceiverTests
{
    [Fact]
    public unsafe void ReportResultReadsTheBlock()
    {
        var receiver = ServerImportEventReceiver.Instance;
        receiver.SetHandles(1, 2, 3);
        Assert.False(receiver.ReportResult().Succeeded);
        // Reflection returns the pointer field boxed, and Pointer.Unbox recovers its address so
        // the test can write the block directly.
        var field = typeof(ServerImportEventReceiver).GetField("pServerImportResult", BindingFlags.NonPublic | BindingFlags.Instance);
        ((ServerImportResult*)Pointer.Unbox(field.GetValue(receiver)))->Succeeded = true;
        Assert.True(receiver.ReportResult().Succeeded);
    }

    [Fact]
    public void DisposeTwiceFreesTheBlockOnce()
    {
        var receiver = ServerImportEventReceiver.Instance;
        receiver.SetHandles(1, 2, 3);
        receiver.Dispose();
        receiver.Dispose();
        Assert.Throws<NullReferenceException>(() => receiver.ReportResult());
    }
}
