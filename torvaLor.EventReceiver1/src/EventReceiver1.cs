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
            string url = properties.AfterUrl.ToLowerInvariant();
            if (!(url.EndsWith(".pdf") || url.EndsWith(".doc") ||
                url.EndsWith(".docx") || url.EndsWith(".xls") ||
                url.EndsWith(".xlsx") || url.EndsWith(".ppt") ||
                url.EndsWith(".pptx") || url.EndsWith(".vdx") ||
                url.EndsWith(".vsd") || url.EndsWith(".vsdx")) &&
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
