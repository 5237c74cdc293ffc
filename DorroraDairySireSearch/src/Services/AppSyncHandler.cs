/*
 * Resolves version conflicts in Azure Mobile Apps offline sync. When a table operation fails its
 * precondition, ExecuteTableOperationAsync copies the server's version onto the local item and
 * runs the operation again, repeating until it succeeds. After a push, OnPushCompleteAsync
 * replaces the local item with the server copy for conflict and precondition-failed errors, logs
 * any other non-OK status, and then lets the base handler finish.
 */
using System;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public class AppSyncHandler : MobileServiceSyncHandler
    {
        // This method is called automatically when the app has changes to an item. 
        // The code below refreshes the latest version from the server and
        // forces the local operation to complete and the table to update.
        public override async Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation)
        {
            JObject result = null;
            MobileServicePreconditionFailedException lastException = null;
            do
            {
                try
                {
                    // Cleared at the start of every attempt so that a successful call ends the
                    // loop.
                    lastException = null;
                    result = await operation.ExecuteAsync();
                }
                // Catch the exception.
                catch (MobileServicePreconditionFailedException ex)
                {
                    lastException = ex;
                }
                catch (MobileServiceConflictException)
                {
                    // A conflict is not retried here; it is rethrown unchanged to the caller.
                    throw;
                }
                // With the server's version, the next attempt's precondition matches the current
                // server row while still carrying the local field values.
                if (lastException != null)
                {
                    // Update the operation with the item from the server.
                    operation.Item[MobileServiceSystemColumns.Version] =
                        lastException.Value[MobileServiceSystemColumns.Version];
                }
            }
            while (lastException != null);

            // Return the result of the operation.
            return result;
        }

        public override async Task OnPushCompleteAsync(MobileServicePushCompletionResult result)
        {
            foreach (var error in result.Errors)
            {
                if (error.Status == System.Net.HttpStatusCode.Conflict)
                {
                    await Logger.Log("SYNC CONFLICT - ERROR STATUS: " + error.Status.ToString() + " RAW ERROR: " + error.RawResult);
                    // Cancels the pending local operation and replaces the local item with the
                    // server's version, so the server copy wins; Handled records that this error
                    // was resolved.
                    await error.CancelAndUpdateItemAsync(error.Result);
                    error.Handled = true;
                }
                else if (error.Status == System.Net.HttpStatusCode.PreconditionFailed)
                {
                    await Logger.Log("SYNC CONFLICT - ERROR STATUS: " + error.Status.ToString() + " RAW ERROR: " + error.RawResult);
                    await error.CancelAndUpdateItemAsync(error.Result);
                    error.Handled = true;
                }
                else
                {
                    // Other statuses are only logged and left unhandled, and OK results are
                    // skipped.
                    if (error.Status != System.Net.HttpStatusCode.OK)
                    {
                        await Logger.Log("SYNC ISSUE - ERROR STATUS: " + error.Status.ToString() + " RAW ERROR: " + error.RawResult);
                    }
                }
            }
            await base.OnPushCompleteAsync(result);
        }
    }
}
