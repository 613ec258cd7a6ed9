using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;

namespace torvaLor.EventReceiver1
{
    /// <summary>
    /// List Item Events
    /// </summary>
    public class EventReceiver1 : SPItemEventReceiver
    {
        /// <summary>
        /// An item is being added.
        /// </summary>
        public override void ItemAdding(SPItemEventProperties properties)
        {
            base.ItemAdding(properties);

            // Matching takes the extension with its dot and ignores case, so "report.PDF" is
            // let through. Items with no vti_filesize, such as folders, are never cancelled.
            if (!(properties.AfterUrl.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) || properties.AfterUrl.EndsWith(".doc", StringComparison.OrdinalIgnoreCase) ||
                properties.AfterUrl.EndsWith(".docx", StringComparison.OrdinalIgnoreCase) || properties.AfterUrl.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ||
                properties.AfterUrl.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) || properties.AfterUrl.EndsWith(".ppt", StringComparison.OrdinalIgnoreCase) ||
                properties.AfterUrl.EndsWith(".pptx", StringComparison.OrdinalIgnoreCase) || properties.AfterUrl.EndsWith(".vdx", StringComparison.OrdinalIgnoreCase) ||
                properties.AfterUrl.EndsWith(".vsd", StringComparison.OrdinalIgnoreCase) || properties.AfterUrl.EndsWith(".vsdx", StringComparison.OrdinalIgnoreCase)) &&
                properties.AfterProperties["vti_filesize"] != null)
            {
                properties.ErrorMessage = "You are only allowed to upload files with one of the following extensions: pdf,doc,docx,xls,xlsx,ppt,pptx,vdx,vsd and vsdx.";
                // CancelWithError stops the upload and shows the ErrorMessage set above to the
                // user, so that message must be set before this.
                properties.Status = SPEventReceiverStatus.CancelWithError;
                properties.Cancel = true;
            }

        }
    }
}
