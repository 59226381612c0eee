/*
 * Gets the shared receiver, sets three handles, prints whether import succeeded, then disposes it.
 */
#:project ../src/ServerImport.csproj

var receiver = ServerImportEventReceiver.Instance;
receiver.SetHandles(1, 2, 3);
Console.WriteLine($"Import succeeded: {receiver.ReportResult().Succeeded}");
receiver.Dispose();
